/*
 * Writes one special-message record as a single comma-separated line. The line holds today's date,
 * an empty field, a constant 0, the message number and the deletion flag, then exactly 40
 * font-size/text slots and two empty trailing fields. A used slot holds a font size code and a
 * quoted text with quotes doubled and capped at 110 characters. Unused slots become two empty
 * fields, and entries after the 40th are dropped. The reader stops after the same 40 pairs.
 */
using System;
using System.IO;
using System.Linq;
using Dps5600Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SpecialMessageEncoding
{
    internal sealed class SpecialMessageFileSerializer :
        Dps5600EncodeJobBase
    {
        public SpecialMessageFileSerializer(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file,
            Stream stream)
        {
            YapDigiSpecialMessageFile currentItem =
                (YapDigiSpecialMessageFile)file;

            string WriteBuffer = String.Empty;
            //(uint) sessionIDNumber
            WriteBuffer += (DateTime.Now.ToString("yyyyMMdd") + ",");
            //stalls
            WriteBuffer += ",";
            //(uint) DataIdentification
            WriteBuffer += ("0" + ",");
            //(uint) numer komunikatu
            WriteBuffer += (currentItem.SpecialMessageNumber + ",");
            //(uint) stan usuwania
            WriteBuffer += (Convert.ToByte(currentItem.
                FlagForDeleting) + ",");
            int maximumCharacters;

            //specmessage
            int specialMessageNamesCount = currentItem.
                SpecialMessageNames.Count();
            const int limitForSpecialMessageNames = 40; //it is limit for firmware //
            // Every slot is written so the field count does not depend on the number of entries.
            // With 4 entries, slots 0 to 3 carry data and the other 36 write ",,", which
            // SpecialMessageFileReader skips because their text is empty.
            for (int q = 0; q < limitForSpecialMessageNames;
                q++)
            {
                if (q < specialMessageNamesCount)
                {
                    maximumCharacters = 110; //it is limit for firmware //
                    YapDigiDeviceString specialMessageName =
                        currentItem.SpecialMessageNames[q];
                    // Escaping comes before the 110 cap, so each original quote uses two of the
                    // 110 positions.
                    string escapedText = specialMessageName.Text.
                        Replace("\"", "\"\"");
                    int realCharactersNumberSM = escapedText.Length;
                    if (realCharactersNumberSM > maximumCharacters)
                        realCharactersNumberSM = maximumCharacters;
                    // Split('"') returns one more piece than there are quotes, so an even count
                    // shows the cut split a doubled quote. One character is removed to keep the
                    // half pair out. Example: 109 letters then a quote give 111 escaped
                    // characters; the 110-character prefix has one quote and 2 pieces, so 109
                    // characters are written.
                    if (escapedText.Substring(0, realCharactersNumberSM).Split('"').Length % 2 == 0)
                        realCharactersNumberSM--;

                    //fontsize
                    WriteBuffer += ((int)ToDps5600FontSizeType(
                        specialMessageName.FontSize) + ",");
                    //text
                    WriteBuffer += "\"";
                    for (int k = 0; k < realCharactersNumberSM;
                        k++, maximumCharacters--)
                        WriteBuffer += escapedText[k];
                    WriteBuffer += "\",";
                }
                else
                    WriteBuffer += ",,";
            }

            //swiatlo
            WriteBuffer += ",";
            //miganie
            WriteBuffer += ",";

            // The line is encoded with the code page from Device.EncodingCharacters. The writer is
            // flushed but not disposed, so the stream stays open.
            StreamWriter stw = new StreamWriter(stream,
                    System.Text.Encoding.GetEncoding((int)Device.
                    EncodingCharacters));
            stw.WriteLine(WriteBuffer);
            stw.Flush();
        }
    }
}
