/*
 * Parses one comma-separated row into a YapDigiEECFile. Columns 0 to 2 and the delete flag at 4
 * are skipped; the id is read from 3, the font size from 5, and the country text from 6 into
 * CountryName. A missing column or a non-integer number flags the file as corrupted, keeping
 * whatever was set before the failure.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace EecDecoding
{
    using XDC = Synenia.Driver.YapDigiDevice;

    internal sealed class EecDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        #region Constructor
        public EecDecodeJob(XDC.YapDigiAbstractDevice i) 
            : base(i) { }
        #endregion

        #region Public Methods
        public override YapDigiAbstractFile ProcessJob(string i)
        {
            var e = new YapDigiEECFile();
            int fp = 0;

            var ifd = YapCSVKontroler.Interpretuj(i, ',').ToArray();

            try
            {
                fp++; //row id
                fp++; //DATE
                fp++; //STORE ID

                e.EECNumber = int.Parse(ifd[fp++]); //ECC ID

                fp++; //DELETE FLAG

                var tw = new YapDigiDeviceString();
                // The raw number is cast to YapDigiDPSFontSizeTypes and then converted by the base
                // class's GetFontSize.
                tw.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(ifd[fp++])); //FONT SIZE
                tw.Text = ifd[fp++]; //COUNTRY CODE

                e.CountryName = tw;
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
