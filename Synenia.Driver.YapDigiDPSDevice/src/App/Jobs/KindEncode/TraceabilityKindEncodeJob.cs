/*
 * Writes a YapDigiTraceabilityKindFile as a single comma-separated line whose last column is the
 * kind name, quoted, with quotes doubled and at most 100 characters kept. Column A is today's date
 * in yyyyMMdd form, so the same file written on different days gives different lines.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace App.Jobs.KindEncode
{
    internal sealed class TraceabilityKindEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TraceabilityKindEncodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            var categoryFile = file as YapDigiTraceabilityKindFile;

            var csv = string.Empty;

            csv += DateTime.Now.ToString("yyyyMMdd") + ","; //A
            csv += ","; //B
            csv += "0,"; //C
            csv += categoryFile.KindNumber + ","; //D
            csv += Convert.ToByte(file.FlagForDeleting) + ","; //E
            // The inherited GetFontSize maps the name's font size to the device code, which is
            // written as an integer.
            csv += (int) GetFontSize(categoryFile.KindName.FontSize) + ","; //F
            var max       = 100;
            var stringSrc = categoryFile.KindName.Text;
            stringSrc = stringSrc.Replace("\"", "\"\"");
            var podanyText = stringSrc.Length;

            if (podanyText > max) podanyText = max;
            // Dropping one character is enough: after doubling, quotes come in adjacent pairs, so
            // an odd count means the cut ended on the first quote of a pair.
            if (stringSrc.Substring(0, podanyText).Split('"').Length % 2 == 0) podanyText--;
            csv += "\"";
            for (var i = 0; i < podanyText; i++, max--) csv += stringSrc[i]; //G

            csv += "\",";

            var sw = new StreamWriter(stream, Encoding.GetEncoding((int) Device.EncodingCharacters));
            sw.WriteLine(csv);
            sw.Flush();
        }
    }
}
