using System;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Decodes one preset-key record; the field order here mirrors the encode job and both must
    /// change together.
    /// </summary>
    internal sealed class YapDigiSMTCPDecodePresetKeyTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSMTCPDecodePresetKeyTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var g = new YapDigiPresetKeyFile();
            var i = 0;
            try
            {
                // Bytes 0-3 hold the preset number as 4-byte BCD.
                var temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                g.PresetNumber = EncodeHelper.BCDToInt(temp);
                i += 2; // Length
                // The key switch is read before the status byte but can only be interpreted once
                // the status is known, so it is buffered here.
                temp = new byte[4];
                temp[0] = bytes[i++];
                temp[1] = bytes[i++];
                temp[2] = bytes[i++];
                temp[3] = bytes[i++];
                g.PresetStatus = GetPresetStatusType((YapDigiSMTCPPresetStatusTypes) bytes[i++]);
                // Barcode presets store the key switch as big-endian binary; every other status
                // uses BCD.
                if (g.PresetStatus == YapPresetStatusTypes.Barcode)
                {
                    g.PresetKeySwitch = EncodeHelper.HexBigEndianToInt(temp);
                }
                else
                {
                    g.PresetKeySwitch = EncodeHelper.BCDToInt(temp);
                }
                g.PresetCSize = bytes[i++];
                var str = string.Empty;
                // The name is a fixed 32-byte field; shorter names are padded with zero bytes,
                // which TrimEnd removes.
                temp = new byte[32];
                for (var k = 0; k < 32; k++)
                {
                    temp[k] = bytes[i++];
                }
                str = EncodeHelper.BytesToString(temp, CharacterEncoding);
                g.PresetName = str.TrimEnd('\0');
                // Last byte of the record; i is not advanced because nothing follows.
                g.PresetRefererToFile = bytes[i];

            }
            catch (Exception ex)
            {
                g.IsCorrupted = true;
                g.CorruptedInfo = "i: " + i + " - " + ex;
            }
            return g;
        }

    }
}
