/*
 * Encodes a production place as lines in the device's place format, sent in one WriteLine call in
 * the device's encoding. When the place is not flagged for deleting, each place name becomes a
 * line of place number, 1-based line number, delete flag, font size and quoted text cut to 100
 * characters. When it is flagged, a single line of place number, line number 1 and delete flag 2
 * is written instead.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using SmftpEncoding;

namespace ProductionPlaceFileWriting
{
    internal sealed class ProductionPlaceFileWriter : SmftpEncodeJobBase
    {
        public ProductionPlaceFileWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiProductionPlaceFile data = file as YapDigiProductionPlaceFile;
            string content = string.Empty;
            int lineNumber = 1;
            if (data.FlagForDeleting == false)
            {
                for (int i = 0; i < data.PlaceNames.Count; i++)
                {
                    content += data.PlaceNumber + ",";
                    content += lineNumber++ + ",";
                    byte deleteFlag = System.Convert.ToByte(data.FlagForDeleting);
                    // FlagForDeleting is false in this branch, so the flag written here is always
                    // 0.
                    if (deleteFlag != 0)
                    {
                        deleteFlag++;
                    }
                    content += deleteFlag + ",";
                    int maxLength = 100;
                    var placeName = data.PlaceNames[i];
                    // Quotes are doubled before the cut, so the 100 character limit counts escaped
                    // characters. A cut never splits a doubled quote pair.
                    string text = placeName.Text.Replace("\"", "\"\"");
                    int length = text.Length;
                    if (length > maxLength)
                    {
                        length = maxLength;
                        if (text.Substring(0, length).Split('"').Length % 2 == 0) length--;
                    }

                    content += (int)ToSmftpFontSize(placeName.FontSize) + ",";

                    content += "\"";
                    for (int k = 0; k < length; k++, maxLength--)
                    {
                        content = content + text[k];
                    }
                    content += "\"" + ",";
                    // Lines are joined with CR LF, and the last line gets its line end from
                    // WriteLine. An empty PlaceNames writes a bare line end.
                    if (i + 1 < data.PlaceNames.Count)
                    {
                        content += "\r\n";
                    }
                }
            }
            else
            {
                content += data.PlaceNumber + ",";
                content += lineNumber++ + ",";
                byte deleteFlag = System.Convert.ToByte(data.FlagForDeleting);
                if (deleteFlag != 0)
                {
                    // As in PrintFormatFileWriter, the increment turns true into 2, not 1.
                    deleteFlag++;
                }
                content += deleteFlag;
            }
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            writer.WriteLine(content);
            writer.Flush();
        }
    }
}
