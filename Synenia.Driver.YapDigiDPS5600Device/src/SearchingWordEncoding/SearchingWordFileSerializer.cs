/*
 * Writes one searching-word record to the stream as a single comma-separated line. The fields are
 * today's date, an empty field, a constant 0, the word number, the deletion flag, the font size
 * code and the quoted word text. The text is quote-escaped and capped at 24 characters, then
 * written in the device's code page and flushed.
 */
using System;
using System.IO;
using Dps5600Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SearchingWordEncoding
{
    internal sealed class SearchingWordFileSerializer :
        Dps5600EncodeJobBase
    {
        public SearchingWordFileSerializer(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiSearchingWordFile currentItem =
                (YapDigiSearchingWordFile)file;

            string WriteBuffer = String.Empty;
            //(uint) sessionIDNumber
            WriteBuffer += (DateTime.Now.ToString("yyyyMMdd") + ",");
            //stalls
            WriteBuffer += ",";
            //(uint) DataIdentification
            WriteBuffer += ("0" + ",");
            //(uint) wordnumber
            WriteBuffer += (currentItem.WordNumber + ",");
            //(uint) StataUsuwania
            WriteBuffer += (Convert.ToByte(currentItem.FlagForDeleting) + ",");
            //(uint)fontsize
            WriteBuffer += ((int)ToDps5600FontSizeType(currentItem.WordName.
                FontSize) + ",");
            //wordname
            //max length is 24, if longer, than cut to limit
            int maximumCharacters = 24; //it is limit for firmware //
            string wordName = currentItem.WordName.Text;
            // Embedded quotes are doubled so the text can sit inside a quoted field. The
            // 24-character cap is applied to this escaped text, so each original quote takes up
            // two of the 24 positions.
            wordName = wordName.Replace("\"", "\"\"");
            int realCharactrsNumber = wordName.Length;
            if (realCharactrsNumber > maximumCharacters)
                realCharactrsNumber = maximumCharacters;
            // Split('"') returns one more piece than there are quotes, so an even piece count
            // means the cut fell between the two halves of a doubled quote. Dropping one character
            // keeps that pair out. Example: 23 letters followed by a quote escape to 25
            // characters; the 24-character prefix holds one quote, Split gives 2 pieces, and only
            // the 23 letters are written.
            if (wordName.Substring(0, realCharactrsNumber).Split('"').Length % 2 == 0)
                realCharactrsNumber--;
            WriteBuffer += "\"";
            for (int i = 0; i < realCharactrsNumber;
                i++, maximumCharacters--)
                WriteBuffer += wordName[i];
            WriteBuffer += "\",";

            // The writer uses the code page number from Device.EncodingCharacters. It is flushed
            // but not disposed, so the caller's stream stays open after the line is written.
            StreamWriter stw = new StreamWriter(stream,
                    System.Text.Encoding.GetEncoding((int)Device.
                    EncodingCharacters));
            stw.WriteLine(WriteBuffer);
            stw.Flush();
        }
    }
}
