/*
 * Decodes one PLU sale record into a YapDigiPLUTransactionFile: item code, timestamp, prices,
 * weight, quantity, item name, traceability code and clerk. Columns are read by position, and
 * unmodelled ones are stepped over. A parse failure or missing column returns the partial file
 * marked as corrupted.
 */
using System;
using System.Globalization;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class YapDigiSMFTPDecodePluTransactionCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
	{
		public YapDigiSMFTPDecodePluTransactionCsvJob(YapDigiAbstractDevice device) : base(device) { }

		public override YapDigiAbstractFile ProcessJob(string[] fields)
		{
			YapDigiPLUTransactionFile supportedFile = new YapDigiPLUTransactionFile();

			int index = 0;
			try
			{
				// NUL characters are removed from the item code so that padding does not end up in
				// the stored string.
				supportedFile.ItemCode = fields[index++].Replace("\0", string.Empty);
				index++;
				// The date and time columns are joined into one "yyMMddHHmm" string before
				// parsing.
				supportedFile.CreationDate = DateTime.ParseExact(fields[index++] + fields[index++], "yyMMddHHmm",
																 CultureInfo.InvariantCulture);
				supportedFile.PluNumber = int.Parse(fields[index++]);
				supportedFile.UnitPrice = int.Parse(fields[index++]);
				supportedFile.Weight = int.Parse(fields[index++]);
				supportedFile.Quantity = int.Parse(fields[index++]);
				supportedFile.TotalPrice = int.Parse(fields[index++]);
				supportedFile.BeforePrice = int.Parse(fields[index++]);
				supportedFile.AfterPrice = int.Parse(fields[index++]);

				// Skips one column between the after-price and the item name.
				index++;

				supportedFile.ItemName.Text = fields[index++];

				// Skips three columns before the traceability code.
				index++;
				index++;
				index++;

				supportedFile.TraceabilityCode = fields[index++];
				supportedFile.ClerkNumber = int.Parse(fields[index++]);

				index++;
			}
			catch (System.Exception ex)
			{
				// The recorded index points one past the column whose parse threw.
				supportedFile.IsCorrupted = true;
				supportedFile.CorruptedInfo = "i: " + index + " - " + ex.ToString();
			}

			return supportedFile;
		}
	}
}
