/*
 * Decodes one preset key record into a YapDigiPresetKeyFile by reading fields in a fixed order at
 * fixed offsets. The layout is a BCD preset number (0-3), two skipped length bytes (4-5), the key
 * switch (6-9), the status (10), the C size (11), a 32-byte name (12-43) and a final referer byte
 * (44). A read past the end of the data marks the file corrupted instead of throwing.
 */
using System;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodePresetKeyTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSMTCPDecodePresetKeyTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var presetKeyFile = new YapDigiPresetKeyFile();
            var i = 0;
            try
            {
                var fieldBytes = new byte[4];
                fieldBytes[0] = bytes[i++];
                fieldBytes[1] = bytes[i++];
                fieldBytes[2] = bytes[i++];
                fieldBytes[3] = bytes[i++];
                presetKeyFile.PresetNumber = EncodeHelper.BCDToInt(fieldBytes);
                i += 2; // Length
                // The key switch bytes are only collected here, because the status byte after them
                // decides how they are decoded.
                fieldBytes = new byte[4];
                fieldBytes[0] = bytes[i++];
                fieldBytes[1] = bytes[i++];
                fieldBytes[2] = bytes[i++];
                fieldBytes[3] = bytes[i++];
                // The status byte at offset 10 is read before the switch is converted: barcode
                // presets hold the switch as big-endian binary, and every other status holds it as
                // BCD.
                presetKeyFile.PresetStatus = GetPresetStatusType((YapDigiSMTCPPresetStatusTypes) bytes[i++]);
                if (presetKeyFile.PresetStatus == YapPresetStatusTypes.Barcode)
                {
                    presetKeyFile.PresetKeySwitch = EncodeHelper.HexBigEndianToInt(fieldBytes);
                }
                else
                {
                    presetKeyFile.PresetKeySwitch = EncodeHelper.BCDToInt(fieldBytes);
                }
                presetKeyFile.PresetCSize = bytes[i++];
                var str = string.Empty;
                fieldBytes = new byte[32];
                for (var k = 0; k < 32; k++)
                {
                    fieldBytes[k] = bytes[i++];
                }
                str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);
                // Name bytes past the text are NUL padding, which is stripped here.
                presetKeyFile.PresetName = str.TrimEnd('\0');
                // The referer is the last byte, so i is not advanced.
                presetKeyFile.PresetRefererToFile = bytes[i];

            }
            catch (Exception ex)
            {
                // Short data ends up here; fields read before the failure stay set, and the offset
                // reached is recorded in CorruptedInfo.
                presetKeyFile.IsCorrupted = true;
                presetKeyFile.CorruptedInfo = "i: " + i + " - " + ex;
            }
            return presetKeyFile;
        }

    }
}
