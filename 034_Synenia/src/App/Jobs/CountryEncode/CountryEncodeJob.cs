using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.CountryEncode
{
	/// <summary>
	/// Writes a country record at ioIndex and advances ioIndex past it.
	/// </summary>
	internal sealed class CountryEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public CountryEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile yapDigiFile, ref byte[] message, ref int ioIndex)
		{
			YapDigiCountryFile yapDigiCountryFile = yapDigiFile as YapDigiCountryFile;
			int num = ioIndex;
			byte[] array = base.IntToBCD(yapDigiCountryFile.CountryNumber, 4);
			message[ioIndex++] = array[0];
			message[ioIndex++] = array[1];
			message[ioIndex++] = array[2];
			message[ioIndex++] = array[3];
			// Length placeholder, filled in after the record is complete.
			int num2 = ioIndex;
			ioIndex++;
			ioIndex++;
			string text = yapDigiCountryFile.CountryName.Text;
			byte[] array2 = base.StringToBytes(text);
			int num3 = array2.Length;
			// Name fixed at 17 bytes; excess is truncated, unused bytes left untouched.
			for (int i = 0; i < 17; i++)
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
			// Gap byte kept so the cool class number lands where the decoder expects it.
			ioIndex++;
			array = base.IntToBCD(yapDigiCountryFile.CountryCoolClassNumber, 4);
			message[ioIndex++] = array[0];
			message[ioIndex++] = array[1];
			message[ioIndex++] = array[2];
			message[ioIndex++] = array[3];
			text = yapDigiCountryFile.CountryCode;
			array2 = base.StringToBytes(text);
			num3 = array2.Length;
			for (int i = 0; i < 4; i++)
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
			// Total is 4+2+17+1+4+4 = 32 bytes, written big-endian into the reserved slot.
			array = base.IntToHexBigEndian(ioIndex - num, 2);
			message[num2++] = array[0];
			message[num2] = array[1];
		}
	}
}
