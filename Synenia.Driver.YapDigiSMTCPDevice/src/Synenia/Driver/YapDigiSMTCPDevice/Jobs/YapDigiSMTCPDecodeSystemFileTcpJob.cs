using System;
using System.Globalization;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	/// <summary>
	/// Represents job that decodes system file from Tcp device to C# format
	/// </summary>
	/// <seealso cref="Synenia.Driver.YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractDecodeJob"/>
	sealed class YapDigiSMTCPDecodeSystemFileTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		#region							Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPDecodeSystemFileTcpJob"/> class.
		/// </summary>
		/// <param name="device">The device.</param>
		public YapDigiSMTCPDecodeSystemFileTcpJob(YapDigiAbstractDevice device)
			: base(device)
		{
		}

		#endregion						Constructors


		#region							Methods

		/// <summary>
		/// Processes the job.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <returns>Instance of an object</returns>
		public override YapDigiAbstractFile ProcessJob(Byte[] bytes)
		{
			// The result is always returned; a record too short or unparsable comes back flagged
			// as corrupted rather than throwing.
			YapDigiSystemFile result = new YapDigiSystemFile();

			Int32 i = 0;

			try
			{
				// get system number
				Byte[] bytes_system_number = new Byte[4];
				bytes_system_number[0] = bytes[i++];
				bytes_system_number[1] = bytes[i++];
				bytes_system_number[2] = bytes[i++];
				bytes_system_number[3] = bytes[i++];

				result.SystemCode = EncodeHelper.BCDToInt(bytes_system_number);
				// One byte between the system number and the date is skipped, matching the zero
				// byte the encoder writes there.
				i += 1;
				Byte[] bytesDay = new Byte[3];
				bytesDay[0] = bytes[i++];
				bytesDay[1] = bytes[i++];
				bytesDay[2] = bytes[i++];
				String dateDay = EncodeHelper.BCDToString(bytesDay);

				// skip two bytes
				i += 2;

				Byte[] bytesHour = new Byte[2];
				bytesHour[0] = bytes[i++];
				bytesHour[1] = bytes[i++];
				String dateHour = EncodeHelper.BCDToString(bytesHour);
				String dateFull = dateDay + dateHour;

				// The day bytes give ddMMyy and the hour bytes HHmm, so e.g. "3112230945" parses
				// as 31 Dec 2023 09:45 in invariant culture.
				result.SystemDateTime = DateTime.ParseExact(dateFull, "ddMMyyHHmm",
				                                            System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (Exception ex)
			{
				// i holds the read position at the failure, which locates the bad byte in the
				// record.
				result.IsCorrupted = true;
				result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}

			return result;
		} // functon ProcessJob()

		#endregion						Methods
	} // class YapDigiSMTCPDecodeSystemFileTcpJob
} // namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
