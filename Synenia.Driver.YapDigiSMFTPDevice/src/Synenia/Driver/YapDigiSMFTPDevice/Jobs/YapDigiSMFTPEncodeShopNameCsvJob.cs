using System;
using System.IO;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV encode job class for the ShopName file type.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeShopNameCsvJob : YapDigiSMFTPAbstractEncodeJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPEncodeShopNameCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapAbstractDevice object.</param>
        public YapDigiSMFTPEncodeShopNameCsvJob(YapDigiAbstractDevice device)
            : base(device) {
        }

        #endregion

        #region Implementation of YapAbstractJob

        /// <summary>
        ///  Processes the job.
        /// </summary>
        /// <param name="supportedFile">An instance of a YapAbstractFile object.</param>
        /// <param name="dataStream">The reference to the data stream.</param>
        /// <exception cref="ArgumentNullException"><paramref name="supportedFile"/> is null. -or- <paramref name="dataStream"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="supportedFile"/> must be of type YapDigiShopNameFile.</exception>
        /// <exception cref="IOException">Unknown device type!</exception>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
            YapDigiShopNameFile file = supportedFile as YapDigiShopNameFile;
            string content = string.Empty;
            // Line numbers count from 1 over the names, giving each name its own CSV line.
            int currentLine = 1;

            // A delete request writes one line of shop number, line 1 and the delete flag only.
            if (file.FlagForDeleting == false) {
                // Iterate through all names of the current file.
                for (int i = 0; i < file.Names.Count; i++) {
                    content += file.ShopNumber + ",";                                              // Shop No.
                    content += currentLine++ + ",";                                                 // Content No.
                    // In this branch the flag is false, so 0 is always written.
                    byte flagToWrite = Convert.ToByte(file.FlagForDeleting);
                    if (flagToWrite > 0) {
                        flagToWrite++;
                    }
                    content += flagToWrite + ",";
                    int maximumCountChars = 100;
                    YapDigiDeviceString name = file.Names[i];
                    // Escaping works on a copy, so the name keeps its quotes as they are.
                    string text = name.Text.Replace("\"", "\"\"");
                    int countChars = text.Length;

                    // The 100-character cut applies to the escaped text and never splits a quote
                    // pair.
                    if (countChars > maximumCountChars) {
                        countChars = maximumCountChars;
                        if (text.Substring(0, countChars).Split('"').Length % 2 == 0) countChars--;
                    }

                    content += ((byte)this.GetFontSize(name.FontSize)) + ",";
                    content += "\"";

                    for (int j = 0; j < countChars; j++) {
                        content += text[j];
                        maximumCountChars--;
                    }

                    content += "\",";

                    if ((i + 1) < file.Names.Count) {
                        // CRLF goes only between names; the final line ending comes from
                        // WriteLine.
                        content += "\r\n";
                    }
                }
            } else {
                content += file.ShopNumber + ",";                       // Shop No.
                content += currentLine++ + ",";                         // Line No.
                // A true flag becomes 1 and is raised to 2, which this file format writes for
                // deletion.
                byte flagToWrite = Convert.ToByte(file.FlagForDeleting);
                if (flagToWrite > 0) {
                    flagToWrite++;
                }
                content += flagToWrite;                                 // Delete Flag
            }

            // Write into the raw data stream.
            StreamWriter writer = new StreamWriter(dataStream, this.CharacterEncoding);
            writer.WriteLine(content);
            writer.Flush();
        }
        #endregion
    }
}
