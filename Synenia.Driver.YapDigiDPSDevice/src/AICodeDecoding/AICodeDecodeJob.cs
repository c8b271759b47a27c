/*
 * Parses one comma-separated row into a YapDigiAICodeFile. The row is split by
 * YapCSVKontroler.Interpretuj and walked with a single column cursor fp, which each read or skip
 * advances. After the name come one AI code block and eight field blocks of six columns each. A
 * block counts as present only when its type column is non-empty and its digits column is not "0".
 * Any parse or index failure ends the walk but still returns the partly filled file, flagged as
 * corrupted.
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

namespace AICodeDecoding
{
    using XDC = Synenia.Driver.YapDigiDevice;

    internal sealed class AICodeDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        #region Constructor
        public AICodeDecodeJob(XDC.YapDigiAbstractDevice i) 
            : base(i) { }
        #endregion

        #region Public Methods
        public override YapDigiAbstractFile ProcessJob(string i)
        {
            var e = new YapDigiAICodeFile();
            int fp = 0;

            // Column layout: columns 0 to 2 are skipped, the id is at 3, the font size at 6 and
            // the name at 7. The AI code block spans 8 to 13 and the field blocks span 14 to 61.
            var ifd = YapCSVKontroler.Interpretuj(i, ',').ToArray();

            try
            {
                fp++; //row id
                fp++; //DATE
                fp++; //STORE ID

                e.AICodeNumber = int.Parse(ifd[fp++]); //AI CODE ID

                fp++; //DELETE FLAG
                fp++; //FONT ATTRTIBUTES

                var tw = new YapDigiDeviceString();
                tw.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(ifd[fp++])); //FONT SIZE
                tw.Text = ifd[fp++]; //AI CODE NAME

                e.AICodeName = tw;

                // The digits column sits two past the type column. An absent block is skipped
                // whole by fp += 6 so that the next block stays aligned.
                if (ifd[fp + 2] != "0" && ifd[fp] != string.Empty) //AI CODE
                {
                    var tn = new YapDigiAICodeField();

                    tn.DataType = (YapAICodeDataTypes)int.Parse(ifd[fp++]); //DATA TYPE
                    tn.DataSize = (YapAICodeDataSizeTypes)int.Parse(ifd[fp++]); //DATA SIZE
                    tn.DataDigits = int.Parse(ifd[fp++]); //DATA DIGITS
                    
                    // An empty data flag leaves DataFlag at its default but still consumes its
                    // column.
                    if (ifd[fp] != string.Empty)
                    {
                        tn.DataFlag = int.Parse(ifd[fp++]); //DATA FLAG
                    }
                    else { fp++; }

                    tn.DataSource = (YapAICodeDataSourceTypes)int.Parse(ifd[fp++]); //DATA SOURCE
                    tn.DataPreset = ifd[fp++]; //DATA PRESET
                    
                    e.AICode = tn;
                }
                else { fp += 6; }

                // Example: if only the second field block is filled, the first is skipped by fp +=
                // 6. The second is then read from columns 20 to 25 and becomes AICodeFields[0].
                for (int j = 0; j < 8; j++)
                {
                    if (ifd[fp + 2] != "0" && ifd[fp] != string.Empty)//AI CODE FIELDS
                    {
                        var tn = new YapDigiAICodeField();

                        tn.DataType = (YapAICodeDataTypes)int.Parse(ifd[fp++]); //DATA TYPE
                        tn.DataSize = (YapAICodeDataSizeTypes)int.Parse(ifd[fp++]); //DATA SIZE
                        tn.DataDigits = int.Parse(ifd[fp++]); //DATA DIGITS
                        
                        if (ifd[fp] != string.Empty)
                        {
                            tn.DataFlag = int.Parse(ifd[fp++]); //DATA FLAG
                        }
                        else { fp++; }

                        tn.DataSource = (YapAICodeDataSourceTypes)int.Parse(ifd[fp++]); //DATA SOURCE
                        tn.DataPreset = ifd[fp++]; //DATA PRESET
                        
                        e.AICodeFields.Add(tn);
                    }
                    else { fp += 6; }
                }
                
            }
            catch (Exception ex)
            {
                // ifd[fp++] moves the cursor before int.Parse runs, so a failed parse reports fp
                // as one past the bad column.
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
