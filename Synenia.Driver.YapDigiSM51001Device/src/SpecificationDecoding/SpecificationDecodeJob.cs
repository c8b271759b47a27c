/*
 * Decodes a specification record into a YapDigiSpecificationFile holding 800 one-byte fields
 * numbered 0 to 799 after an 8-byte header, so 808 bytes are needed.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using DecodeJobs;
namespace SpecificationDecoding
{
	internal sealed class SpecificationDecodeJob : YapDigiDecodeJobBase
	{
		public SpecificationDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] data)
		{
			YapDigiSpecificationFile yapDigiSpecificationFile = new YapDigiSpecificationFile();
			int offset = 0;
			try
			{
				byte[] buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiSpecificationFile.SpecificationNumber = (int)base.BCDToInt(buffer);
				int recordLength = (data[offset++] << 8) + data[offset++];
				// Offsets 6-7 are skipped, so the fields start at offset 8.
				offset += 2;
				for (int i = 0; i < 800; i++)
				{
					YapDigiSpecificationField item = new YapDigiSpecificationField
					{
						SpecificationNumber = i
					};
					// Fields 0, 7, 24 and 25 keep the raw byte value; all the others go through
					// BCDToInt as a one-byte array.
					switch (i)
					{
					case 0:
					case 7:
					case 24:
					case 25:
						item.SpecificationValue = (ulong)data[offset++];
						break;
					default:
						item.SpecificationValue = (ulong)((long)base.BCDToInt(new byte[]
						{
							data[offset++]
						}));
						break;
					}
					// Fields added before an exception stay in the list, so a short record yields
					// a partial list flagged corrupted.
					yapDigiSpecificationFile.SpecificationFields.Add(item);
				}
			}
			catch (Exception ex)
			{
				yapDigiSpecificationFile.IsCorrupted = true;
				yapDigiSpecificationFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiSpecificationFile;
		}
	}
}
