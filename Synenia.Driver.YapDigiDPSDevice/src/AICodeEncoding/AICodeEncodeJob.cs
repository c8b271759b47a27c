/*
 * Writes a YapDigiAICodeFile back as one comma-separated line in the device's code page. The line
 * holds the date, an empty time column, store 0, the id, the delete flag, an empty font attribute
 * column and the font size. Then come the quoted name, the AI code block and eight field blocks of
 * six columns. Each value is followed by a comma, so the line ends with one.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;

using XDC = Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace AICodeEncoding
{
    internal sealed class AICodeEncodeJob : YapDigiDPSAbstractEncodeJob 
    {
        #region Constructor
        public AICodeEncodeJob(XDC.YapDigiAbstractDevice i) : base(i) { }
        #endregion

        #region Job Abstract Members
        public override void ProcessJob(YapDigiAbstractFile i, Stream o)
        {
            // i must be a YapDigiAICodeFile with AICodeName and AICode set, otherwise the later
            // member accesses throw.
            var w = i as YapDigiAICodeFile;
            string sl = string.Empty;

            sl += DateTime.Now.ToString("yyyyMMdd") + ","; //DATE
            sl += ","; //TIME
            sl += "0,"; //STORE ID
            sl += w.AICodeNumber + ","; //AI CODE ID
            sl += Convert.ToByte(w.FlagForDeleting) + ","; //DELETE FLAG
            sl += ","; //FONT ATTRIBUTES
            sl += (int)GetFontSize(w.AICodeName.FontSize) + ","; //FONT SIZE

            int tm = 30; //AI code name max length
            string m = w.AICodeName.Text;
            // Embedded quotes are doubled before the cut, so the 30-character limit counts the
            // doubled form.
            m = m.Replace("\"", "\"\"");
            
            int dbm = m.Length;
            if (dbm > tm) { dbm = tm; }
            // An even number of split parts means the kept prefix holds an odd number of quotes,
            // that is, a doubled pair cut in half. Dropping one character removes the lone quote.
            // Example: 29 plain characters plus one quote become 31 after doubling. The cut at 30
            // keeps one quote, Split gives two parts, so dbm becomes 29.
            if (m.Substring(0, dbm).Split('"').Length % 2 == 0) { dbm--; }

            sl += "\"";
            for (int j = 0; j < dbm; j++, tm--)
            {
                sl += m[j];
            }
            sl += "\"" + ",";

            //AI Code
            {
                var di = w.AICode;

                sl += (int)di.DataType + ","; //DATA TYPE
                sl += (int)di.DataSize + ","; //DATA SIZE
                sl += di.DataDigits + ","; //DATA DIGITS
                sl += di.DataFlag + ","; //DATA FLAG
                sl += (int)di.DataSource + ","; //DATA SOURCE
                // DataPreset is written as is, without quoting or a length limit.
                sl += di.DataPreset + ","; //DATA PRESET                
            }

            int cnt = w.AICodeFields.Count();
            // Only the first eight fields are written. Missing ones are padded with six empty
            // columns so the column count stays fixed.
            for (int p = 0; p < 8; p++)
            {                
                if (p < cnt)
                {
                    var di = w.AICodeFields[p];

                    sl += (int)di.DataType + ","; //DATA TYPE
                    sl += (int)di.DataSize + ","; //DATA SIZE
                    sl += di.DataDigits + ","; //DATA DIGITS
                    sl += di.DataFlag + ","; //DATA FLAG
                    sl += (int)di.DataSource + ","; //DATA SOURCE
                    sl += di.DataPreset + ","; //DATA PRESET                
                }
                else
                {
                    sl += ",,,,,,";
                }
            }
            
            // The encoding comes from the device's EncodingCharacters, used as a code page number.
            // The writer is flushed but not disposed, so o stays open for the caller.
            StreamWriter sw = new StreamWriter(o, Encoding.GetEncoding((int)((YapAbstractDevice)base.Device).EncodingCharacters));
            sw.WriteLine(sl);
            sw.Flush();
        }
        #endregion
    }
}
