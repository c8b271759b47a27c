using System;
using System.IO;

using Synenia.Driver.YapDigiDevice;

using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Writes a barcode format record in the non-AI layout: a header, a name, then up to 12
    /// ten-column data slots.
    /// </summary>
    internal sealed class YapDigiDPS5600EncodeBarcodeNonAiFormatCsvJob : YapDigiDPS5600AbstractEncodeJob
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
        public YapDigiDPS5600EncodeBarcodeNonAiFormatCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {}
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
            YapDigiBarcodeFormatFile file = supportedFile as YapDigiBarcodeFormatFile;

            string line = String.Empty;
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ",";
            line += "0" + ",";
            line += file.BarcodeNumber + ",";
            line += (Convert.ToByte(file.FlagForDeleting)) + ",";
            // This column stays empty in the non-AI layout.
            line += "" + ","; //Correspondent AI code number

            line += (int)GetFontSize(file.BarcodeName.FontSize) + ",";

            int charCount = 20;
            string buffer = file.BarcodeName.Text;

            buffer = buffer.Replace("\"", "\"\"");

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

            line += (int)file.BarcodeFormatType + ",";  //Type
            // The field quantity column is left empty; the decoder skips it.
            line += "" + ","; //Field quantity

            // With no barcode fields, no slot columns are written at all, so the line ends right
            // after the field quantity column.
            if (file.BarcodeFields.Count > 0)
            {
                int barcodeFieldSize = file.BarcodeFields.Count;

                // Always emits 12 slots of 10 columns each, which is the width the decoder steps
                // through.
                for (int i = 0; i < 12; i++)
                {
                    if (i < barcodeFieldSize)
                    {
                        // Only the first AI code field of each barcode field's AI code file is
                        // written.
                        line += file.BarcodeFields[i].AiCodeFile.AICodeFields[0].DataDigits + ",";   //Size
                        line += "" + ","; //Check digit
                        line += (int)file.BarcodeFields[i].AiCodeFile.AICodeFields[0].DataSource + ",";  //Data source
                        line += file.BarcodeFields[i].AiCodeFile.AICodeFields[0].DataPreset + ",";  //Data preset
                        line += "1" + ","; //AND/OR
                        line += "" + ","; //Before X digits
                        line += "1" + ","; //Digit unit position
                        line += "1" + ","; //Number of digits added from preset
                        line += "" + ","; //Complete zero
                        line += "" + ",";  //After X digits
                    }
                    else
                        line += ",,,,,,,,,,";
                }
            }

            StreamWriter output = new StreamWriter(dataStream, this.CharacterEncoding);
            output.WriteLine(line);
            output.Flush();
        }
        #endregion
    }
}
