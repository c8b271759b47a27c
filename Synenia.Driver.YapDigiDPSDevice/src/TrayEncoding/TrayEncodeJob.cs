/*
 * Writes a YapDigiTrayFile as one comma-separated line in the device encoding. After the date,
 * empty, "0", tray-number and deletion-flag header come the quoted tray name of at most 10 escaped
 * characters, the tray and wrap tares, and the tray number again. Then come the tray type, width,
 * depth and height, and the film length, film tension and wrapping speed. The line ends with a
 * comma.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;

using Synenia.Driver.YapDigiFiles;

namespace TrayEncoding
{
    internal sealed class TrayEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TrayEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile objectToEncode, System.IO.Stream result)
        {
            // Only a YapDigiTrayFile works here; other types make the as-cast yield null.
            YapDigiTrayFile file = objectToEncode as YapDigiTrayFile;

            string temp = string.Empty;

            temp += System.DateTime.Now.ToString("yyyyMMdd") + ",";
            temp += "" + ",";   // Miejsce na numera firmy
            temp += "0" + ",";
            temp += file.TrayNumber + ",";
            temp += (System.Convert.ToByte(file.FlagForDeleting)) + ",";

            int totalCharactersToSend = 10;
            string itemText = file.TrayName;
            // Quotes are doubled so the name can sit inside a quoted field, and the cap counts the
            // doubled form. A"B becomes A""B, four characters.
            itemText = itemText.Replace("\"", "\"\"");
            int itemLength = itemText.Length;
            if (itemLength > totalCharactersToSend)
            {
                itemLength = totalCharactersToSend;
                // Example: the escaped name ABCDEFGHI""X has 12 characters. Its 10-character
                // prefix ABCDEFGHI" holds one quote and splits into 2 pieces, an even count, so 9
                // characters are kept.
                if (itemText.Substring(0, itemLength).Split('"').Length % 2 == 0) itemLength--;
            }
            temp += "\"";
            for (int i = 0; i < itemLength; ++i, --totalCharactersToSend)
            {
                temp += itemText[i];
            }
            temp += "\"" + ",";

            // Both tares are written with ToString in the current culture.
            temp += file.TrayTare.ToString() + ",";
            temp += file.WrapTare.ToString() + ",";
            // Rozmiar wg. dodatku z Marca (Tara fólii itd.)
            temp += file.TrayNumber + ",";
            // TrayType, FilmLength, FilmTension and WrappingSpeed are written as their int casts.
            temp += (int)file.TrayType + ",";
            temp += file.TrayWidth + ",";
            temp += file.TrayDepth + ",";
            temp += file.TrayHeight + ",";
            temp += (int)file.FilmLength + ",";
            temp += (int)file.FilmTension + ",";
            temp += (int)file.WrappingSpeed + ",";

            #region Wypchnij do strumienia

            // The writer is flushed but not disposed, so the caller's stream stays open.
            var stream = new StreamWriter(result, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            stream.WriteLine(temp);
            stream.Flush();
            #endregion
        }

    }
}
