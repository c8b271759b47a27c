/*
 * Writes one clerk record into a caller-supplied buffer at ioIndex, in the field order
 * ClerkDecodeJob reads, and leaves ioIndex just past the record so further records can follow. The
 * two length bytes after the clerk number are reserved first and filled in last, once the record's
 * size is known. Text is copied up to a fixed width; longer text is cut, and shorter text leaves
 * the rest of the block unwritten, so those bytes keep whatever the buffer already held. The
 * buffer needs 112 free bytes from ioIndex.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.ClerkEncode
{
	internal sealed class ClerkEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public ClerkEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile yapDigiFile, ref byte[] message, ref int ioIndex)
		{
			// A file of any other type gives null here, and the first property read throws.
			YapDigiClerkFile yapDigiClerkFile = yapDigiFile as YapDigiClerkFile;
			int recordStart = ioIndex;
			byte[] fieldBytes = base.IntToBCD(yapDigiClerkFile.ClerkNumber, 4);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			message[ioIndex++] = fieldBytes[2];
			message[ioIndex++] = fieldBytes[3];
			// The length can only be computed after every field is written, so its position is
			// kept here.
			int lengthIndex = ioIndex;
			ioIndex++;
			ioIndex++;
			string clerkName = yapDigiClerkFile.ClerkName;
			byte[] textBytes = base.StringToBytes(clerkName);
			int textLength = textBytes.Length;
			// Writes at most 16 bytes; characters beyond that are dropped, and missing ones are
			// skipped rather than zero-filled.
			for (int i = 0; i < 16; i++)
			{
				if (i < textLength)
				{
					message[ioIndex++] = textBytes[i];
				}
				else
				{
					ioIndex++;
				}
			}
			message[ioIndex++] = (byte)yapDigiClerkFile.CodeType;
			message[ioIndex++] = (byte)yapDigiClerkFile.ClerkFileNumber;
			fieldBytes = base.IntToBCD(yapDigiClerkFile.ClerkScaleNumber, 4);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			message[ioIndex++] = fieldBytes[2];
			message[ioIndex++] = fieldBytes[3];
			fieldBytes = base.IntToBCD(yapDigiClerkFile.ClerkPassword, 4);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			message[ioIndex++] = fieldBytes[2];
			message[ioIndex++] = fieldBytes[3];
			message[ioIndex++] = (byte)yapDigiClerkFile.ClerkStatus;
			message[ioIndex++] = (byte)yapDigiClerkFile.ClerkAccessLevel;
			fieldBytes = base.IntToBCD(yapDigiClerkFile.ClerkLowerPLURange, 4);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			message[ioIndex++] = fieldBytes[2];
			message[ioIndex++] = fieldBytes[3];
			fieldBytes = base.IntToBCD(yapDigiClerkFile.ClerkUpperPLURange, 4);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			message[ioIndex++] = fieldBytes[2];
			message[ioIndex++] = fieldBytes[3];
			fieldBytes = new byte[2];
			fieldBytes = base.IntToBCD(yapDigiClerkFile.ClerkLastLoginTime, 2);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			// Four bytes, at the position the decoder reads as ClerkProfile, are passed over
			// without writing.
			ioIndex += 4;
			clerkName = yapDigiClerkFile.ClerkAlphanumericPassword;
			textBytes = base.StringToBytes(clerkName);
			textLength = textBytes.Length;
			for (int i = 0; i < 64; i++)
			{
				if (i < textLength)
				{
					message[ioIndex++] = textBytes[i];
				}
				else
				{
					ioIndex++;
				}
			}
			// Length spans the whole record, including the number and the length bytes themselves:
			// 4+2+16+1+1+4+4+1+1+4+4+2+4+64 = 112.
			fieldBytes = base.IntToHexBigEndian(ioIndex - recordStart, 2);
			message[lengthIndex++] = fieldBytes[0];
			message[lengthIndex] = fieldBytes[1];
		}
	}
}
