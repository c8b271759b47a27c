/*
 * Encodes a YapDigiBarcodeFormatFile as one comma-separated line and writes it to the given
 * stream. The line has a header with the current date, barcode number, delete flag, format type,
 * font size and the quoted name. After that come the field count, twelve linked AI code numbers,
 * three empty columns and twelve field statuses, and each of those twelve-column blocks is padded
 * with empty columns.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeBarcodeFormatCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        #region Constructors
        /// <summary>
        /// Constructor of the job
        /// </summary>
        /// <param name="device">
        /// Device where the job will do the processing
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="device"/> is <c>null</c>.
        /// </exception>
        public YapDigiDPS5600EncodeBarcodeFormatCsvJob(YapDigiAbstractDevice device) : base(device)
        { }
        #endregion

        #region Methods
        /// <summary>
        /// Main method for encoding a file
        /// </summary>
        /// <param name="supportedFile">
        /// File supported by the device
        /// </param>
        /// <param name="dataStream">
        /// Where the encoded data will be written into
        /// </param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // If supportedFile is not a YapDigiBarcodeFormatFile, the as cast gives null, and the
            // first member access throws a NullReferenceException.
            YapDigiBarcodeFormatFile file = supportedFile as YapDigiBarcodeFormatFile;

            string line = String.Empty;
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ",";
            line += "0" + ",";
            line += file.BarcodeNumber + ",";
            // Convert.ToByte writes the delete flag as 0 or 1.
            line += (Convert.ToByte(file.FlagForDeleting)) + ",";
            line += (int)file.BarcodeFormatType + ",";
            line += (int)GetFontSize(file.BarcodeName.FontSize) + ",";

            int charCount = 20;
            string buffer = file.BarcodeName.Text;

            // Embedded quotes are doubled for CSV quoting before the cut, so the 20-character
            // limit counts the doubled form: for example, AB"C becomes AB""C, which is 5
            // characters.
            buffer = buffer.Replace("\"", "\"\"");

            // The name is cut to at most 20 characters, so a 25-character name keeps only its
            // first 20.
            int maximumLength = buffer.Length;
            if (maximumLength > charCount)
                maximumLength = charCount;

            line += "\"";
            for (int i = 0; i < maximumLength; i++)
            {
                line += buffer[i];
                charCount--;
            }
            line += "\",";

            int barcodeFieldSize = file.BarcodeFields.Count;
            line += barcodeFieldSize + ",";

            // Exactly twelve columns are written, so fields after the twelfth are dropped, and
            // missing ones leave empty columns.
            for (int i = 0; i < 12; i++)
            {
                if (i < barcodeFieldSize)
                    line += file.BarcodeFields[i].AICodeLinkedNumber + ",";
                else
                    line += ",";
            }
            // Three empty columns separate the linked numbers, at columns 9 to 20, from the
            // statuses, which start at column 24.
            line += ",,,";

            for (int i = 0; i < 12; i++)
            {
                if (i < barcodeFieldSize)
                    line += (int)file.BarcodeFields[i].StatusField + ",";
                else
                    line += ",";
            }

            // The writer is flushed but not disposed, so the caller's stream stays open.
            StreamWriter output = new StreamWriter(dataStream, this.CharacterEncoding);
            output.WriteLine(line);
            output.Flush();
        }
        #endregion
    }
}
