using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;

using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Writes a department record. It has no font size column, and three columns follow the name.
    /// </summary>
    internal sealed class YapDigiDPS5600EncodeDepartmentCsvJob : YapDigiDPS5600AbstractEncodeJob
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
        public YapDigiDPS5600EncodeDepartmentCsvJob(YapDigiAbstractDevice device) : base(device)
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
            YapDigiDepartmentFile file = supportedFile as YapDigiDepartmentFile;

            string line = String.Empty;
            // Standard header of date, an empty column and 0.
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ",";
            line += "0" + ",";
            line += file.DepartmentCode + ",";
            line += (Convert.ToByte(file.FlagForDeleting)) + ",";

            // The department name is limited to 110 characters, counted after quotes are doubled.
            int charCount = 110;
            string buffer = file.DepartmentName.Text;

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

            // After the name come a fixed 0, an empty column and the code type as its integer
            // value. The decoder skips all three.
            line += ("0") + ",";
            line += ("" + ",");
            line += (int)file.CodeType + ",";

            StreamWriter output = new StreamWriter(dataStream, this.CharacterEncoding);
            output.WriteLine(line);
            output.Flush();
        }
        #endregion
    }
}
