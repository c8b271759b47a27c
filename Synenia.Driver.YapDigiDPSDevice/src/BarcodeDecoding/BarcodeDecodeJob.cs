/*
 * Parses one comma-separated row into a YapDigiBarcodeFormatFile, walking the split columns with
 * the cursor fp. After the id, barcode type, font size and name it reads a count. It then reads
 * twelve AI code link columns, three unused columns and twelve status columns, and the count
 * decides how many of each twelve become fields. A failure anywhere flags the file as corrupted
 * and returns what was read so far.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace BarcodeDecoding
{
    using XDC = Synenia.Driver.YapDigiDevice;

    internal sealed class BarcodeDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        #region Constructor
        public BarcodeDecodeJob(XDC.YapDigiAbstractDevice i) 
            : base(i) { }
        #endregion

        #region Public Methods
        public override YapDigiAbstractFile ProcessJob(string i)
        {
            var e = new YapDigiBarcodeFormatFile();
            int fp = 0;

            var ifd = YapCSVKontroler.Interpretuj(i, ',').ToArray();

            try
            {
                fp++; //row id
                fp++; //DATE
                fp++; //STORE ID

                e.BarcodeNumber = int.Parse(ifd[fp++]); //BARCODE ID

                fp++; //DELETE FLAG

                e.BarcodeType = (YapBarcodeTypes)int.Parse(ifd[fp++]); //BARCODE TYPE

                var tw = new YapDigiDeviceString();
                tw.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(ifd[fp++])); //FONT SIZE
                tw.Text = ifd[fp++]; //BARCODE NAME

                e.BarcodeName = tw;

                // Column layout: the count is at 8, links at 9 to 20, a gap at 21 to 23 and
                // statuses at 24 to 35. Example: a count of 2 reads links from 9 and 10, skips 11
                // to 20, and later reads statuses from 24 and 25.
                int lenBF = int.Parse(ifd[fp++]); //LENGTH OF BARCODE FIELDS
                var tn = new YapDigiBarcodeField();
                // All twelve columns are consumed whatever the count, so a count above twelve
                // still yields at most twelve fields.
                for (int j = 0; j < 12; j++)
                {
                    if (j < lenBF)
                    {
                        tn = new YapDigiBarcodeField();
                        tn.AICodeLinkedNumber = int.Parse(ifd[fp++]); //AI CODE LINK
                        
                        e.BarcodeFields.Add(tn);
                    }
                    else { fp++; }
                }

                fp += 3; //GAP IN FILE

                for (int j = 0; j < 12; j++)
                {
                    // Statuses are matched to fields by position j. This relies on the first loop
                    // having added fields 0 to count-1, in order, to an initially empty list.
                    if (j < lenBF) { e.BarcodeFields[j].StatusField = (YapBarcodeFieldStatusTypes)int.Parse(ifd[fp++]); }
                    else { fp++; }
                }                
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
