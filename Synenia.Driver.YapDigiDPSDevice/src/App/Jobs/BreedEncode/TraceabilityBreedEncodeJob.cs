/*
 * Writes a YapDigiTraceabilityBreedFile as one comma-separated line that ends with the breed name
 * quoted in column G, its embedded quotes doubled and its length capped at 100 characters. The
 * line goes to the caller's stream in the device's code page and is flushed, leaving the stream
 * open.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace App.Jobs.BreedEncode
{
    internal sealed class TraceabilityBreedEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TraceabilityBreedEncodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            var breedFile = file as YapDigiTraceabilityBreedFile;

            var csv = string.Empty;

            csv += DateTime.Now.ToString("yyyyMMdd") + ","; //A
            csv += ","; //B
            csv += "0,"; //C
            csv += breedFile.BreedNumber + ","; //D
            // Convert.ToByte turns the deletion flag into 1 or 0.
            csv += Convert.ToByte(file.FlagForDeleting) + ","; //E
            csv += (int) GetFontSize(breedFile.BreedName.FontSize) + ","; //F
            var max       = 100;
            var stringSrc = breedFile.BreedName.Text;
            stringSrc = stringSrc.Replace("\"", "\"\"");
            var podanyText = stringSrc.Length;

            // For example, a 100-character cut that ends on the first quote of a doubled pair
            // keeps 99 characters.
            if (podanyText > max) podanyText = max;
            // An odd count of quotes in the kept part means the cut split a doubled pair.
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
