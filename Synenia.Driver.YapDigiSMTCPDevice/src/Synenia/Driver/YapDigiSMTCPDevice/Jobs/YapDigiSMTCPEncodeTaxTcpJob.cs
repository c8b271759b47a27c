using System;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	/// <summary>
	/// Encodes a tax record: 4-byte BCD number, 2-byte length, 2-byte BCD value, 1-byte BCD type, 9
	/// bytes in all.
	/// </summary>
	sealed class YapDigiSMTCPEncodeTaxTcpJob : YapDigiSMTCPAbstractEncodeJob
	{
		#region							Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPEncodeTaxTcpJob"/> class.
		/// </summary>
		/// <param name="device">The device.</param>
		public YapDigiSMTCPEncodeTaxTcpJob(YapDigiAbstractDevice device)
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
			YapDigiTaxFile taxFile = supportedFile as YapDigiTaxFile;

			// Start of the record, kept so its total length can be written once all fields are
			// known.
			Int32 id_0 = i;

			// tax number			                                                    // 4 byte
			Byte[] taxNumber = EncodeHelper.IntToBCD(taxFile.TaxNumber, 4);
			buffer[i++] = taxNumber[0];
			buffer[i++] = taxNumber[1];
			buffer[i++] = taxNumber[2];
			buffer[i++] = taxNumber[3];

			// record length
			Int32 id_length = i;
			// The two length bytes are reserved now and filled in at the end.
			i += 1; // byte_1 = 0x00
			i += 1; // byte_2 = 0x00

			// tax value			                                                    // 2 byte
			Byte[] taxValue = EncodeHelper.IntToBCD((int)taxFile.TaxValue, 2);
			buffer[i++] = taxValue[0];
			buffer[i++] = taxValue[1];

			// tax type				                                                    // 1 byte
			Byte[] taxType = EncodeHelper.IntToBCD((Int32)taxFile.TaxType, 1);
			buffer[i++] = taxType[0];

			// update record length
			Byte[] taxRecordLength = EncodeHelper.IntToHexBigEndian((i - id_0), 2);
			buffer[id_length++] = taxRecordLength[0];
			buffer[id_length] = taxRecordLength[1];
		} // void ProcessJob()

		#endregion						Methods
	} // class YapDigiSMTCPEncodeTaxTcpJob
} // namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
