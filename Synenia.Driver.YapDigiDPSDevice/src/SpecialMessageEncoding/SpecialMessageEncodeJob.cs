/*
 * Builds one comma-separated special-message line from a YapDigiSpecialMessageFile and writes it
 * to the stream in the character encoding the device names. The header is today's date as
 * yyyyMMdd, an empty field, "0", the message number and the deletion flag as 0 or 1. Eighteen
 * slots follow. Each slot is a font-size code and a quoted text of at most 100 escaped characters,
 * and unused slots become two empty fields. Two empty fields end the line, in the order
 * SpecialMessageDecodeJob reads it back.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace SpecialMessageEncoding
{
    internal sealed class SpecialMessageEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public SpecialMessageEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override void ProcessJob(YapDigiAbstractFile objectToEncode, System.IO.Stream result)
        {
            // The caller must pass a YapDigiSpecialMessageFile; for any other type the as-cast
            // yields null.
            YapDigiSpecialMessageFile file = objectToEncode as YapDigiSpecialMessageFile;

            string temp = string.Empty;

            temp += System.DateTime.Now.ToString("yyyyMMdd") + ",";
            temp += "" + ",";   // Miejsce na numera firmy
            temp += "0" + ",";
            temp += file.SpecialMessageNumber + ",";
            // Convert.ToByte turns the bool flag into 1 or 0.
            temp += (System.Convert.ToByte(file.FlagForDeleting)) + ",";

            int totalCharactersToSend;
            // Only the first 18 entries are ever written; any beyond that are dropped.
            int numberOfSpecialMessageObjects = file.SpecialMessageNames.Count();
            Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString item;

            for (int number = 0; number < 18; ++number)
            {
                if (number < numberOfSpecialMessageObjects)
                {
                    totalCharactersToSend = 100;

                    item = file.SpecialMessageNames[number];
                    // Doubles quotes so the text can sit inside a quoted CSV field. The caller's
                    // item.Text is left as it is.
                    string itemText = item.Text.Replace("\"", "\"\"");
                    int itemLength = itemText.Length;
                    // The cap is measured on the escaped text, so each doubled quote counts as two
                    // characters. If the cut leaves an odd number of quote characters, it has
                    // split a doubled pair, and one more character is dropped. Example: a
                    // 100-character prefix with three quotes splits into four pieces, an even
                    // count, so 99 characters are kept.
                    if (itemLength > totalCharactersToSend)
                    {
                        itemLength = totalCharactersToSend;
                        if (itemText.Substring(0, itemLength).Split('"').Length % 2 == 0) itemLength--;
                    }

                    // The stored font size goes through GetFontSize and is written as its integer
                    // value.
                    temp += ((int)this.GetFontSize(item.FontSize)) + ",";
                    temp += '\"';
                    for (int i = 0; i < itemLength; ++i, --totalCharactersToSend)
                    {
                        temp += itemText[i];
                    }
                    temp += "\"" + ",";
                }
                else
                {
                    // Unused slots still take two fields, so the line always carries 36 slot
                    // fields.
                    temp += "" + "," + "" + ",";
                }
            }

            // Both trailing fields are empty, so the line ends with a comma.
            temp += "" + ",";
            temp += "" + ",";

            #region Wypchnij do strumienia

            // The writer is flushed but never disposed, which leaves the caller's stream open.
            var stream = new StreamWriter(result, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            stream.WriteLine(temp);
            stream.Flush();
            #endregion
        }


    }
}
