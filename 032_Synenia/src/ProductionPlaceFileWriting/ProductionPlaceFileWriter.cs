using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using SmftpEncoding;

namespace ProductionPlaceFileWriting
{
    /// <summary>
    /// Encodes a production place as one CSV line per place name, each line carrying the place
    /// number and a list position that starts at 1.
    /// </summary>
    internal sealed class ProductionPlaceFileWriter : SmftpEncodeJobBase
    {
        public ProductionPlaceFileWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiProductionPlaceFile data = file as YapDigiProductionPlaceFile;
            string temp = string.Empty;
            int ListParameter = 1;
            // A deleted place writes a single line with no names: number, position 1 and the
            // delete flag.
            if (data.FlagForDeleting == false)
            {
                for (int i = 0; i < data.PlaceNames.Count; i++)
                {
                    temp += data.PlaceNumber + ",";
                    temp += ListParameter++ + ",";
                    // Inside this branch FlagForDeleting is false, so this column is always 0
                    // here.
                    byte dskip = System.Convert.ToByte(data.FlagForDeleting);
                    if (dskip != 0)
                    {
                        dskip++;
                    }
                    temp += dskip + ",";
                    int CharacterLimit = 100;
                    var textForApp = data.PlaceNames[i];
                    // Quotes are doubled before the cut, so the 100 character limit counts escaped
                    // characters. A cut never splits a doubled quote pair.
                    string text = textForApp.Text.Replace("\"", "\"\"");
                    int Length = text.Length;
                    if (Length > CharacterLimit)
                    {
                        Length = CharacterLimit;
                        if (text.Substring(0, Length).Split('"').Length % 2 == 0) Length--;
                    }

                    temp += (int)ToSmftpFontSize(textForApp.FontSize) + ",";

                    temp += "\"";
                    for (int k = 0; k < Length; k++, CharacterLimit--)
                    {
                        temp = temp + text[k];
                    }
                    temp += "\"" + ",";
                    // Lines are joined with CRLF, and WriteLine ends the last one, so no empty
                    // trailing line is written.
                    if (i + 1 < data.PlaceNames.Count)
                    {
                        temp += "\r\n";
                    }
                }
            }
            else
            {
                temp += data.PlaceNumber + ",";
                temp += ListParameter++ + ",";
                byte dskip = System.Convert.ToByte(data.FlagForDeleting);
                if (dskip != 0)
                {
                    dskip++;
                }
                temp += dskip;
            }
            StreamWriter tw = new StreamWriter(stream, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            tw.WriteLine(temp);
            tw.Flush();
        }
    }
}
