using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;

using Synenia.Driver.YapDigiDPS5600Device.Enums;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Writes an EEC record. Its layout is the same as country, but the name is much shorter.
    /// </summary>
    internal sealed class YapDigiDPS5600EncodeEecCsvJob : YapDigiDPS5600AbstractEncodeJob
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
        public YapDigiDPS5600EncodeEecCsvJob(YapDigiAbstractDevice device) : base(device)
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
            YapDigiEecFile file = supportedFile as YapDigiEecFile;

            string line = String.Empty;
            // Standard header of date, an empty column and 0.
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ",";
            line += "0" + ",";
            line += file.EECNumber + ",";
            line += (Convert.ToByte(file.FlagForDeleting)) + ",";

            line += (int)GetFontSize(file.CountryName.FontSize) + ",";

            // Only 10 characters of the name are kept. For example, a 15-character name is cut to
            // its first 10.
            int charCount = 10;
            string buffer = file.CountryName.Text;

            // Doubled quotes count toward the 10-character limit.
            buffer = buffer.Replace("\"", "\"\"");

            int maximumLength = buffer.Length;
            if (maximumLength > charCount)
                maximumLength = charCount;

            // Do not split a doubled quote pair at the cut.
            if (buffer.Substring(0, maximumLength).Split('"').Length % 2 == 0)
                maximumLength--;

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
