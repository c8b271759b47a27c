/*
 * Parses one comma-separated row into a YapDigiPasswordFile, using the same column cursor as the
 * other decode jobs. Columns 0 to 2 and the security password at 4 are skipped, and the override
 * code at 3 is optional. Columns 5 to 10 are parsed as integers into the mode and schedule
 * password properties. A failure flags the file as corrupted and returns it partly filled.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace PasswordDecoding
{
    using XDC = Synenia.Driver.YapDigiDevice;

    internal sealed class PasswordDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        #region Constructor
        public PasswordDecodeJob(XDC.YapDigiAbstractDevice i) 
            : base(i) { }
        #endregion

        #region Public Methods
        public override YapDigiAbstractFile ProcessJob(string i)
        {
            var e = new YapDigiPasswordFile();
            int fp = 0;

            var ifd = YapCSVKontroler.Interpretuj(i, ',').ToArray();

            try
            {
                fp++; //row id
                fp++; //DATE
                fp++; //STORE ID

                // An empty override code leaves PasswordCode at its default but still consumes the
                // column, which keeps the later columns aligned.
                if (ifd[fp] != string.Empty) { e.PasswordCode = int.Parse(ifd[fp++]); }//OVERRIDE CODE
                else { fp++; }

                fp++; //SECURITY PASSWORD

                // From here on every column must hold an integer. An empty one makes int.Parse
                // throw and stops the walk, leaving the remaining properties at their defaults.
                e.SModePassword = int.Parse(ifd[fp++]); //S-MODE PASSWORD
                e.SchedulePassword = int.Parse(ifd[fp++]); //SCHEDULE PASSWORD
                e.SModePassword = int.Parse(ifd[fp++]); //SM-MODE PASSWORD
                e.XModePassword = int.Parse(ifd[fp++]); //X-MODE PASSWORD
                e.PModePassword = int.Parse(ifd[fp++]); //P-MODE PASSWORD
                e.PModePassword = int.Parse(ifd[fp++]); //PM-MODE PASSWORD
            }
            catch (Exception ex)
            {
                e.IsCorrupted = true;
                e.CorruptedInfo = "i: " + fp + " - " + ex.ToString();
            }

            return e;
        }
        #endregion

        #region Private Methods
        #endregion
    }
}
