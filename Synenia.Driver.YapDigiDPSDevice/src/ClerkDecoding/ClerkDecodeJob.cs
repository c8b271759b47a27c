/*
 * Parses one comma-separated row into a YapDigiClerkFile. The id is at column 3 and the name at 5,
 * followed by five status and text pairs at 6 to 15, the clerk password at 16 and an unread column
 * at 17. Each pair whose status is not "0" and whose text is non-empty adds its text to
 * EmployeeName with a fixed Large font size. Parse or index failures flag the file as corrupted
 * and return it partly filled.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace ClerkDecoding
{
    using XDC = Synenia.Driver.YapDigiDevice;

    internal sealed class ClerkDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        #region Constructor
        public ClerkDecodeJob(XDC.YapDigiAbstractDevice i) 
            : base(i) { }
        #endregion

        #region Public Methods
        public override YapDigiAbstractFile ProcessJob(string i)
        {
            var e = new YapDigiClerkFile();
            int fp = 0;

            var ifd = YapCSVKontroler.Interpretuj(i, ',').ToArray();

            try
            {
                fp++; //row id
                fp++; //DATE
                fp++; //STORE ID

                e.ClerkNumber = int.Parse(ifd[fp++]); //CLERK ID

                fp++; //DELETE FLAG

                e.ClerkName = ifd[fp++]; //CLERK NAME

                for (int p = 0; p < 5; p++)
                {
                    // Absent pairs still advance two columns. Example: statuses "3", "0", "3" with
                    // all texts filled add two entries, read from columns 7 and 11.
                    if (ifd[fp] != "0" && ifd[fp + 1] != string.Empty)
                    {
                        var tn = new YapDigiDeviceString();

                        tn.FontSize = YapFontSizeTypes.Large;

                        fp++; //EMPLOYEE STATUS
                        tn.Text = ifd[fp++]; //EMPLOYEE PASSWORD

                        e.EmployeeName.Add(tn);
                    }
                    else
                    {
                        fp += 2;
                    }
                }

                // ClerkPassword must be an integer. An empty column here makes int.Parse throw and
                // marks the file as corrupted.
                e.ClerkPassword = int.Parse(ifd[fp++]); //CLERK PASSWORD

                fp++; //FORM ID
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
