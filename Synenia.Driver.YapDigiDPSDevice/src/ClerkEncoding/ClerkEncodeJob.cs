/*
 * Writes a YapDigiClerkFile as one comma-separated line in the device's code page. The line holds
 * the header columns, the quoted clerk name cut to 16 characters, five employee status and text
 * pairs, the clerk password and a trailing empty column. Each present employee is written with
 * status "3" and its text quoted and cut to 32 characters. Absent pairs become two empty columns.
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

namespace ClerkEncoding
{
    internal sealed class ClerkEncodeJob : YapDigiDPSAbstractEncodeJob 
    {
        #region Constructor
        public ClerkEncodeJob(XDC.YapDigiAbstractDevice i) : base(i) { }
        #endregion

        #region Job Abstract Members
        public override void ProcessJob(YapDigiAbstractFile i, Stream o)
        {
            var w = i as YapDigiClerkFile;
            string sl = string.Empty;

            sl += DateTime.Now.ToString("yyyyMMdd") + ","; //DATE
            sl += ","; //TIME
            sl += "0,"; //STORE ID
            sl += w.ClerkNumber + ","; //CLERK ID
            sl += Convert.ToByte(w.FlagForDeleting) + ","; //DELETE FLAG
            
            int tm = 16; //clerk name max length
            string m = w.ClerkName;
            // The cut works on the text after quotes are doubled. If the kept prefix holds an odd
            // number of quotes, the last character is dropped so that no doubled pair is split.
            m = m.Replace("\"", "\"\"");

            int dbm = m.Length;
            if (dbm > tm) { dbm = tm; }
            if (m.Substring(0, dbm).Split('"').Length % 2 == 0) { dbm--; }

            sl += "\"";
            for (int j = 0; j < dbm; j++, tm--)
            {
                sl += m[j];
            }
            sl += "\"" + ",";

            int cnt = w.EmployeeName.Count();
            for (int p = 0; p < 5; p++)//max 5 users per clerk
            {                
                if (p < cnt)
                {
                    // tm is reset to 32 for each employee, because the loops count it down and the
                    // length check reads it.
                    tm = 32;
                    var dbj = w.EmployeeName[p];
                    var dbt = dbj.Text.Replace("\"", "\"\"");
                    dbm = dbt.Length;
                    if (dbm > tm) { dbm = tm; }
                    if (dbt.Substring(0, dbm).Split('"').Length % 2 == 0) { dbm--; }

                    // Status "3" is written for every present employee. ClerkDecodeJob accepts any
                    // status except "0", so such entries decode again when their text is
                    // non-empty.
                    sl += "3" + ","; //EMPLOYEE STATUS
                    sl += "\"";
                    for (int j = 0; j < dbm; j++, tm--)
                    {
                        sl += dbt[j];
                    }
                    sl += "\"" + ",";
                }
                else
                {
                    // Padding missing pairs keeps the row at a fixed width, so the clerk password
                    // still lands in column 16.
                    sl += ",,";//name, status 
                }
            }
            
            sl += w.ClerkPassword + ","; //CLERK PASSWORD
            sl += ",";  //EXITD CLERK NUMBER

            StreamWriter sw = new StreamWriter(o, Encoding.GetEncoding((int)((YapAbstractDevice)base.Device).EncodingCharacters));
            sw.WriteLine(sl);
            sw.Flush();
        }
        #endregion
    }
}
