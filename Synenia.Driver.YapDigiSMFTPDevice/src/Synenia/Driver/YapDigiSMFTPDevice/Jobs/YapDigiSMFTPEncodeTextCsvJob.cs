/*
 * Writes a YapDigiTextFile to the stream. Normally it writes one CSV line for each entry in
 * TextNames; a file flagged for deleting gets a single short line instead. Each entry line holds
 * the text number, a running line number starting at 1, the flag, the font size and the quoted
 * text. Lines are joined with CRLF, and WriteLine ends the last one.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodeTextCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeTextCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var textFile = (YapDigiTextFile)supportedFile;
            var dataString = string.Empty;

            var csvLineNumber = 1;

            if (!textFile.FlagForDeleting)
            {
                for (var i = 0; i < textFile.TextNames.Count; i++)
                {
                    dataString += textFile.TextNumber + ",";
                    dataString += csvLineNumber++ + ",";

                    // Inside this branch FlagForDeleting is false, so the value written is 0.
                    byte flagForDeleting = Convert.ToByte(textFile.FlagForDeleting);
                    if (flagForDeleting > 0)
                        flagForDeleting++;
                    dataString += flagForDeleting + ",";

                    var maxLength = 100;
                    var textData = textFile.TextNames[i];

                    // Doubles embedded quotes so the quoted field stays valid CSV, in a copy that
                    // leaves the caller's object as it is.
                    var text = textData.Text.Replace(@"""", @""""""); //parse quotes by CSV rules

                    var textLength = text.Length;
                    if (textLength > maxLength)
                    {
                        textLength = maxLength;
                        // An odd number of quote characters in the cut means a doubled pair was
                        // split, so one more character is dropped. For example, 99 letters
                        // followed by a quote double to 101 characters; the 100-character cut
                        // holds one quote, Split gives two parts, and the length becomes 99.
                        if (text.Substring(0, textLength).Split('"').Length % 2 == 0) textLength--;
                    }
                    dataString += (int)GetFontSize(textData.FontSize) + ",";
                    dataString += "\"";
                    for (var trimIndex = 0; trimIndex < textLength; trimIndex++)
                    {
                        dataString += text[trimIndex];
                        maxLength--;
                    }
                    dataString += "\",";

                    // No separator follows the last entry because WriteLine adds the final line
                    // end; an empty TextNames writes only a line end.
                    if (i + 1 < textFile.TextNames.Count)
                    {
                        dataString += "\r\n";
                    }
                }
            }
            else
            {
                dataString += textFile.TextNumber + ",";
                dataString += csvLineNumber++ + ",";

                var flagForDeleting = Convert.ToByte(textFile.FlagForDeleting);
                // In the delete branch the flag is 1 and is written as 2, with no trailing comma.
                if (flagForDeleting > 0)
                    flagForDeleting++;
                dataString += flagForDeleting;
            }

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(dataString);
            streamWriter.Flush();
        }
    }
}
