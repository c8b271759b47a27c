/*
 * Writes a YapDigiBarcodeFormatFile as one comma-separated line in the device's code page, using
 * the same column positions BarcodeDecodeJob reads. The line holds the header columns, the quoted
 * name cut to 20 characters and the field count. After those come twelve link columns, three empty
 * columns and twelve status columns.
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

namespace BarcodeEncoding
{
    internal sealed class BarcodeEncodeJob : YapDigiDPSAbstractEncodeJob 
    {
        #region Constructor
        public BarcodeEncodeJob(XDC.YapDigiAbstractDevice i) : base(i) { }
        #endregion

        #region Job Abstract Members
        public override void ProcessJob(YapDigiAbstractFile i, Stream o)
        {
            var w = i as YapDigiBarcodeFormatFile;
            string sl = string.Empty;

            sl += DateTime.Now.ToString("yyyyMMdd") + ","; //DATE
            sl += ","; //TIME
            sl += "0,"; //STORE ID
            sl += w.BarcodeNumber + ","; //BARCODE ID
            sl += Convert.ToByte(w.FlagForDeleting) + ","; //DELETE FLAG
            sl += (int)w.BarcodeType + ","; //BARCODE TYPE
            sl += (int)GetFontSize(w.BarcodeName.FontSize) + ","; //FONT SIZE

            int tm = 20; //barcode name max length
            string m = w.BarcodeName.Text;
            m = m.Replace("\"", "\"\"");

            int dbm = m.Length;
            if (dbm > tm) { dbm = tm; }
            // A prefix with an odd number of quotes loses its last character, so a doubled quote
            // is never split at the cut.
            if (m.Substring(0, dbm).Split('"').Length % 2 == 0) { dbm--; }

            sl += "\"";
            for (int j = 0; j < dbm; j++, tm--)
            {
                sl += m[j];
            }
            sl += "\"" + ",";

            int dbx = w.BarcodeFields.Count();
            // The count column holds the full number of fields, while the loops below write only
            // the first twelve.
            sl += dbx + ",";

            for (int j = 0; j < 12; j++)
            {
                if (j < dbx) { sl += w.BarcodeFields[j].AICodeLinkedNumber + ","; }
                else { sl += ","; }
            }

            // These three empty columns fill the gap that BarcodeDecodeJob skips between links and
            // statuses.
            sl += ",,,";

            // Unused slots are single empty columns, which keeps each group at a fixed width of
            // twelve.
            for (int j = 0; j < 12; j++)
            {
                if (j < dbx) { sl += (int)w.BarcodeFields[j].StatusField + ","; }
                else { sl += ","; }
            }
            
            StreamWriter sw = new StreamWriter(o, Encoding.GetEncoding((int)((YapAbstractDevice)base.Device).EncodingCharacters));
            sw.WriteLine(sl);
            sw.Flush();
        }
        #endregion
    }
}
