/*
 * Writes one slaughterhouse record as a single comma-separated line. The fields are today's date,
 * an empty field, a constant 0, the slaughterhouse number, the deletion flag, the linked country
 * index, the name's font size code and the quoted name. The name has its quotes doubled and is
 * capped at 80 characters. The line is encoded with the device's code page and flushed.
 */
using System;
using System.IO;
using Dps5600Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SlaughterhouseEncoding
{
    internal sealed class SlaughterhouseFileSerializer :
        Dps5600EncodeJobBase
    {
        public SlaughterhouseFileSerializer(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file,
            Stream stream)
        {
            YapDigiSlaughterhouseFile currentItem =
                (YapDigiSlaughterhouseFile)file;

            string WriteBuffer = String.Empty;
            //(uint) sessionIDNumber
            WriteBuffer += (DateTime.Now.ToString("yyyyMMdd") + ",");
            //stalls
            WriteBuffer += ",";
            //(uint) DataIdentification
            WriteBuffer += ("0" + ",");
            //(uint)Slaughterhouse_Number
            WriteBuffer += (currentItem.
                SlaughterhouseNumber + ",");
            //(uint)Stan_usuwania
            WriteBuffer += (Convert.ToByte(currentItem.
                FlagForDeleting) + ",");
            //(uint)Link_z_ubojnia (indeks kraju)
            WriteBuffer += (currentItem.
                LinkedSlaughterhouseCountry + ",");
            //(uint)nazwa_fontsize
            WriteBuffer += ((int)ToDps5600FontSizeType(currentItem.
                SlaughterhouseName.FontSize) + ",");
            //(string)nazwa_txt
            //max length is 80, if longer, than cut to limit
            int maximumCharacters = 80; //it is limit for firmware //
            string slaughterhouseName = currentItem.
                SlaughterhouseName.Text;
            // Doubling quotes before the cap means the 80-character limit counts escaped
            // characters, two for each original quote.
            slaughterhouseName = slaughterhouseName.Replace("\"",
                "\"\"");
            int realCharactrsNumber = slaughterhouseName.
                Length;
            if (realCharactrsNumber > maximumCharacters)
                realCharactrsNumber = maximumCharacters;
            // An even piece count from Split means the prefix holds an odd number of quotes, so
            // the cut divided a doubled quote. One character is dropped to keep the pair out.
            // Example: 79 letters then a quote escape to 81 characters; the 80-character prefix
            // has one quote, giving 2 pieces, so 79 characters are written.
            if (slaughterhouseName.Substring(0, realCharactrsNumber).Split('"').Length % 2 == 0)
                realCharactrsNumber--;
            WriteBuffer += "\"";
            for (int i = 0; i < realCharactrsNumber;
                i++, maximumCharacters--)
                WriteBuffer += slaughterhouseName[i];
            WriteBuffer += "\",";

            // The writer uses the code page number from Device.EncodingCharacters. It is flushed
            // but not disposed, so the stream remains open for the caller.
            StreamWriter stw = new StreamWriter(stream,
                    System.Text.Encoding.GetEncoding((int)Device.
                    EncodingCharacters));
            stw.WriteLine(WriteBuffer);
            stw.Flush();
        }
    }
}
