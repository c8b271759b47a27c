/*
 * Parses the comma-separated form of an advertisement into a YapDigiAdvertisementFile, following
 * the layout AdvertisementFileWriter produces. That layout is the number, the line index, the
 * delete status, then font size and text pairs. Only the first pair is read. It is added to
 * AdvertisementNames only when its text field is not empty. Parsing errors mark the result
 * corrupted instead of throwing.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class AdvertisementFileReader : SmftpDecodeJobBase
    {
        #region Constructor
        public AdvertisementFileReader(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override YapDigiAbstractFile ProcessJob(string fileContent)
        {
            YapDigiAdvertisementFile result = new YapDigiAdvertisementFile();
            int index = 0;
            string[] parts = YapCSVKontroler.Interpretuj(fileContent, ',').ToArray();
            try
            {
                result.AdvertisementNumber = int.Parse(parts[index++]);
                // Positions 1 and 2 are skipped; in the writer's layout these hold the line index
                // and the delete status.
                index++;
                #region Vynechat
                index++;
                #endregion

                // The loop body runs once, reading the pair at positions 3 and 4.
                for (int i = 0; i < 1; i++)
                {
                    // parts[index + 1] is the text field after the font size, so an empty text
                    // skips the pair without parsing its size.
                    if (parts[index + 1] != string.Empty)
                    {
                        YapDigiDeviceString ydDeviceString = new YapDigiDeviceString();
                        ydDeviceString.FontSize = MapFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(parts[index++]));
                        ydDeviceString.Text = parts[index++];
                        result.AdvertisementNames.Add(ydDeviceString);
                    }
                    else
                    {
                        // Steps past both fields of the skipped pair so that index stays aligned
                        // with the record.
                        index += 2;
                    }
                }
            }
            catch (Exception ex)
            {
                result.IsCorrupted = true;
                result.CorruptedInfo = string.Format("i: {0} - {1}", index, ex.ToString());
            }
            return result;
        }
        #endregion
    }
}
