using System;
using System.IO;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV encode job class for the SpecialMessage file type.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeSpecialMessageCsvJob : YapDigiSMFTPAbstractEncodeJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPEncodeSpecialMessageCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapDigiAbstractDevice object.</param>
        public YapDigiSMFTPEncodeSpecialMessageCsvJob(YapDigiAbstractDevice device)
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
        /// <exception cref="ArgumentException"><paramref name="supportedFile"/> must be of type YapDigiSpecialMessageFile.</exception>
        /// <exception cref="IOException">Unknown device type!</exception>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
            YapDigiSpecialMessageFile file = supportedFile as YapDigiSpecialMessageFile;
            string content = string.Empty;
            // Content numbers start at 1 and increase for each message line.
            int currentLine = 1;

            // A delete request writes one line with number, line 1 and the delete flag, and no
            // text.
            if (file.FlagForDeleting == false) {
                // Iterate through all names of the current file.
                for (int i = 0; i < file.SpecialMessageNames.Count; i++) {
                    content += file.SpecialMessageNumber + ",";                                              // Special Message No.
                    content += currentLine++ + ",";                                                 // Content No.
                    // The flag is false here, so 0 is always written.
                    byte flagToWrite = Convert.ToByte(file.FlagForDeleting);
                    if (flagToWrite > 0) {
                        flagToWrite++;
                    }
                    content += flagToWrite + ",";
                    int maximumCountChars = 100;
                    YapDigiDeviceString specialMessageName = file.SpecialMessageNames[i];
                    // Escaping works on a copy, so the stored message text keeps its quotes.
                    string text = specialMessageName.Text.Replace("\"", "\"\"");
                    int countChars = text.Length;

                    // Text is cut to 100 characters after escaping.
                    if (countChars > maximumCountChars) {
                        countChars = maximumCountChars;
                        if (text.Substring(0, countChars).Split('"').Length % 2 == 0) countChars--;
                    }

                    content += ((byte)this.GetFontSize(specialMessageName.FontSize)) + ",";
                    content += "\"";

                    for (int j = 0; j < countChars; j++) {
                        content += text[j];
                        maximumCountChars--;
                    }

                    content += "\",";

                    if ((i + 1) < file.SpecialMessageNames.Count) {
                        // Lines are joined with CRLF only between messages; WriteLine ends the
                        // last one.
                        content += "\r\n";
                    }
                }
            } else {
                content += file.SpecialMessageNumber + ",";                      // Special Message No.
                content += currentLine++ + ",";                         // Line No.
                // A true flag converts to 1 and is raised to 2 for the delete line.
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
