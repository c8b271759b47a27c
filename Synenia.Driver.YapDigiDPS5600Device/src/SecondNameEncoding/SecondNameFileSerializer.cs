/*
 * Writes one second-name record as a single comma-separated line. The line starts with today's
 * date, an empty field, a constant 0, the record number and the deletion flag. Exactly 40
 * font-size/text slots follow, then two empty trailing fields. A used slot holds a font size code
 * and a quoted, escaped text capped at 110 characters; an unused slot is two empty fields, so the
 * line always has the same field count. Names after the 40th are not written.
 */
using System;
using System.IO;
using System.Linq;
using Dps5600Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SecondNameEncoding
{
    internal sealed class SecondNameFileSerializer :
        Dps5600EncodeJobBase
    {
        public SecondNameFileSerializer(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiSecondNameFile currentItem =
                (YapDigiSecondNameFile)file;

            string WriteBuffer = String.Empty;
            //(uint) sessionIDNumber
            WriteBuffer += (DateTime.Now.ToString("yyyyMMdd") + ",");
            //stalls
            WriteBuffer += ",";
            //(uint) DataIdentification
            WriteBuffer += ("0" + ",");
            //(uint) numer nazwy
            WriteBuffer += (currentItem.Number + ",");
            //(uint) StataUsuwania
            WriteBuffer += (Convert.ToByte(currentItem.
                FlagForDeleting) + ",");
            int maximumCharacters;

            //names
            int namesCount = currentItem.Names.
                Count();
            const int limitForNames = 40;
            // All 40 slots are emitted. With 3 names, slots 0 to 2 carry data and the other 37
            // write ",,", which the reader skips because their text field is empty.
            for (int q = 0; q < limitForNames; q++)
            {
                if (q < namesCount)
                {
                    maximumCharacters = 110; //it is limit for firmware //
                    YapDigiDeviceString name = currentItem.Names[q];
                    // Quotes are doubled before the 110-character cap is applied, so the cap
                    // counts escaped characters and each original quote uses two of them.
                    string nameText = name.Text.Replace("\"", "\"\"");
                    int realCharactersNumberSS = nameText.Length;
                    if (realCharactersNumberSS > maximumCharacters)
                        realCharactersNumberSS = maximumCharacters;
                    // An even piece count means an odd number of quotes in the prefix, which only
                    // happens when the cut splits a doubled quote. Dropping the last character
                    // keeps the pair out. For example, 109 letters followed by a quote would be
                    // cut to 109 characters.
                    if (nameText.Substring(0, realCharactersNumberSS).Split('"').Length % 2 == 0)
                        realCharactersNumberSS--;

                    //(uint) fontsize
                    WriteBuffer += ((int)ToDps5600FontSizeType(
                        name.FontSize) + ",");
                    //text
                    WriteBuffer += "\"";
                    for (int j = 0; j < realCharactersNumberSS;
                        j++, maximumCharacters--)
                        WriteBuffer += nameText[j];
                    WriteBuffer += "\",";
                }
                else
                    WriteBuffer += ",,";
            }

            //(uint) italic
            WriteBuffer += ",";

            //(uint) roll
            WriteBuffer += ",";

            // The writer encodes with the device's code page and is flushed, not disposed, so the
            // stream stays usable by the caller.
            StreamWriter stw = new StreamWriter(stream,
                    System.Text.Encoding.GetEncoding((int)Device.
                    EncodingCharacters));
            stw.WriteLine(WriteBuffer);
            stw.Flush();
        }
    }
}
