using Synenia.Driver.TaldaTroDevice;
using Synenia.Driver.TaldaTroDevice.Jobs;
using Synenia.Driver.TaldaTroFiles;
using Synenia.Driver.TaldaTroSMTCPDevice.Jobs;
using Synenia.Driver.TaldaTroSMTCPDevice;
using Synenia.Driver.TaldaTroSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSM51001Device.Jobs
{
	/// <summary>
	/// Sistem zamanı bilgisinin cihazın RTC zamanına set edilmesi için bilgi hazırlama
	/// </summary>
	sealed class TaldaTroSm51001EncodeSystemFileTcpJob : TaldaTroSM51001AbstractEncodeJob
	{
		#region constructor
		public TaldaTroSm51001EncodeSystemFileTcpJob(TaldaTroAbstractDevice device) : base(device) { }
		#endregion constructor

		#region process job
		/// <summary>
		/// Writes the clock record starting at offset i and advances i past it. The buffer must
		/// hold fifteen bytes from i onwards.
		/// </summary>
		public override void ProcessJob(TaldaTroAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			TaldaTroSystemFile file = supportedFile as TaldaTroSystemFile;

			int j = i;
			//sistem no
			buffer[i++] = 0x00;
			buffer[i++] = 0x00;
			buffer[i++] = 0x00;
			// This four-byte system number is fixed.
			buffer[i++] = 0xFF;
			// sistem paket boyu
			int k = i;
			// Space is reserved for the two-byte length, which can only be written once the end of
			// the record is known.
			i++; i++;
			//sistem eylemi
			buffer[i++] = 0x00;
			// sistem tarih bilgisi
			byte[] b = EncodeHelper.StringToBCD(file.SystemDateTime.ToString("ddMMyy"), 3);
			buffer[i++] = b[0]; buffer[i++] = b[1]; buffer[i++] = b[2];
			// Gün(WW) değeri ihtiyacı yok
			buffer[i++] = 0x00;
			buffer[i++] = 0x00;

			// Sistem saat bilgisi
			b = EncodeHelper.StringToBCD(file.SystemDateTime.ToString("HHmm"), 2);
			buffer[i++] = b[0]; buffer[i++] = b[1];

			// The length covers the whole record, including the number and length bytes. With the
			// layout above it always comes to 15.
			b = EncodeHelper.IntToHexBigEndian((i - j), 2);
			buffer[k++] = b[0]; buffer[k] = b[1];
		}
		#endregion process job
	}
}
