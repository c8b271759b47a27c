/*
 * Writes a YapDigiAdvertisementFile as one comma-separated line: today's date, fixed B and C
 * values, the number, the deletion flag as 0 or 1, a font size code, and every name joined by
 * spaces in one quoted column G. The line is written in the device's code page and flushed.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace App.Jobs.AdvertisementEncode
{
    internal sealed class AdvertisementEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdvertisementEncodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            var categoryFile = file as YapDigiAdvertisementFile;

            var csv = string.Empty;

            csv += DateTime.Now.ToString("yyyyMMdd") + ","; //A
            csv += ","; //B
            csv += "0,"; //C
            csv += categoryFile.AdvertisementNumber + ","; //D
            csv += Convert.ToByte(file.FlagForDeleting) + ","; //E

            if (categoryFile.AdvertisementNames.Count > 0)
                csv += (int) GetFontSize(categoryFile.AdvertisementNames[0].FontSize) + ","; //F
            else
                csv += "0,"; //F


            // max is a budget shared by all names, and each separating space and each copied
            // character uses one; names "Hello" and "World" leave 93 - 5 - 1 - 5 = 82.
            var max = 93;
            int podanyText;
            // With no names the loop never opens the quote, so it is written here and the column
            // becomes an empty quoted string.
            if (categoryFile.AdvertisementNames.Count == 0)
                csv += "\"";
            for (var i = 0; i < categoryFile.AdvertisementNames.Count; i++)
            {
                if (i == 0)
                    csv += "\"";
                else
                {
                    csv += " ";
                    max--;
                }

                var stringSrc = categoryFile.AdvertisementNames[i].Text;
                stringSrc  = stringSrc.Replace("\"", "\"\"");
                podanyText = stringSrc.Length;

                if (podanyText > max) podanyText = max;
                // If the cut leaves an odd number of quotes, the last kept character is the first
                // half of a doubled pair and is dropped; the podanyText > 0 test skips the check
                // for empty text or a spent budget.
                if (podanyText > 0 && stringSrc.Substring(0, podanyText).Split('"').Length % 2 == 0) podanyText--;
                for (var j = 0; j < podanyText; j++, max--) csv += stringSrc[j]; //G
            }

            csv += "\",";
            csv += ",";

            var sw = new StreamWriter(stream, Encoding.GetEncoding((int) Device.EncodingCharacters));
            sw.WriteLine(csv);
            sw.Flush();
        }
    }
}
