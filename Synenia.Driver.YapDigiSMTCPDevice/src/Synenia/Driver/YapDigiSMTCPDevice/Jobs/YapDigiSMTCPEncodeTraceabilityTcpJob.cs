/*
 * Writes one traceability record into a shared buffer, advancing the caller's index field by field
 * in the same order the decode job reads it. Numbers are BCD, references are 2-byte big-endian
 * integers, dates are written as ddMMyy in BCD, and texts are fixed-width, truncated or padded by
 * skipping. The length bytes reserved after the record number are filled last with the total size,
 * 298 bytes, so the buffer needs that much room from i.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPEncodeTraceabilityTcpJob : YapDigiSMTCPAbstractEncodeJob
	{

		public YapDigiSMTCPEncodeTraceabilityTcpJob(YapDigiAbstractDevice device)
			:base(device)
		{
			
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			// A file of another type gives null here, and the first property read throws.
			var file = supportedFile as YapDigiTraceabilityFile;

			var lastStartPosition = i;

			var bytes = EncodeHelper.IntToBCD(file.Number, 4);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];
			buffer[i++] = bytes[2];
			buffer[i++] = bytes[3];

			// The position of the two length bytes is saved so they can be filled after the whole
			// record is written.
			var currentPosition = i; //ilk byte (chunk size)
			++i;                     //ikinci byte (chunk size)
			++i;                     //<<< Otd

			bytes = EncodeHelper.IntToHexBigEndian(file.BornCountry, 2);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];

			// An empty FattenCountries list still takes its 2 bytes so later offsets do not move.
			if (file.FattenCountries.Any())
			{
				bytes = EncodeHelper.IntToHexBigEndian(file.FattenCountries[0], 2);
				buffer[i++] = bytes[0];
				buffer[i++] = bytes[1];
			}
			else
			{
				i+=2;
			}

			bytes = EncodeHelper.IntToHexBigEndian(file.Slaughterhouse, 2);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];

			bytes = EncodeHelper.IntToHexBigEndian(file.SlaughterCountry, 2);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];

			// Each list field sends only its first element; extra elements are not written.
			if (file.CuttingHalls.Count>0)
			{
				bytes = EncodeHelper.IntToHexBigEndian(file.CuttingHalls[0], 2);
				buffer[i++] = bytes[0];
				buffer[i++] = bytes[1];
			}
			else
			{
				i+=2;
			}

			if (file.CuttingCountries.Count > 0)
			{
				bytes = EncodeHelper.IntToHexBigEndian(file.CuttingCountries[0], 2);
				buffer[i++] = bytes[0];
				buffer[i++] = bytes[1];
			}
			else
			{
				i+=2;
			}


			// ToString uses the current culture, and StringToBCD packs the six digits into 4
			// bytes, which the decoder reads back from the last six digits.
			bytes = EncodeHelper.StringToBCD(file.ReferenceDate.ToString("ddMMyy"), 4);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];
			buffer[i++] = bytes[2];
			buffer[i++] = bytes[3];

			bytes = EncodeHelper.IntToHexBigEndian(file.CountryOfOrigin, 2);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];

			bytes = EncodeHelper.StringToBytes(file.ReferenceCode, CharacterEncoding);
			var realLength = bytes.Length;
			// The reference code is fixed at 20 bytes: longer text is cut, and for shorter text
			// the remaining positions are skipped.
			for (var ii = 0; ii < 20; ii++)
			{
				if (ii<realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			// The cast keeps only the low 8 bits of ReferenceType.
			buffer[i++] = (byte)file.ReferenceType;

			// This spare byte keeps TraceLink at offset 46, where the decoder expects it.
			++i;//message includes one spare byte (OTD)

			bytes = EncodeHelper.IntToHexBigEndian(file.TraceLink, 2);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];

			bytes = EncodeHelper.StringToBytes(file.GTINNumber, CharacterEncoding);
			realLength = bytes.Length;
			for (var ii = 0; ii < 14; ii++)
			{
				if (ii < realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			// Kind and category go out as 2-byte big-endian references, not as the 4-byte BCD
			// numbers used in their own records.
			bytes = EncodeHelper.IntToHexBigEndian(file.KindNumber, 2);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];

			bytes = EncodeHelper.IntToHexBigEndian(file.CategoryNumber, 2);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];

			if (file.Breeds.Any())
			{
				bytes = EncodeHelper.IntToHexBigEndian(file.Breeds[0], 2);
				buffer[i++] = bytes[0];
				buffer[i++] = bytes[1];
			}
			else
			{
				i+=2;
			}

			bytes = EncodeHelper.StringToBytes(file.LotNumber, CharacterEncoding);
			realLength = bytes.Length;
			for (var ii = 0; ii < 30; ii++)
			{
				if (ii<realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			bytes = EncodeHelper.StringToBytes(file.ContactReference, CharacterEncoding);
			realLength = bytes.Length;
			for (var ii = 0; ii < 10; ii++)
			{
				if (ii<realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			// The eat date is packed as ddMMyy in BCD, just like the reference date.
			bytes = EncodeHelper.StringToBCD(file.EatDate.ToString("ddMMyy"), 4);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];
			buffer[i++] = bytes[2];
			buffer[i++] = bytes[3];

			// Weight is written as 4 BCD bytes at offset 112.
			bytes = EncodeHelper.IntToBCD(file.Weight, 4);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];
			buffer[i++] = bytes[2];
			buffer[i++] = bytes[3];

			// After these spare bytes the index sits at offset 120, where the supplier texts
			// begin.
			i += 4; //message includes 4 spare byte (OTD)

			bytes = EncodeHelper.StringToBytes(file.SupplierCode, CharacterEncoding);
			realLength = bytes.Length;
			for (var ii = 0; ii < 30; ii++)
			{
				if (ii < realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			bytes = EncodeHelper.StringToBytes(file.SupplierName, CharacterEncoding);
			realLength = bytes.Length;
			for (var ii = 0; ii < 30; ii++)
			{
				if (ii < realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			bytes = EncodeHelper.StringToBytes(file.SupplierAddress1, CharacterEncoding);
			realLength = bytes.Length;
			for (var ii = 0; ii < 30; ii++)
			{
				if (ii < realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			bytes = EncodeHelper.StringToBytes(file.SupplierAddress2, CharacterEncoding);
			realLength = bytes.Length;
			for (var ii = 0; ii < 30; ii++)
			{
				if (ii < realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			i += 2; //message includes 2 spare byte (OTD)

			i += 2; //message includes 2 spare byte (OTD)

			i += 2; //message includes 2 spare byte (OTD)

			i += 2; //message includes 2 spare byte (OTD)

			i += 4; //message includes 4 spare byte (OTD)

			// Ear tag occupies 30 bytes starting at offset 252, after the five spare groups.
			bytes = EncodeHelper.StringToBytes(file.EarTag, CharacterEncoding);
			realLength = bytes.Length;
			for (var ii = 0; ii < 30; ii++)
			{
				if (ii < realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			// The 16 spare bytes bring the record to its full 298 bytes.
			i += 16; //message includes 16 spare byte (OTD)

			// The length written is i minus the start, 298 for every record, because all fields
			// have fixed widths.
			bytes = EncodeHelper.IntToHexBigEndian(i - lastStartPosition, 2);
			buffer[currentPosition++] = bytes[0];
			buffer[currentPosition] = bytes[1];

		}
	}
}
