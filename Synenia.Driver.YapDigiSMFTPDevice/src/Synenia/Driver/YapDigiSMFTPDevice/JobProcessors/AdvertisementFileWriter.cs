/*
 * Serializes an advertisement record into comma-separated text and writes it to the given stream
 * in the device's code page. A record not flagged for deleting becomes one line per advertisement
 * name. Each line carries the advertisement number, a running line index, a delete status, a font
 * size code and the quoted name. A record flagged for deleting becomes a single short line with no
 * name. AdvertisementFileReader parses this layout back.
 */
using System;
using System.Linq;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System.IO;
using SmftpEncoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class AdvertisementFileWriter : SmftpEncodeJobBase
    {
        #region Constructor
        public AdvertisementFileWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override void ProcessJob(YapDigiAbstractFile file, Stream destinationStream)
        {
            YapDigiAdvertisementFile ydFile = file as YapDigiAdvertisementFile;

            string line = string.Empty;
            // Starts at 1 and grows once per emitted line, so three names get indexes 1, 2 and 3.
            int lineIndex = 1;
            
            if (!ydFile.FlagForDeleting)
            {
                #region AD Names
                for (int i = 0; i < ydFile.AdvertisementNames.Count; i++)
                {
                    line += ydFile.AdvertisementNumber.ToString() + ",";
                    line += lineIndex++.ToString() + ",";
                    // Convert.ToByte turns the flag into 0 or 1, and a set flag is then raised to
                    // 2; inside this branch the flag is false, so 0 is written.
                    byte ydDeleteStatus = Convert.ToByte(ydFile.FlagForDeleting);
                    if (ydDeleteStatus > 0)
                        ydDeleteStatus += 1;
                    line += ydDeleteStatus.ToString() + ",";
                    int maxTextLength = 100;
                    YapDigiDeviceString name = ydFile.AdvertisementNames[i];
                    // Quotes are doubled before measuring, so the 100-character cap applies to the
                    // escaped text.
                    string text = name.Text.Replace("\"", "\"\"");
                    int finalLength = text.Length;
                    if (finalLength > maxTextLength)
                        finalLength = maxTextLength;
                    // Split('"') yields one more piece than there are quotes, so an even piece
                    // count means the cut prefix ends with half of a doubled quote, and dropping
                    // one character removes that half.
                    if (text.Substring(0, finalLength).Split('"').Length % 2 == 0) finalLength--;
                    line += ((int)ToSmftpFontSize(name.FontSize)).ToString() + ",";
                    line += "\"";
                    for (int j = 0; j < finalLength; j++, maxTextLength--)
                    {
                        line += text[j].ToString();
                    }                    
                    line += "\",";

                    // The separator goes only between names; WriteLine adds the terminator after
                    // the last one.
                    if (i + 1 < ydFile.AdvertisementNames.Count)
                        line += "\r\n";
                }                
                #endregion
            }
            else
            {
                // A deleted record carries only the number, line index 1 and delete status 2, so
                // advertisement 7 is written as 7,1,2 with no trailing comma.
                line += ydFile.AdvertisementNumber.ToString() + ",";
                line += lineIndex++.ToString() + ",";
                byte ydDeleteStatus = Convert.ToByte(ydFile.FlagForDeleting);
                if (ydDeleteStatus > 0)
                    ydDeleteStatus += 1;
                line += ydDeleteStatus;
            }

            // The writer is flushed but not disposed, because disposing a StreamWriter also closes
            // destinationStream.
            StreamWriter sw = new StreamWriter(destinationStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }
        #endregion
    }
}
