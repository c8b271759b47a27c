/*
 * Decodes one CSV row into a YapDigiTextFile that holds at most one font size and text pair,
 * matching one line written by the text encoder.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeTextCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeTextCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var textFile = new YapDigiTextFile();
            var i = 0;
            try
            {
                textFile.TextNumber = int.Parse(fields[i++]);
                // Columns 1 and 2 hold the line number and the delete flag, and neither is kept.
                i++;
                i++;

                const int textsCounter = 1;
                for (var j = 0; j < textsCounter; j++)
                {
                    // Tests the text column, which sits one past the font size; if the text is
                    // empty, nothing is added to TextNames and both columns are stepped over.
                    if (fields[i + 1] != string.Empty)
                    {
                        // The font size is read before the text, in the encoder's column order.
                        var fontSize = GetFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(fields[i++]));
                        textFile.TextNames.Add(new YapDigiDeviceString() { FontSize = fontSize, Text = fields[i++] });
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception e)
            {
                textFile.IsCorrupted = true;
                textFile.CorruptedInfo = "i: " + i + " - " + e;
            }
            return textFile;
        }
    }
}
