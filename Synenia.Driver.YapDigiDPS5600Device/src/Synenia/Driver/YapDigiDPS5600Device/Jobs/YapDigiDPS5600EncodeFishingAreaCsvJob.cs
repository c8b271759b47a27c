using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;

using Synenia.Driver.YapDigiDPS5600Device.Enums;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Writes a fishing area record as one CSV line in the common number, font size and name
    /// layout.
    /// </summary>
    internal sealed class YapDigiDPS5600EncodeFishingAreaCsvJob : YapDigiDPS5600AbstractEncodeJob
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
        public YapDigiDPS5600EncodeFishingAreaCsvJob(YapDigiAbstractDevice device) : base(device)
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
            YapDigiFishingAreaFile file = supportedFile as YapDigiFishingAreaFile;

            string line = String.Empty;
            // Standard header of date, an empty column and 0.
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ",";
            line += "0" + ",";
            line += file.FishingAreaNumber + ",";
            line += (Convert.ToByte(file.FlagForDeleting)) + ",";

            line += (int)GetFontSize(file.FishingAreaName.FontSize) + ",";

            // The name is limited to 80 characters, counted after quotes are doubled.
            int charCount = 80;
            string buffer = file.FishingAreaName.Text;

            // Quotes are doubled so the quoted name stays a single CSV field.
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
