using System;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	/// <summary>
	/// Represents job that decodes tax file from Tcp device to C# format
	/// </summary>
	/// <seealso cref="Synenia.Driver.YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractDecodeJob"/>
	sealed class YapDigiSMTCPDecodeTaxTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		#region							Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPDecodeTaxTcpJob"/> class.
		/// </summary>
		/// <param name="device">The device.</param>
		public YapDigiSMTCPDecodeTaxTcpJob(YapDigiAbstractDevice device)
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
			// Any read past the end or bad BCD is caught below and reported through IsCorrupted
			// with the failing position.
			YapDigiTaxFile result = new YapDigiTaxFile();

			Int32 i = 0;

			try
			{
				// get tax number
				Byte[] bytesNumber = new Byte[4];
				bytesNumber[0] = bytes[i++];
				bytesNumber[1] = bytes[i++];
				bytesNumber[2] = bytes[i++];
				bytesNumber[3] = bytes[i++];

				// The four BCD bytes carry the tax number; the next two hold the record length
				// written by the encoder and are not needed here.
				result.TaxNumber = EncodeHelper.BCDToInt(bytesNumber);

				// skip record length
				i += 2;

				Byte[] bytesValue = new Byte[2];
				bytesValue[0] = bytes[i++];
				bytesValue[1] = bytes[i++];

				result.TaxValue = EncodeHelper.BCDToInt(bytesValue);

				// get type
				Byte[] bytesType = new Byte[1];
				bytesType[0] = bytes[i++];
				// Only zero maps to Sum; every other type value is read as Percent.
				Byte val = EncodeHelper.BCDToByte(bytesType);

				if (val == 0)
				{
					result.TaxType = YapTaxTypes.Sum;
				}
				else
				{
					result.TaxType = YapTaxTypes.Percent;
				}
			}
			catch (Exception ex)
			{
				result.IsCorrupted = true;
				result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}

			return result;
		} // function ProcessJob()

		#endregion						Methods
	} // class YapDigiSMTCPDecodeTaxTcpJob
} // namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
