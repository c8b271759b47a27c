using System;
using System.IO;
using SmftpEncoding;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace KindFileWriting
{
    /// <summary>
    /// Środowisko pracy ftp smf
    /// </summary>
    internal sealed class KindFileWriter : SmftpEncodeJobBase
    {
        /// <summary>
        /// Writes a kind record as number, deletion flag and quoted name, with the name cut to 16
        /// characters.
        /// </summary>
        public KindFileWriter(YapDigiAbstractDevice device) : base(device)
        {   /// Do nothing
        }

        /// <summary>
        /// Wykonaj właściwa operację
        /// </summary>
        /// <param name="input">Wejśćie danch</param>
        /// <param name="output">Wyjśćie danych</param>
        public override void ProcessJob(YapDigiAbstractFile input, Stream output)
        {
            YapDigiTraceabilityKindFile inputObject = input as YapDigiTraceabilityKindFile;

            //Generujemy odpowiedz serwera
            string strResponse = String.Empty;

            strResponse += inputObject.KindNumber + ",";
            strResponse += Convert.ToByte(inputObject.FlagForDeleting) + ",";

            const int maxLenght = 16;
            int localMaxLenght = maxLenght;

            {
                // Quotes are doubled before the cut. Under this limit a name of 16 quote marks
                // becomes 32 characters, and only 16 of those are kept.
                string cleanText = inputObject.KindName.Text;

                // Doubling quotes keeps an embedded quote from ending the quoted field early.
                cleanText = cleanText.Replace("\"", "\"\"");

                int lenght = cleanText.Length;

                //Ustaw za krótką długość
                if (lenght > localMaxLenght)
                    lenght = localMaxLenght;

                //Nie rozdzielaj podwojonego cudzysłowu
                if (cleanText.Substring(0, lenght).Split('"').Length % 2 == 0) lenght--;

                //Zacytuj wartość tekstu
                strResponse += '\"';

                //Przepisz i przycięj tekst
                for (int i = 0; i < lenght; i++, localMaxLenght--)
                    strResponse += cleanText[i];

                //Zacytuj wartość tekstu
                strResponse += '\"';
            }

            // The line is written in the device's code page. The writer is flushed but not
            // disposed.
            StreamWriter streamWriter = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            streamWriter.WriteLine(strResponse);
            streamWriter.Flush();
        }
    }
}
