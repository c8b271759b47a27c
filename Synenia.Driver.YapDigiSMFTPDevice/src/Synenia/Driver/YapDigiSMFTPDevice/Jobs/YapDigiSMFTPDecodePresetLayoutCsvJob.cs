/*
 * Parses one split CSV record into a preset layout object from twelve columns, in the order the
 * layout encoder writes them. Three columns are skipped: the deletion flag at column 1, and
 * columns 4 and 6, which the encoder fills with 0. Failures are caught and recorded on the
 * returned object.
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
    internal sealed class YapDigiSMFTPDecodePresetLayoutCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodePresetLayoutCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(String[] fields)
        {
            YapDigiRMPresetLayoutFile file = new YapDigiRMPresetLayoutFile();
            int i = 0;
            try
            {
                file.PresetLayoutNumber = Int32.Parse(fields[i++]);
                i++;
                file.PresetLayoutCode = fields[i++];
                file.PresetKeyMode = (YapRMPresetKeyMode)Int32.Parse(fields[i++]);
                i++;
                file.PresetBtnTemplateCode = fields[i++];
                i++;
                // Positions and sizes are parsed with the invariant culture. This matches the
                // encoder, which replaces any comma decimal separator with a dot.
                file.PositionX = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                file.PositionY = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                file.PresetButtonWidth = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                file.PresetButtonHeight = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                // Unlike the PresetKey2 record, the key code here is kept as a plain integer
                // rather than cast to an enum.
                file.PresetKeyCode = Int32.Parse(fields[i++]);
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
