/*
 * Decodes one comma-separated row into a YapDigiBarcodeFormatFile by walking a column cursor
 * across a fixed layout, reading some columns and skipping others. It reads a header of barcode
 * number, name with font size, and format type, then scans twelve fixed-width groups that each may
 * describe one AI code field. The same layout is written by
 * YapDigiDPS5600EncodeBarcodeNonAiFormatCsvJob in this document. Any parse or index failure is
 * caught, and a partly filled file is returned flagged as corrupted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

using Synenia.Driver.YapDigiDPS5600Device.Enums;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600DecodeBarcodeNonAiFormatCsvJob : Dps5600Printing.Dps5600FormatJob
    {
        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="device">
        /// Device where the job will do the processing
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="device"/> is <c>null</c>.
        /// </exception>
        public YapDigiDPS5600DecodeBarcodeNonAiFormatCsvJob(YapDigiAbstractDevice device)
            : base(device) { }
        #endregion
        
        #region Methods
        /// <summary>
        /// Main method for encoding a file
        /// </summary>
        /// <param name="fields">
        /// Array of field computed by the method <see cref="YapDigiDPS5600AbstractDecodeCsvJob.ComputeLine"/> or
        /// <see cref="YapDigiDPS5600AbstractDecodeCsvJob.ComputeLineFromString"/>
        /// </param>
        /// <returns>
        /// Encoded file based on the array of fields
        /// </returns>
        public override YapDigiAbstractFile ProcessJob(String line)
        {
            // CsvHelper.ParseRow splits the row on commas, and every later read indexes this array
            // through position.
            String[] fields = Synenia.Driver.YapDigiDevice.Utils.CsvHelper.ParseRow(line, ',').ToArray();
            YapDigiBarcodeFormatFile barcodeFormatFile = new YapDigiBarcodeFormatFile();
            // The cursor moves by one column for each read or skip, so the layout is fixed:
            // barcode number at column 3, font size at 6, name at 7, format type at 8, and the
            // groups start at 10.
            int position = 0;
            
            try
            {
                // Columns 0 to 2 are not decoded.
                position++;
                position++;
                position++;

                barcodeFormatFile.BarcodeNumber = int.Parse(fields[position++]);

                position++;
                position++;
                YapDigiDeviceString name = new YapDigiDeviceString();
                // The numeric column is cast to the device font enum, then mapped by
                // ToFontSizeType.
                name.FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(fields[position++])); ;
                name.Text = fields[position++];
                barcodeFormatFile.BarcodeName = name;

                barcodeFormatFile.BarcodeFormatType = (YapBarcodeTypes)int.Parse(fields[position++]);
                position++;

                List<YapDigiAICodeField> aiCodeFields = new List<YapDigiAICodeField>();
                // The single barcode field wraps an AI code file built from the record number and
                // name set so far, together with the still-empty aiCodeFields list that the loop
                // below fills.
                YapDigiBarcodeField barcodeField = new YapDigiBarcodeField(
                    new YapDigiAICodeFile(barcodeFormatFile.RecordNumber, barcodeFormatFile.BarcodeName, new YapDigiAICodeField(), aiCodeFields),
                    default(YapBarcodeFieldStatusTypes));
                barcodeFormatFile.BarcodeFields.Add(barcodeField);

                // There are twelve groups of ten columns, group k starting at column 10 + 10k, so
                // a complete row has 130 columns.
                for (int i = 0; i < 12; i++)
                {
                    // A group whose first column is empty or not positive is skipped whole, while
                    // a non-numeric value throws and marks the file corrupted.
                    if (!String.IsNullOrEmpty(fields[position]) && int.Parse(fields[position]) > 0)
                    {
                        YapDigiAICodeField aiCodeField = new YapDigiAICodeField();
                        aiCodeFields.Add(aiCodeField);

                        aiCodeField.DataDigits = int.Parse(fields[position++]);
                        // Within a group, offsets 1 and 4 to 9 are skipped and only digits, data
                        // source and preset are kept.
                        position++;
                        aiCodeField.DataSource = (YapAICodeDataSourceTypes)int.Parse(fields[position++]);
                        aiCodeField.DataPreset = fields[position++];
                        position++;
                        position++;
                        position++;
                        position++;
                        position++;
                        position++;
                    }
                    else
                        position += 10;
                }
            }
            catch (Exception ex)
            {
                // A short row or an unparsable number stops decoding here, and properties set
                // before the failure stay on the returned file.
                barcodeFormatFile.IsCorrupted = true;
                // The cursor can be one past the failing column, because fields[position++]
                // advances before int.Parse runs.
                barcodeFormatFile.CorruptedInfo = "i: " + position.ToString() + " - " + ex.ToString();
            }
            return barcodeFormatFile;
        }
        #endregion
    }
}
