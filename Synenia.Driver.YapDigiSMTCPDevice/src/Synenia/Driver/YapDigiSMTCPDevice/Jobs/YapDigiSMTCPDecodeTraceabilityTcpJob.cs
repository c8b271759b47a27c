/*
 * Decodes one traceability record, reading fixed-width fields in sequence with a single running
 * position. Numbers are 4-byte BCD, codes and country or hall references are 2-byte big-endian
 * integers, dates are 4-byte BCD read as ddMMyy, and texts are fixed-width strings in the device's
 * character encoding with NUL padding trimmed. List fields receive a single element each. Any
 * exception, such as running past the end of the array, is caught and returns a file marked
 * corrupted that keeps every field read up to that point.
 */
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
			var file = new YapDigiTraceabilityFile();
			var currentPosition = 0;

			try
			{
				var fieldBytes = new byte[4];

				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				fieldBytes[2] = bytes[currentPosition++];
				fieldBytes[3] = bytes[currentPosition++];

				file.Number = EncodeHelper.BCDToInt(fieldBytes);

				// These two bytes carry the record length written by the encode job and are not
				// used here.
				currentPosition++;//OTD
				currentPosition++;//OTD

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];

				// The 2-byte fields that follow use big-endian order, unlike the BCD record
				// number.
				file.BornCountry = EncodeHelper.HexBigEndianToInt(fieldBytes);

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				// Only one fattening country fits in the record, so the list receives exactly one
				// entry on each decode.
				file.FattenCountries.Add(EncodeHelper.HexBigEndianToInt(fieldBytes));

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];

				file.Slaughterhouse = EncodeHelper.HexBigEndianToInt(fieldBytes);

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];

				file.SlaughterCountry = EncodeHelper.HexBigEndianToInt(fieldBytes);

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				// As with the fattening countries, the cutting hall and cutting country lists each
				// get a single added value.
				file.CuttingHalls.Add(EncodeHelper.HexBigEndianToInt(fieldBytes));

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				file.CuttingCountries.Add(EncodeHelper.HexBigEndianToInt(fieldBytes));

				fieldBytes = new byte[4];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				fieldBytes[2] = bytes[currentPosition++];
				fieldBytes[3] = bytes[currentPosition++];

				// The 4 BCD bytes yield a digit string of which only the last six digits are used,
				// as day, month and two-digit year.
				var dateTimeString = EncodeHelper.BCDToString(fieldBytes);

				try
				{
					// Substring throws if the string is shorter than six characters, and
					// ParseExact throws on an impossible date; both cases fall into the catch
					// below.
					file.ReferenceDate = DateTime.ParseExact(dateTimeString.Substring(dateTimeString.Length - 6), "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
				}
				catch
				{
					// A missing or unreadable date is stored as DateTime.MinValue instead of
					// marking the whole record as corrupted.
					file.ReferenceDate = DateTime.MinValue;
				}


				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];

				file.CountryOfOrigin = EncodeHelper.HexBigEndianToInt(fieldBytes);

				var str = string.Empty;
				fieldBytes = new byte[20];
				for (var i = 0; i < 20; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				// Reference code occupies 20 bytes, from offset 24 up to 43.
				file.ReferenceCode = str.TrimEnd('\0');


				// Reference type is a single raw byte, neither BCD nor big-endian.
				file.ReferenceType = (int)bytes[currentPosition++];

				// Skipping this byte keeps TraceLink aligned at offset 46.
				currentPosition++; //message includes one spare byte (OTD)

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];

				file.TraceLink = EncodeHelper.HexBigEndianToInt(fieldBytes);

				str = string.Empty;
				fieldBytes = new byte[14];
				for (var i = 0; i < 14; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				file.GTINNumber = str.TrimEnd('\0');

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				// Kind and category numbers here are 2-byte big-endian references, not the 4-byte
				// BCD numbers used by the kind and category records themselves.
				file.KindNumber = EncodeHelper.HexBigEndianToInt(fieldBytes);


				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				file.CategoryNumber = EncodeHelper.HexBigEndianToInt(fieldBytes);

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				// A single breed reference is read and appended to the breed list.
				file.Breeds.Add(EncodeHelper.HexBigEndianToInt(fieldBytes));

				str = string.Empty;
				fieldBytes = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				file.LotNumber = str.TrimEnd('\0');

				str = string.Empty;
				fieldBytes = new byte[10];
				for (var i = 0; i < 10; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				file.ContactReference = str.TrimEnd('\0');


				fieldBytes = new byte[4];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				fieldBytes[2] = bytes[currentPosition++];
				fieldBytes[3] = bytes[currentPosition++];

				// The eat date is decoded the same way as the reference date, using the last six
				// BCD digits as ddMMyy.
				dateTimeString = EncodeHelper.BCDToString(fieldBytes);

				try
				{
					file.EatDate = DateTime.ParseExact(dateTimeString.Substring(dateTimeString.Length - 6), "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
				}
				catch
				{
					file.EatDate = DateTime.MinValue;
				}

				fieldBytes = new byte[4];
				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				fieldBytes[2] = bytes[currentPosition++];
				fieldBytes[3] = bytes[currentPosition++];

				// Weight is a 4-byte BCD value starting at offset 112.
				file.Weight = EncodeHelper.BCDToInt(fieldBytes);

				// Skipping these 4 bytes brings the position to 120, where the four 30-byte
				// supplier texts begin.
				currentPosition += 4; //message includes 4 spare byte (OTD)

				str = string.Empty;
				fieldBytes = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				file.SupplierCode = str.TrimEnd('\0');

				str = string.Empty;
				fieldBytes = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				file.SupplierName = str.TrimEnd('\0');

				str = string.Empty;
				fieldBytes = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				file.SupplierAddress1 = str.TrimEnd('\0');

				str = string.Empty;
				fieldBytes = new byte[30];
				for (var i = 0; i < 30; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				file.SupplierAddress2 = str.TrimEnd('\0');

				// These skips read nothing; they only advance the position, which reaches 252
				// after the last one and appears in CorruptedInfo only if an earlier read failed.
				currentPosition+= 2; //message includes 2 spare byte (OTD)

				currentPosition += 2; //message includes 2 spare byte (OTD)

				currentPosition += 2; //message includes 2 spare byte (OTD)

				currentPosition += 2; //message includes 2 spare byte (OTD)


				currentPosition += 4; //message includes 4 spare byte (OTD)
			}
			catch (Exception ex)
			{
				file.IsCorrupted = true;
				// The position reported is one past the byte that failed, because the
				// post-increment runs before the array access throws.
				file.CorruptedInfo = "i: " + currentPosition + " - " + ex;
			}


			return file;
		}
	}
}
