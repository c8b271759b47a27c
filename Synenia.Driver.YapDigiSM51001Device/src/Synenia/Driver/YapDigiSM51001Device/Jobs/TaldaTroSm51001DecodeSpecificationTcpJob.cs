/*
 * Decodes a PLU specification record from a TCP byte array into a TaldaTroSpecificationFile. The
 * record is a 4-byte BCD specification number, 4 skipped bytes, then exactly 800 one-byte fields,
 * 808 bytes in all.
 */
using System;
using Synenia.Driver.TaldaTroDevice;
using Synenia.Driver.TaldaTroDevice.Jobs;
using Synenia.Driver.TaldaTroFiles;
using Synenia.Driver.TaldaTroFiles.CustomDataTypes;
using Synenia.Driver.TaldaTroSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM51001Device.Jobs
{
	/// <summary>
	/// PLU spesifikasyon dosyasının TCP/IP üzerinden çözümlenmesi
	/// </summary>
	sealed class TaldaTroSm51001DecodeSpecificationTcpJob : TaldaTroSM51001AbstractDecodeJob
	{
		#region constructor
		public TaldaTroSm51001DecodeSpecificationTcpJob(TaldaTroAbstractDevice device) : base(device) { }
		#endregion constructor

		#region process job
		public override TaldaTroAbstractFile ProcessJob(byte[] bytes)
		{
			TaldaTroSpecificationFile retFile = new TaldaTroSpecificationFile();
			int i = 0;
			try
			{
				byte[] b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.SpecificationNumber = EncodeHelper.BCDToInt(b);
				byte reservedByte1 = bytes[i++];
				byte reservedByte2 = bytes[i++];
				i += 2;


				// Each field is numbered by its position k. Fields 0, 7, 24 and 25 keep the raw
				// byte, and all others are read as single-byte BCD. On a short array, the fields
				// added before the failure stay in the list.
				for (int k = 0; k < 800; k++)
				{
					TaldaTroSpecificationField field = new TaldaTroSpecificationField();
					field.SpecificationNumber = k;
					switch (k)
					{
						case 0:
						case 7:
						case 24:
						case 25:
							field.SpecificationValue = bytes[i++];
							break;
						default:
							field.SpecificationValue = (ulong)EncodeHelper.BCDToInt(new byte[] { bytes[i++] });
							break;
					}
					retFile.SpecificationFields.Add(field);
				}
			}
			catch (Exception ex)
			{
				retFile.IsCorrupted = true;
				retFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return retFile;
		}
		#endregion process job
	}
}
