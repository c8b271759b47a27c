using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Writes a cutting hall record. Its column order must match the decoder: number, delete flag,
    /// linked country, font size, name.
    /// </summary>
    internal sealed class YapDigiDPS5600EncodeCuttingHallCsvJob : YapDigiDPS5600AbstractEncodeJob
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
        public YapDigiDPS5600EncodeCuttingHallCsvJob(YapDigiAbstractDevice device) : base(device)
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
            YapDigiCuttingHallFile file = supportedFile as YapDigiCuttingHallFile;

            string line = String.Empty;
            // Standard header of date, an empty column and 0.
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ",";
            line += "0" + ",";
            line += file.CuttingHallNumber + ",";
            line += (Convert.ToByte(file.FlagForDeleting)) + ",";
            // The linked country comes before the font size, matching the decoder.
            line += file.LinkedCuttingHallCountry + ",";

            line += (int)GetFontSize(file.CuttingHallName.FontSize) + ",";

            // The cutting hall name is limited to 80 characters, counted after quotes are doubled.
            int charCount = 80;
            string buffer = file.CuttingHallName.Text;

            // Doubled quotes keep the name a single quoted CSV field.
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

            StreamWriter output = new StreamWriter(dataStream, this.CharacterEncoding);
            output.WriteLine(line);
            output.Flush();
        }
        #endregion
    }
}
