/*
 * Writes one traceability record as a single comma-separated line: numbers and codes as plain
 * text, dates as yyMMdd, three text fields quoted with inner quotes doubled and cut to a fixed
 * width, and only the first entry of each list field. Empty slots are written as bare commas, and
 * the line goes to the caller's stream in the device's character encoding.
 */
using System;
using System.Text;
using System.IO;
using Synenia;
using Synenia.Driver;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Dictionaries;
using SmftpEncoding;

namespace TraceabilityExport {
	internal sealed class TraceabilityEncodeJob : SmftpEncodeJobBase {
		#region Construct

		public TraceabilityEncodeJob(YapDigiAbstractDevice device) : base(device) {
		}

		#endregion

		public override void ProcessJob(YapDigiAbstractFile input, Stream output) {
			// A file of another type makes this null, and the first property read then throws
			// NullReferenceException.
			var traceabilityFile = input as YapDigiTraceabilityFile;

			string record = string.Empty;
			record += traceabilityFile.Number + ",";
			// Convert.ToByte turns the deletion flag into 1 or 0.
			record += Convert.ToByte(traceabilityFile.FlagForDeleting) + ",";
			record += traceabilityFile.ReferenceType + ",";
			record += traceabilityFile.ReferenceDate.ToString("yyMMdd") + ",";
			int len = 20;
			string temp = traceabilityFile.ReferenceCode; temp = temp.Replace("\"", "\"\"");  int iStrLen = temp.Length;
			if (iStrLen > len) iStrLen = len;
			// Split returns one more part than there are quotes, so an even part count means the
			// cut prefix ends inside a doubled pair, and one more character is dropped: 19
			// characters followed by a doubled quote, cut at 20, keeps a lone quote and is trimmed
			// to 19.
			if (temp.Substring(0, iStrLen).Split('"').Length % 2 == 0) iStrLen--;
			record += "\"";
			for (int i = 0; i < iStrLen; i++, len--) record += temp[i];
			record += "\",";
			len = 30;
			// LotNumber is quoted by the same rule with a 30-character limit.
			temp = traceabilityFile.LotNumber; temp = temp.Replace("\"", "\"\"");  iStrLen = temp.Length;
			if (iStrLen > len) iStrLen = len;
			if (temp.Substring(0, iStrLen).Split('"').Length % 2 == 0) iStrLen--;
			record += "\"";
			for (int i = 0; i < iStrLen; i++, len--) record += temp[i];
			record += "\",";

			record += traceabilityFile.TraceLink + ",";
			record += traceabilityFile.EatDate.ToString("yyMMdd") + ",";
			record += ",";

			record += traceabilityFile.BornCountry + ",";
			// With ?. a null list gives a null Count, and comparing that to 0 is false, so a null
			// list writes only the comma, like an empty one.
			if (traceabilityFile.FattenCountries?.Count > 0) record += traceabilityFile.FattenCountries[0] + ","; else record += ",";
			record += traceabilityFile.Slaughterhouse + ",";
			record += traceabilityFile.SlaughterCountry + ",";
			if (traceabilityFile.CuttingHalls?.Count > 0) record += traceabilityFile.CuttingHalls[0] + ","; else record += ",";
			if (traceabilityFile.CuttingCountries?.Count > 0) record += traceabilityFile.CuttingCountries[0] + ","; else record += ",";
			record += traceabilityFile.CountryOfOrigin + ",";
			record += traceabilityFile.KindNumber + ",";
			record += traceabilityFile.CategoryNumber + ",";
			if (traceabilityFile.Breeds?.Count > 0) record += traceabilityFile.Breeds[0] + ","; else record += ",";
			len = 14;
			// LotNumber is written a second time here, cut to 14 characters by the same quoting
			// rule.
			temp = traceabilityFile.LotNumber; temp = temp.Replace("\"", "\"\"");  iStrLen = temp.Length;
			if (iStrLen > len) iStrLen = len;
			if (temp.Substring(0, iStrLen).Split('"').Length % 2 == 0) iStrLen--;
			record += "\"";
			for (int i = 0; i < iStrLen; i++, len--) record += temp[i];
			record += "\",";

			// Six empty trailing fields, each just a comma.
			record += ",";
			record += ",";
			record += ",";
			record += ",";
			record += ",";
			record += ",";

			// The writer is flushed but not disposed, so the caller's stream stays open; WriteLine
			// ends the record with Environment.NewLine.
			StreamWriter output1 = new StreamWriter(output, Encoding.GetEncoding((int)Device.EncodingCharacters));
			output1.WriteLine(record);
			output1.Flush();
		}

	}

}
