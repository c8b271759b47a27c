using System;
using System.IO;
using SmftpEncoding;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace TextFileWriting
{
    /// <summary>
    /// Zapisz opisy
    /// </summary>
    internal sealed class TextFileWriter : SmftpEncodeJobBase
    {
        /// <summary>
        /// Writes a multi-line label text. Each entry in TextNames becomes its own line, and the
        /// lines are numbered from 1.
        /// </summary>
        public TextFileWriter(YapDigiAbstractDevice device) : base(device)
        {   /// Do nothing
        }

        /// <summary>
        /// Wykonaj właściwa operację
        /// </summary>
        /// <param name="input">Wejśćie danch</param>
        /// <param name="output">Wyjśćie danych</param>
        public override void ProcessJob(YapDigiAbstractFile input, Stream output)
        {
            YapDigiTextFile inputObject = input as YapDigiTextFile;

            //Generujemy odpowiedz serwera
            string strResponse = String.Empty;
            int lineNumber = 1;

            // A record marked for deletion is written as one short line with no font or text
            // fields.
            if (!inputObject.FlagForDeleting)
            {
                for (int i = 0; i < inputObject.TextNames.Count; i++)
                {
                    strResponse += inputObject.TextNumber + ",";
                    strResponse += lineNumber++ + ",";

                    // The deletion flag is written as 2 rather than 1. Because this branch only
                    // runs when the flag is false, it always writes 0 here.
                    byte deleteFlag = Convert.ToByte(inputObject.FlagForDeleting);
                    if (deleteFlag > 0)
                        deleteFlag++;
                    strResponse += deleteFlag + ",";

                    // Each line is cut to at most 100 characters after quotes are doubled; a
                    // doubled quote is never split at the cut.
                    const int maxLenght = 100;
                    int localMaxLenght = maxLenght;

                    YapDigiDeviceString deviceString = inputObject.TextNames[i];
                    // Quotes are doubled in a copy, so the caller's text object is left as it
                    // is.
                    string text = deviceString.Text.Replace("\"", "\"\"");

                    int lenght = text.Length;

                    //Ustaw za krótką długość
                    if (lenght > localMaxLenght)
                        lenght = localMaxLenght;
                    if (text.Substring(0, lenght).Split('"').Length % 2 == 0) lenght--;

                    // The font size is mapped to the device's own numbering before it is written.
                    strResponse += (int)ToSmftpFontSize(deviceString.FontSize) + ",";

                    //Zacytuj wartość tekstu
                    strResponse += '\"';

                    //Przepisz i przycięj tekst
                    for (int j = 0; j < lenght; j++, localMaxLenght--)
                        strResponse += text[j];

                    //Zacytuj wartość tekstu i wpisz separator
                    strResponse += "\",";

                    //Nowa linia dla kolejnego tekstu
                    if (i + 1 < inputObject.TextNames.Count)
                        strResponse += "\r\n";
                }
            }
            else
            {
                // A deletion line carries only the text number, line number 1 and flag 2, with no
                // trailing comma.
                strResponse += inputObject.TextNumber + ",";
                strResponse += lineNumber++ + ",";

                byte deleteFlag = Convert.ToByte(inputObject.FlagForDeleting);
                if (deleteFlag > 0)
                    deleteFlag++;
                strResponse += deleteFlag;
            }

            StreamWriter streamWriter = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            streamWriter.WriteLine(strResponse);
            streamWriter.Flush();
        }
    }
}
