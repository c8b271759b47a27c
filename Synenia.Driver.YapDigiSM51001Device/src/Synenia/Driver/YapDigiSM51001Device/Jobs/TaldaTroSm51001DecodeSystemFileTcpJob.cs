/*
 * Turns the byte reply for the system file into a system file object holding the system code and
 * the device clock time, read from fixed positions in the buffer. Any failure is recorded on the
 * returned object instead of thrown, so the caller always gets a file back.
 */
using System;
using Synenia.Driver.TaldaTroDevice;
using Synenia.Driver.TaldaTroFiles;
using System.Globalization;
using Synenia.Driver.TaldaTroDevice.Jobs;
using Synenia.Driver.TaldaTroSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM51001Device.Jobs
{
	/// <summary>
	/// Sistem dosyasının TCP/IP üzerinden çözümlenmesi
	/// </summary>
	sealed class TaldaTroSm51001DecodeSystemFileTcpJob : TaldaTroSM51001AbstractDecodeJob
	{
		#region constructor
		public TaldaTroSm51001DecodeSystemFileTcpJob(TaldaTroAbstractDevice device) : base(device){}
		#endregion constructor

		#region process job
		public override TaldaTroAbstractFile ProcessJob(byte[] bytes)
		{
			TaldaTroSystemFile retFiles = new TaldaTroSystemFile();
			// i advances one byte per read, so after a failure it shows how far decoding got; a
			// reply shorter than the fourteen bytes read here throws IndexOutOfRangeException into
			// the catch.
			int i = 0;
			try
			{
				byte[] b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFiles.SystemCode = EncodeHelper.BCDToInt(b);
				byte reservedByte1 = bytes[i++];
				byte reservedByte2 = bytes[i++];
				// Bytes 6, 10 and 11 are stepped over without being read.
				i++;

				b = new byte[3];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++];
				string localDate = EncodeHelper.BCDToString(b);
				i++;
				i++;

				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				string localTime = EncodeHelper.BCDToString(b);

				string localDateTime = localDate + localTime;
				// The joined strings must form exactly the ten digits of ddMMyyHHmm, or ParseExact
				// throws a FormatException and the file is marked corrupted.
				retFiles.SystemDateTime = DateTime.ParseExact(localDateTime, "ddMMyyHHmm", CultureInfo.InvariantCulture);
			}
			catch (Exception ex)
			{
				retFiles.IsCorrupted = true;
				retFiles.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return retFiles;
		}
		#endregion process job
	}
}
