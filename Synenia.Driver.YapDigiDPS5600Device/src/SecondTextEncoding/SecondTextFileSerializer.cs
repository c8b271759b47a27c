/*
 * Writes one second-text record as a single comma-separated line. The line holds today's date, an
 * empty field, a constant 0, the text number and the deletion flag, followed by exactly five
 * font-size/text slots. Each used slot carries a font size code and a quoted text with quotes
 * doubled and capped at 110 characters. Unused slots become two empty fields, and entries after
 * the fifth are dropped. The line is encoded with the device's code page and flushed.
 */
using System;
using System.Linq;
using System.IO;
using Dps5600Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SecondTextEncoding
{
    internal sealed class SecondTextFileSerializer :
        Dps5600EncodeJobBase
    {
        public SecondTextFileSerializer(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file,
            Stream stream)
        {
            YapDigiSecondTextFile currentItem =
                (YapDigiSecondTextFile)file;

            string WriteBuffer = String.Empty;
            //(uint) sessionIDNumber
            WriteBuffer += (DateTime.Now.ToString("yyyyMMdd") + ",");
            //stalls
            WriteBuffer += ",";
            //(uint) DataIdentification
            WriteBuffer += ("0" + ",");
            //(uint) number of text
            WriteBuffer += (currentItem.TextNumber + ",");
            //(uint) stan usuwania
            WriteBuffer += (Convert.ToByte(currentItem.
                FlagForDeleting) + ",");
            int maximumCharacters;

            //text
            int textNamesCount = currentItem.TextNames.
                Count();
            const int limitForTextNames = 5; //it is limit for firmware //
            // All five slots are always written, so SecondTextFileReader can step through five
            // pairs. With two entries, slots 0 and 1 hold data and slots 2 to 4 each write ",,".
            for (int q = 0; q < limitForTextNames;
                q++)
            {
                if (q < textNamesCount)
                {
                    maximumCharacters = 110; //it is limit for firmware //
                    YapDigiDeviceString textName = currentItem.
                        TextNames[q];
                    // Escaping happens before the 110-character cap, so each original quote counts
                    // twice toward it.
                    string escapedText = textName.Text.Replace("\"", "\"\"");
                    int realCharactersNumberST = escapedText.Length;
                    if (realCharactersNumberST > maximumCharacters)
                        realCharactersNumberST = maximumCharacters;
                    // Split('"') yields one piece more than the number of quotes, so an even count
                    // means the cut landed inside a doubled quote. One character is removed to
                    // keep the half pair out of the field. Example: 109 letters then a quote
                    // escape to 111 characters; the 110-character prefix has one quote, giving 2
                    // pieces, so 109 characters are written.
                    if (escapedText.Substring(0, realCharactersNumberST).Split('"').Length % 2 == 0)
                        realCharactersNumberST--;

                    //fontsize
                    WriteBuffer += ((int)ToDps5600FontSizeType(
                        textName.FontSize) + ",");
                    //texts
                    WriteBuffer += "\"";
                    for (int j = 0; j < realCharactersNumberST;
                        j++, maximumCharacters--)
                        WriteBuffer += escapedText[j];
                    WriteBuffer += "\",";
                }
                else
                    WriteBuffer += ",,";
            }

            // The writer is flushed rather than disposed, leaving the stream open for the caller
            // once the line is in it.
            StreamWriter stw = new StreamWriter(stream,
                    System.Text.Encoding.GetEncoding((int)Device.
                    EncodingCharacters));
            stw.WriteLine(WriteBuffer);
            stw.Flush();
        }
    }
}
