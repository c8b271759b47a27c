/*
 * Writes a YapDigiAllergenFile as one comma-separated line: today's date, fixed B and C values,
 * the number, the deletion flag, a font size code, and the text quoted and capped at 30
 * characters. An empty column follows, then a style code and a weight column. The line is written
 * in the device's code page and flushed to the caller's stream without closing it.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace App.Jobs.AllergenEncode
{
    internal sealed class AllergenEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AllergenEncodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            var breedTranslationFile = file as YapDigiAllergenFile;

            var csv = string.Empty;

            csv += DateTime.Now.ToString("yyyyMMdd") + ","; //A
            csv += ","; //B
            csv += "0,"; //C
            csv += breedTranslationFile.AllergenNumber + ","; //D
            csv += Convert.ToByte(file.FlagForDeleting) + ","; //E
            csv += (int) GetFontSize(breedTranslationFile.CharacterSize) + ","; //F
            var max       = 30;
            var stringSrc = breedTranslationFile.OriginalText;
            // Doubling each quote keeps embedded quotes inside the quoted column. For example,
            // ab"c becomes ab""c; with a cap of 3 the kept ab" has one quote, so the count check
            // drops it and ab is written.
            stringSrc = stringSrc.Replace("\"", "\"\"");
            csv += "\"";
            var podanyText = stringSrc.Length;

            if (podanyText > max) podanyText = max;
            if (stringSrc.Substring(0, podanyText).Split('"').Length % 2 == 0) podanyText--;
            for (var i = 0; i < podanyText; i++, max--) csv += stringSrc[i]; //G

            csv += "\",";
            csv += ",";

            // Only one style code is written: Frame wins over Invert and Invert over Underline, so
            // Frame plus Underline gives 1.
            if ((breedTranslationFile.FontStyle & YapFontStyleTypes.Frame) == YapFontStyleTypes.Frame) //h
                csv += "1,";
            else if ((breedTranslationFile.FontStyle & YapFontStyleTypes.Invert) == YapFontStyleTypes.Invert)
                csv += "2,";
            else if ((breedTranslationFile.FontStyle & YapFontStyleTypes.Underline) == YapFontStyleTypes.Underline)
                csv += "3,"; // Or funkci podtrzeni
            else
                csv += "0,";

            // Bold and Italic both write 4 followed by an extra 0 column; otherwise a single 0
            // column is written.
            if ((breedTranslationFile.FontStyle & YapFontStyleTypes.Bold) == YapFontStyleTypes.Bold) //n
                csv += "4,0,";
            else if ((breedTranslationFile.FontStyle & YapFontStyleTypes.Italic) == YapFontStyleTypes.Italic) //n
                csv += "4,0,";
            else
                csv += "0,";

            var sw = new StreamWriter(stream, Encoding.GetEncoding((int) Device.EncodingCharacters));
            sw.WriteLine(csv);
            sw.Flush();
        }
    }
}
