/*
 * Decodes one record that has already been split into string columns into a
 * YapDigiPrintFormatFile. Fixed columns give the label width, height, gap and pre-print, and a run
 * of later columns is each passed to a field decoder. Corruption in any field, or any exception
 * raised while reading, marks the whole result as corrupted, so the method returns a file instead
 * of throwing.
 */
using System;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice.Jobs;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
	internal sealed class YapDigiDPSDecodePrintFormatCsvJob : YapDigiDPSAbstractDecodeCsvJob
	{
		public YapDigiDPSDecodePrintFormatCsvJob (YapDigiAbstractDevice device) : base (device)
		{ }

		public override YapDigiAbstractFile ProcessJob (string[] fields)
		{
			YapDigiPrintFormatFile printFormat = new YapDigiPrintFormatFile();
			int index = 0;
			int i;

			try
			{
				// Skips the first seven columns, so width comes from fields[7], height from
				// fields[8], GAP from fields[9] and PrePrint from fields[10].
				for (i = 0; i < 7; i++)
				{
					index++;
				}

				printFormat.PrintFormatWidth = double.Parse (fields[index++]);
				printFormat.PrintFormatHeight = double.Parse (fields[index++]);

				printFormat.GAP = double.Parse (fields[index++]);
				printFormat.PrePrint = double.Parse (fields[index++]);

				for (i = 0; i < 20; i++)
				{
					index++;
				}

				// With the 20 columns skipped above, this leaves index at 38, where the first
				// field column starts.
				for (i = 0; i < 7; i++)
				{
					index++;
				}

				// Runs 194 times (i from 39 to 232). It reads fields[38] through fields[231], so
				// the record needs at least 232 columns or the catch below marks it corrupted.
				for (i = 39; i < 233; i++)
				{
					YapDigiDPSDecodePrintFormatFieldCsvJob printFormatField = new YapDigiDPSDecodePrintFormatFieldCsvJob (Device);
					printFormat.Fields.Add ((YapDigiPrintFormatField.YapDigiPrintFormatField)printFormatField.ProcessJob (fields[index++]));

				}
				foreach(YapDigiPrintFormatField.YapDigiPrintFormatField field in printFormat.Fields)
				{
					if (field.IsCorrupted)
					{
						// Info from each corrupted field is appended in list order with no
						// separator.
						printFormat.IsCorrupted = field.IsCorrupted;
						printFormat.CorruptedInfo += field.CorruptedInfo;
					}
				}
			}
			catch (Exception e)
			{
				printFormat.IsCorrupted = true;
				// index++ has already run when a column read fails, so the reported number is one
				// past the failing column, and the message replaces any info gathered so far.
				printFormat.CorruptedInfo = "i: " + index.ToString() + " - " + e.ToString();
			}
			return printFormat;
		}
	}
}
