/*
 * Parses one split CSV record into a preset key object, reading 13 of its 14 columns in the order
 * the PresetKey2 encoder writes them. Parsing stops at the first bad or missing column. The
 * exception text and the cursor position go into CorruptedInfo, and the partly filled object is
 * still returned.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodePresetKey2CsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodePresetKey2CsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(String[] fields)
        {
            YapDigiRMPresetKeyFile file = new YapDigiRMPresetKeyFile();
            // The column cursor is advanced inside each index expression before the parse runs. On
            // failure it therefore points one past the failing column: a bad group number in
            // column 2 reports "i: 3".
            int i = 0;
            try
            {
                file.PresetNumber = Int32.Parse(fields[i++]);
                i++;
                file.PresetGroupNumber = Int32.Parse(fields[i++]);
                file.PresetKeyMode = (YapRMPresetKeyMode)Int32.Parse(fields[i++]);
                file.PresetPageNumber = Int32.Parse(fields[i++]);
                file.PresetKeyCode = (YapRMPresetKeyCode)Int32.Parse(fields[i++]);
                file.PresetKeyParametr = fields[i++];
                file.PresetBtnTemplateCode = fields[i++];
                // Only the exact string "1" counts as read-only. Values such as "true" or " 1"
                // read as false.
                file.ReadOnly = fields[i++] == "1" ? true : false;
                file.PositionX = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                file.PositionY = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                file.PresetButtonWidth = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                file.PresetButtonHeight = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                file.PresetLayoutCode = fields[i++];
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
