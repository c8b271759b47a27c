using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPDecodeTraceabilityTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		
		public YapDigiSMTCPDecodeTraceabilityTcpJob(YapDigiAbstractDevice device)
			: base(device)
		{

		}
		
		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			// Every offset below is fixed and must match the encoder byte for byte; inserting or
			// removing a read shifts every later field.
			var file = new YapDigiTraceabilityFile();
			var currentPosition = 0;

			// An out-of-range read lands in the catch, flagging the file as corrupted with the
			// failing offset.
			try
			{
				var s = new byte[4];

				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				s[2] = bytes[currentPosition++];
				s[3] = bytes[currentPosition++];

				file.Number = EncodeHelper.BCDToInt(s);

				// Two record length bytes written by the encoder.
				currentPosition++;//OTD
				currentPosition++;//OTD

				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];

				file.BornCountry = EncodeHelper.HexBigEndianToInt(s);

				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				// Only one fattening country, cutting hall and cutting country fits in the record,
				// so each list gets a single entry.
				file.FattenCountries.Add(EncodeHelper.HexBigEndianToInt(s));

				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];

				file.Slaughterhouse = EncodeHelper.HexBigEndianToInt(s);

				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];

				file.SlaughterCountry = EncodeHelper.HexBigEndianToInt(s);

				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				file.CuttingHalls.Add(EncodeHelper.HexBigEndianToInt(s));

				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				file.CuttingCountries.Add(EncodeHelper.HexBigEndianToInt(s));

				s = new byte[4];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				s[2] = bytes[currentPosition++];
				s[3] = bytes[currentPosition++];

				// Dates are 4 BCD bytes carrying a ddMMyy string.
				var dateTimeString = EncodeHelper.BCDToString(s);

				try
				{
					// An unparsable date becomes DateTime.MinValue, so one bad date does not mark
					// the whole record corrupted.
					file.ReferenceDate = DateTime.ParseExact(dateTimeString.Substring(dateTimeString.Length - 6), "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
				}
				catch
				{
					file.ReferenceDate = DateTime.MinValue;
				}


				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];

				file.CountryOfOrigin = EncodeHelper.HexBigEndianToInt(s);

				var str = string.Empty;
				s = new byte[20];
				for (var i = 0; i < 20; i++)
				{
					s[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(s, CharacterEncoding);

				file.ReferenceCode = str.TrimEnd('\0');


				file.ReferenceType = (int)bytes[currentPosition++];

				// Single spare byte after the reference type keeps the next fields aligned with
				// the encoder.
				currentPosition++; //message includes one spare byte (OTD)

				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];

				file.TraceLink = EncodeHelper.HexBigEndianToInt(s);

				str = string.Empty;
				s = new byte[14];
				for (var i = 0; i < 14; i++)
				{
					s[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(s, CharacterEncoding);

				file.GTINNumber = str.TrimEnd('\0');

				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				file.KindNumber = EncodeHelper.HexBigEndianToInt(s);


				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				file.CategoryNumber = EncodeHelper.HexBigEndianToInt(s);

				s = new byte[2];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				file.Breeds.Add(EncodeHelper.HexBigEndianToInt(s));

				str = string.Empty;
				s = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					s[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(s, CharacterEncoding);

				file.LotNumber = str.TrimEnd('\0');

				str = string.Empty;
				s = new byte[10];
				for (var i = 0; i < 10; i++)
				{
					s[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(s, CharacterEncoding);

				file.ContactReference = str.TrimEnd('\0');


				s = new byte[4];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				s[2] = bytes[currentPosition++];
				s[3] = bytes[currentPosition++];

				dateTimeString = EncodeHelper.BCDToString(s);

				try
				{
					file.EatDate = DateTime.ParseExact(dateTimeString.Substring(dateTimeString.Length - 6), "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
				}
				catch
				{
					file.EatDate = DateTime.MinValue;
				}

				s = new byte[4];
				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				s[2] = bytes[currentPosition++];
				s[3] = bytes[currentPosition++];

				file.Weight = EncodeHelper.BCDToInt(s);

				// Four spare bytes between weight and supplier code.
				currentPosition += 4; //message includes 4 spare byte (OTD)

				str = string.Empty;
				s = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					s[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(s, CharacterEncoding);

				file.SupplierCode = str.TrimEnd('\0');

				str = string.Empty;
				s = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					s[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(s, CharacterEncoding);

				file.SupplierName = str.TrimEnd('\0');

				str = string.Empty;
				s = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					s[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(s, CharacterEncoding);

				file.SupplierAddress1 = str.TrimEnd('\0');

				str = string.Empty;
				s = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					s[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(s, CharacterEncoding);

				file.SupplierAddress2 = str.TrimEnd('\0');

				// Twelve spare bytes in total follow the supplier fields; they are skipped to
				// finish the fixed record.
				currentPosition+= 2; //message includes 2 spare byte (OTD)

				currentPosition += 2; //message includes 2 spare byte (OTD)

				currentPosition += 2; //message includes 2 spare byte (OTD)

				currentPosition += 2; //message includes 2 spare byte (OTD)


				currentPosition += 4; //message includes 4 spare byte (OTD)
			}
			catch (Exception ex)
			{
				file.IsCorrupted = true;
				file.CorruptedInfo = "i: " + currentPosition + " - " + ex;
			}


			return file;
		}
	}
}
