/*
 * Writes a YapDigiTraceabilityTypeFile as one comma-separated line in the device encoding. The
 * header is the date, an empty field, "0", the type number and the deletion flag. The type name
 * follows as a font-size code and a quoted text with doubled quotes, capped at 60 escaped
 * characters. TraceabilityTypeDecodeJob reads the same layout.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace TraceabilityTypeEncoding
{
    internal sealed class TraceabilityTypeEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public TraceabilityTypeEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override void ProcessJob(YapDigiAbstractFile objectToEncode, System.IO.Stream result)
        {
            // Any other file type makes the as-cast yield null.
            YapDigiTraceabilityTypeFile file = objectToEncode as YapDigiTraceabilityTypeFile;

            string temp = string.Empty;

            temp += System.DateTime.Now.ToString("yyyyMMdd") + ",";
            temp += "" + ",";
            temp += "0" + ",";
            temp += file.TypeNumber + ",";
            temp += (System.Convert.ToByte(file.FlagForDeleting)) + ",";
            // TypeName must be set; its font size goes through GetFontSize and is written as an
            // integer.
            temp += ((int)this.GetFontSize(file.TypeName.FontSize)) + ",";
            int totalCharactersToSend = 60;
            string itemText = file.TypeName.Text;
            // Doubling the quotes lets the text sit inside a quoted CSV field; only the local copy
            // changes.
            itemText = itemText.Replace("\"", "\"\"");
            int itemLength = itemText.Length;
            if (itemLength > totalCharactersToSend)
            {
                itemLength = totalCharactersToSend;
                // If the 60-character cut leaves an odd number of quotes, a doubled pair was
                // split, and one more character is dropped.
                if (itemText.Substring(0, itemLength).Split('"').Length % 2 == 0) itemLength--;
            }
            temp += "\"";
            for (int i = 0; i < itemLength; ++i, --totalCharactersToSend)
            {
                temp += itemText[i];
            }
            temp += "\"" + ",";

            #region Wypchnij do strumienia

            // Flushing without disposing keeps the caller's stream open.
            var stream = new StreamWriter(result, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            stream.WriteLine(temp);
            stream.Flush();
            #endregion
        }

    }
}
