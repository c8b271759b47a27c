using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.CuttingHallEncode
{
	/// <summary>
	/// Writes a cutting hall record at ioIndex and advances ioIndex past it.
	/// </summary>
	internal sealed class CuttingHallEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public CuttingHallEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile yapDigiFile, ref byte[] message, ref int ioIndex)
		{
			YapDigiCuttingHallFile yapDigiCuttingHallFile = yapDigiFile as YapDigiCuttingHallFile;
			int num = ioIndex;
			byte[] array = base.IntToBCD(yapDigiCuttingHallFile.CuttingHallNumber, 4);
			message[ioIndex++] = array[0];
			message[ioIndex++] = array[1];
			message[ioIndex++] = array[2];
			message[ioIndex++] = array[3];
			// Two bytes reserved for the length, written last.
			int num2 = ioIndex;
			ioIndex++;
			ioIndex++;
			array = new byte[2];
			array = base.IntToHexBigEndian(yapDigiCuttingHallFile.LinkedCuttingHallCountry, 2);
			message[ioIndex++] = array[0];
			message[ioIndex++] = array[1];
			string text = yapDigiCuttingHallFile.CuttingHallName.Text;
			byte[] array2 = base.StringToBytes(text);
			int num3 = array2.Length;
			// Name fixed at 33 bytes; longer text truncated, padding bytes not written.
			for (int i = 0; i < 33; i++)
			{
				if (i < num3)
				{
					message[ioIndex++] = array2[i];
				}
				else
				{
					ioIndex++;
				}
			}
			// Skips the gap byte and four trailing bytes unwritten, keeping the size equal to what
			// the decoder consumes.
			ioIndex++;
			ioIndex += 4;
			// Record size is 4+2+2+33+1+4 = 46 bytes.
			array = base.IntToHexBigEndian(ioIndex - num, 2);
			message[num2++] = array[0];
			message[num2] = array[1];
		}
	}
}
