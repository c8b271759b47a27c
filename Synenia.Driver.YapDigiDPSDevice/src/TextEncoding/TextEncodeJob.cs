/*
 * Writes a YapDigiTextFile as one comma-separated line in the device's character encoding, in the
 * order TextDecodeJob reads it. The header is the date as yyyyMMdd, an empty field, "0", the text
 * number and the deletion flag as 0 or 1. Eighteen font-size/quoted-text slots follow, each capped
 * at 100 escaped characters, with empty pairs for unused slots. Then come "0" fields, one per
 * written entry.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace TextEncoding
{
    internal sealed class TextEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public TextEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override void ProcessJob(YapDigiAbstractFile objectToEncode, System.IO.Stream result)
        {
            // Only a YapDigiTextFile works here; any other type makes the as-cast yield null.
            YapDigiTextFile file = objectToEncode as YapDigiTextFile;

            string temp = string.Empty;

            temp += System.DateTime.Now.ToString("yyyyMMdd") + ",";
            temp += "" + ",";   // Miejsce na numera firmy
            temp += "0" + ",";
            temp += file.TextNumber + ",";
            temp += (System.Convert.ToByte(file.FlagForDeleting)) + ",";

            int totalCharactersToSend;
            // Entries past the eighteenth are never written.
            int numberOfTextObjects = file.TextNames.Count;
            Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString item;

            for (int number = 0; number < 18; ++number)
            {
                if (number < numberOfTextObjects)
                {
                    totalCharactersToSend = 100;

                    item = file.TextNames[number];
                    // Quotes are doubled in a local copy; the caller's item.Text is left as it is.
                    string itemText = item.Text.Replace("\"", "\"\"");
                    int itemLength = itemText.Length;
                    if (itemLength > totalCharactersToSend)
                    {
                        itemLength = totalCharactersToSend;
                        // If the 100-character cut splits a doubled quote pair, the piece count
                        // from Split is even, and one more character is dropped so no lone quote
                        // ends the field.
                        if (itemText.Substring(0, itemLength).Split('"').Length % 2 == 0) itemLength--;
                    }

                    // The font size is converted through GetFontSize and written as an integer.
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
                    // An unused slot is written as two empty fields.
                    temp += "" + "," + "" + ",";
                }
            }

            // Writes one "0" field per written entry, up to 18. For example, 3 entries give
            // "0,0,0," and 25 entries give 18 of them. The decoder steps over 18 terms here
            // whatever the count.
            for(int number=0;number<file.TextNames.Count && number < 18; ++number)
            {
                temp += "0" + ",";
            }

            #region Wypchnij do strumienia

            // Flushing without disposing leaves the caller's stream open.
            var stream = new StreamWriter(result, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            stream.WriteLine(temp);
            stream.Flush();
            #endregion
        }


    }
}
