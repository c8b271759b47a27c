/*
 * Decodes a comma-separated tray row into a tray file. Columns 0 to 2 and column 4 are skipped,
 * and the tray number, name, tray tare and wrap tare come from columns 3, 5, 6 and 7.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Tray CSV
    /// </summary>
    sealed class YapDigiDPS5600DecodeTrayCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTrayCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Tray CSV
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTrayFile file = new YapDigiTrayFile();
            // field counts the columns consumed. Because fields[field++] advances before the value
            // is parsed, a bad tray number is reported as "i: 4".
            int field = 0;
            try
            {
                field++; //Date field
                field++; //Time field
                field++; // ID field

                file.TrayNumber = int.Parse(fields[field++]);

                field++; // Flag for deleting
                file.TrayName = fields[field++];
                // An empty tare column makes int.Parse throw, which marks the file corrupted.
                file.TrayTare = int.Parse(fields[field++]);
                file.WrapTare = int.Parse(fields[field++]);
            }
            catch (System.Exception exc)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + field + " - " + exc.ToString();
            }
            return file;
        }
    }
}
