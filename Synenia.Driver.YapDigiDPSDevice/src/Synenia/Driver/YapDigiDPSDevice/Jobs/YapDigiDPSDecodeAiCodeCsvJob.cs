/*
 * Decodes an AI code row into a YapDigiAICodeFile: a number, a name, then one main block and eight
 * further blocks of six fields each. A block is read only when it looks filled; otherwise its six
 * positions are stepped over, so the index stays aligned with the fixed layout. Failures mark the
 * file as corrupted rather than throw.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSDecodeAiCodeCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeAiCodeCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var decodedFile = new YapDigiAICodeFile();

            int i = 0;
            try
            {
                // The number is at 3, the font size at 6 and the name text at 7. The main block
                // takes 8 to 13 and the eight extra blocks take 14 to 61.
                i++;
                i++;
                i++;
                decodedFile.AICodeNumber = int.Parse(fields[i++]);
                i++;
                i++;
                YapDigiDeviceString tmpString = new YapDigiDeviceString();
                tmpString.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                tmpString.Text = fields[i++];
                decodedFile.AICodeName = tmpString;

                // fields[i + 2] is the block's digits field. A block is skipped when its digits
                // are "0" or its type field is empty, which is how the six empty fields written
                // for unused slots are read back.
                if (!(fields[i + 2] == "0" || fields[i] == string.Empty))
                {
                    YapDigiAICodeField tmpAICodeField = new YapDigiAICodeField();
                    tmpAICodeField.DataType = (YapDigiFiles.CustomDataTypes.Enums.YapAICodeDataTypes)int.Parse(fields[i++]);
                    tmpAICodeField.DataSize = (YapDigiFiles.CustomDataTypes.Enums.YapAICodeDataSizeTypes)int.Parse(fields[i++]);
                    tmpAICodeField.DataDigits = int.Parse(fields[i++]);
                    // An empty flag field is stepped over and DataFlag keeps its default, because
                    // int.Parse would throw on it.
                    if (fields[i] != string.Empty)
                        tmpAICodeField.DataFlag = int.Parse(fields[i++]);
                    else
                        i++;
                    tmpAICodeField.DataSource = (YapDigiFiles.CustomDataTypes.Enums.YapAICodeDataSourceTypes)int.Parse(fields[i++]);
                    tmpAICodeField.DataPreset = fields[i++];
                    decodedFile.AICode = tmpAICodeField;
                }
                else
                    i += 6;

                // Only filled blocks are added, so AICodeFields is compacted: filled blocks in
                // slots 1 and 3 become list entries 0 and 1.
                for (int j = 0; j < 8; j++)
                {
                    if (!(fields[i + 2] == "0" || fields[i] == string.Empty))
                    {
                        YapDigiAICodeField tmpAICodeField = new YapDigiAICodeField();
                        tmpAICodeField.DataType = (YapDigiFiles.CustomDataTypes.Enums.YapAICodeDataTypes)int.Parse(fields[i++]);
                        tmpAICodeField.DataSize = (YapDigiFiles.CustomDataTypes.Enums.YapAICodeDataSizeTypes)int.Parse(fields[i++]);
                        tmpAICodeField.DataDigits = int.Parse(fields[i++]);
                        if (fields[i] != string.Empty)
                            tmpAICodeField.DataFlag = int.Parse(fields[i++]);
                        else
                            i++;
                        tmpAICodeField.DataSource = (YapDigiFiles.CustomDataTypes.Enums.YapAICodeDataSourceTypes)int.Parse(fields[i++]);
                        tmpAICodeField.DataPreset = fields[i++];
                        decodedFile.AICodeFields.Add(tmpAICodeField);
                    }
                    else
                        i += 6;
                }
            }
            catch (Exception ex)
            {
                // fields[i++] increments i before the element is used, so i is one past the field
                // that failed. A non-numeric value at index 3 gives "i: 4".
                decodedFile.IsCorrupted = true;
                decodedFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return decodedFile;
        }
    }
}
