/*
 * Writes a YapDigiEECFile as one comma-separated line in the device's code page, using the column
 * positions EecDecodeJob reads. The line holds the date, an empty time column, store 0, the id,
 * the delete flag, the font size and the country text in quotes.
 */
using System;
using System.IO;
using System.Text;

using XDC = Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace EecEncoding
{
    internal sealed class EecEncodeJob : YapDigiDPSAbstractEncodeJob 
    {
        #region Constructor
        public EecEncodeJob(XDC.YapDigiAbstractDevice i) : base(i) { }
        #endregion

        #region Job Abstract Members
        public override void ProcessJob(YapDigiAbstractFile i, Stream o)
        {
            var w = i as YapDigiEECFile;
            string sl = string.Empty;

            sl += DateTime.Now.ToString("yyyyMMdd") + ","; //DATE
            sl += ","; //TIME
            sl += "0,"; //STORE ID
            sl += w.EECNumber + ","; //ECC ID
            sl += Convert.ToByte(w.FlagForDeleting) + ","; //DELETE FLAG
            sl += (int)GetFontSize(w.CountryName.FontSize) + ","; //FONT SIZE

            int tm = 10; //country code max length
            string m = w.CountryName.Text;
            // Quotes are doubled first, so the 10-character limit applies to the escaped text.
            m = m.Replace("\"", "\"\"");

            // Example: abcdefghi followed by a quote is 11 characters after doubling. The cut at
            // 10 keeps a single quote, so the check below trims it and abcdefghi is written.
            int dbm = m.Length;
            if (dbm > tm) { dbm = tm; }
            // Do not split a doubled quote pair at the cut.
            if (m.Substring(0, dbm).Split('"').Length % 2 == 0) { dbm--; }

            sl += "\"";
            for (int j = 0; j < dbm; j++, tm--)
            {
                sl += m[j];
            }
            sl += "\"" + ",";
            
            // The writer is flushed but not disposed, so o stays open for the caller.
            StreamWriter sw = new StreamWriter(o, Encoding.GetEncoding((int)((YapAbstractDevice)base.Device).EncodingCharacters));
            sw.WriteLine(sl);
            sw.Flush();
        }
        #endregion
    }
}
