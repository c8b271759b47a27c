using System;
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV encode job class for the ProductionPlace file type.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeProductionPlaceCsvJob : YapDigiSMFTPAbstractEncodeJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPEncodeProductionPlaceCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapDigiAbstractDevice object.</param>
        public YapDigiSMFTPEncodeProductionPlaceCsvJob(YapDigiAbstractDevice device)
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
        /// <exception cref="ArgumentException"><paramref name="supportedFile"/> must be of type YapDigiProductionPlaceFile.</exception>
        /// <exception cref="IOException">Unknown device type!</exception>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
            YapDigiProductionPlaceFile file = supportedFile as YapDigiProductionPlaceFile;
            string content = string.Empty;
            // Content numbers start at 1 and rise by one for each name written.
            int currentLine = 1;

            // A file marked for deleting writes a single short line with no names, whatever the
            // name list holds.
            if (file.FlagForDeleting == false) {
                // Iterate through all names of the current file.
                for (int i = 0; i < file.PlaceNames.Count; i++) {
                    content += file.PlaceNumber + ",";                                              // Place No.
                    content += currentLine++ + ",";                                                 // Content No.
                    // Inside this branch the flag is always false, so the value written here is
                    // always 0.
                    byte flagToWrite = Convert.ToByte(file.FlagForDeleting);
                    if (flagToWrite > 0) {
                        flagToWrite++;
                    }
                    content += flagToWrite + ",";
                    int maximumCountChars = 100;
                    YapDigiDeviceString name = file.PlaceNames[i];
                    // Quotes are doubled for CSV before truncation, in a copy that leaves the
                    // stored name text on the file object as it is.
                    string text = name.Text.Replace("\"", "\"\"");
                    int countChars = text.Length;

                    // Text is cut to 100 characters after escaping; a doubled quote pair at the
                    // limit is dropped whole.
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

                    if ((i + 1) < file.PlaceNames.Count) {
                        // Lines are separated by CRLF only between names; WriteLine supplies the
                        // ending after the last one.
                        content += "\r\n";
                    }
                }
            } else {
                content += file.PlaceNumber + ",";                      // Place No.
                content += currentLine++ + ",";                         // Line No.
                // A true delete flag converts to 1 and is then raised, so the delete line always
                // carries 2.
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
