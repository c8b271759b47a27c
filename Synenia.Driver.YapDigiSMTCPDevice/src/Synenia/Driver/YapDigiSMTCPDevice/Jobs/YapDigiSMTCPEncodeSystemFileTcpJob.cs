using System;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	/// <summary>
	/// Represents job that encodes system file from C# format to Tcp device
	/// </summary>
	/// <seealso cref="Synenia.Driver.YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractEncodeJob"/>
	sealed class YapDigiSMTCPEncodeSystemFileTcpJob : YapDigiSMTCPAbstractEncodeJob
	{
		#region							Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPEncodeSystemFileTcpJob"/> class.
		/// </summary>
		/// <param name="device">The device.</param>
		public YapDigiSMTCPEncodeSystemFileTcpJob(YapDigiAbstractDevice device)
			: base(device)
		{
		}

		#endregion						Constructors


		#region							Methods

		/// <summary>
		/// Processes the job.
		/// </summary>
		/// <param name="supportedFile">The  supported file.</param>
		/// <param name="buffer">The buffer.</param>
		/// <param name="i">The relative start iterator.</param>
		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref Byte[] buffer, ref Int32 i)
		{
			YapDigiSystemFile systemFile = supportedFile as YapDigiSystemFile;

			// system number
			buffer[i++] = (Byte)(0);
			// The system number is written as a fixed value, not taken from the file; the decoder
			// reads these four bytes back as SystemCode.
			buffer[i++] = (Byte)(0);
			buffer[i++] = (Byte)(0);
			buffer[i++] = (Byte)(255);

			// system date
			buffer[i++] = (Byte)(0);
			// Day, month and two-digit year are packed as BCD into three bytes, e.g. 31.12.23
			// becomes 0x31 0x12 0x23.
			Byte[] systemDate = EncodeHelper.StringToBCD(systemFile.SystemDateTime.ToString("ddMMyy"), 3);
			buffer[i++] = systemDate[0];
			buffer[i++] = systemDate[1];
			buffer[i++] = systemDate[2];
			// Two zero bytes sit between date and time; the decoder skips them.
			buffer[i++] = (Byte)(0);
			buffer[i++] = (Byte)(0);

			// Hours and minutes in 24-hour form fill two BCD bytes, so seconds are dropped.
			systemDate = EncodeHelper.StringToBCD(systemFile.SystemDateTime.ToString("HHmm"), 2);
			buffer[i++] = systemDate[0];
			buffer[i++] = systemDate[1];
		} // void ProcessJob()

		#endregion						Methods
	} // class YapDigiSMTCPEncodeSystemFileTcpJob
} // namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
