/*
 * Writes one shop-name record as a single comma-separated line. The line holds today's date, an
 * empty field, a constant 0, the shop number and the deletion flag, then exactly 18 font-size/text
 * slots. A filled slot has a font size code and a quoted text whose quotes are doubled and whose
 * length is capped at 110. Empty slots become two empty fields, and names after the 18th are not
 * written. The line is encoded with the code page from Device.EncodingCharacters and flushed to
 * the stream.
 */
using System;
using System.Linq;
using System.IO;
using Dps5600Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace ShopNameEncoding
{
    internal sealed class ShopNameFileSerializer :
        Dps5600EncodeJobBase
    {
        public ShopNameFileSerializer(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file,
            Stream stream)
        {
            YapDigiShopNameFile currentItem =
                (YapDigiShopNameFile)file;

            string WriteBuffer = String.Empty;
            //(uint) sessionIDNumber
            WriteBuffer += (DateTime.Now.ToString("yyyyMMdd") + ",");
            //stalls
            WriteBuffer += ",";
            //(uint) DataIdentification
            WriteBuffer += ("0" + ",");
            //(uint) number of shop
            WriteBuffer += (currentItem.ShopNumber + ",");
            //(uint) stan usuwania
            WriteBuffer += (Convert.ToByte(currentItem.
                FlagForDeleting) + ",");
            int maximumCharacters;

            //names
            int shopNamesCount = currentItem.Names.
                Count();
            const int limitForShopNames = 18; //it is limit for firmware //
            // All 18 slots are emitted regardless of how many names exist. With one name, slot 0
            // holds it and the remaining 17 write ",,", which ShopNameFileReader skips.
            for (int q = 0; q < limitForShopNames; q++)
            {
                if (q < shopNamesCount)
                {
                    maximumCharacters = 110; //it is limit for firmware //
                    YapDigiDeviceString name =
                        currentItem.Names[q];
                    // Quotes are doubled first, so the 110 cap counts the escaped length and each
                    // original quote uses two positions.
                    string escapedText = name.Text.Replace("\"", "\"\"");
                    int realCharactersNumberSS = escapedText.Length;
                    if (realCharactersNumberSS > maximumCharacters)
                        realCharactersNumberSS = maximumCharacters;
                    // An even number of pieces from Split means an odd number of quotes in the
                    // prefix, which happens only when the cut splits a doubled quote. The trailing
                    // half is dropped. Example: 109 letters then a quote give 111 escaped
                    // characters; the 110-character prefix has one quote, so 109 characters are
                    // written.
                    if (escapedText.Substring(0, realCharactersNumberSS).Split('"').Length % 2 == 0)
                        realCharactersNumberSS--;

                    //(uint) fontsize
                    WriteBuffer += ((int)ToDps5600FontSizeType(
                        name.FontSize) + ",");
                    //text
                    WriteBuffer += "\"";
                    for (int j = 0; j < realCharactersNumberSS;
                        j++, maximumCharacters--)
                        WriteBuffer += escapedText[j];
                    WriteBuffer += "\",";
                }
                else
                    WriteBuffer += ",,";
            }

            // The writer is only flushed, so the underlying stream is not closed here.
            StreamWriter stw = new StreamWriter(stream,
                    System.Text.Encoding.GetEncoding((int)Device.
                    EncodingCharacters));
            stw.WriteLine(WriteBuffer);
            stw.Flush();
        }
    }
}
