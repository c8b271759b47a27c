/*
 * Reads a preset key record into a YapDigiPresetKeyFile and turns device-specific codes into the
 * driver's generic enums. The BCD key number at offset 0 is split by the key number helper into
 * keyboard, group and key, and the group picks the preset type. The BCD key switch value is then
 * adjusted by the preset status. It is shifted down by one for cash monetary change, or mapped to
 * a generic code for function keys, with unknown codes kept as text. Names, button size, system
 * file, border and image number follow. Any exception marks the file corrupted.
 */
using System;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDevice.Utils;

using Synenia.Driver.YapDigiSM5500Device.Enums;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Class to decode Yap Digi preset key communication jobs
    /// </summary>
    internal sealed class YapDigiSm5500DecodePresetKeyTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        /// <summary>
        /// The helper has no state of its own and only does the decimal split of the key number.
        /// </summary>
        private YapDigiSM5500PresetKeyNumberHelper _keyNumberHelper = new YapDigiSM5500PresetKeyNumberHelper();

        public YapDigiSm5500DecodePresetKeyTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Decode the Yap Digi preset key communication job
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiPresetKeyFile supportedFile = new YapDigiPresetKeyFile();
            ConversionUtils.ByteArrayToString(bytes);
            int i = 0;
                      
            try
            {
                byte[] value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];

                // For example, BCD bytes for 211005 give keyNumber 211005, which splits into
                // keyboard 2, group 11 and key 5.
                int keyNumber = EncodeHelper.BCDToInt(value);

                supportedFile.KeyboardNumber = _keyNumberHelper.GetKeyboardNumber(keyNumber);
                supportedFile.GroupNumber = _keyNumberHelper.GetPresetGroupNumber(keyNumber);
                supportedFile.PresetNumber = _keyNumberHelper.GetPresetKeyNumber(keyNumber);

                // Group 10 is read as currency and 16 as function; 11 and every other group are
                // read as PLU.
                switch (supportedFile.GroupNumber)
                {
                    case 10:
                        {
                            supportedFile.PresetType = YapPresetTypes.Currency;
                            break;
                        }
                    case 11:
                        {
                            supportedFile.PresetType = YapPresetTypes.PLU;
                            break;
                        }
                    case 16:
                        {
                            supportedFile.PresetType = YapPresetTypes.Function;
                            break;
                        }
                    default:
                        {
                            supportedFile.PresetType = YapPresetTypes.PLU;
                            break;
                        }
                }

                supportedFile.PresetNumber = keyNumber;

                // Offsets 4 and 5 hold the record length written by the encoder and are skipped.
                byte reserved1 = bytes[i++];
                byte reserved2 = bytes[i++];

                value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                // Offsets 6 to 9; the meaning of this value depends on the status byte that
                // follows.
                supportedFile.PresetKeySwitch = EncodeHelper.BCDToInt(value);

                // GetPresetStatusType, inherited from the base job, turns the device status at
                // offset 10 into the generic status.
                supportedFile.PresetStatus = GetPresetStatusType((YapDigiSM5500PresetStatusTypes)bytes[i++]);
                // The device stores cash monetary change values one higher than the generic value,
                // and the encode job adds the one back. A wire value of 3 is therefore read as 2.
                if (supportedFile.PresetStatus == YapPresetStatusTypes.CashMonetaryChange)
                {
                    supportedFile.PresetKeySwitch--;
                }

                if (supportedFile.PresetStatus == YapPresetStatusTypes.Function)
                {
                    // For function keys the switch value is taken as a device function code and
                    // mapped to a generic function type.
                    YapPresetFunctionTypes functionType = GetPresetFunctionType((YapDigiSM5500PresetFunctionTypes)supportedFile.PresetKeySwitch);

                    // A code with no generic match is kept as its decimal text, so an unmapped 57
                    // becomes "57", and the switch is set to Custom. The encode job parses this
                    // text back.
                    if (functionType == YapPresetFunctionTypes.Custom)
                    {
                        supportedFile.CustomFunctionCode = supportedFile.PresetKeySwitch.ToString();
                        supportedFile.PresetKeySwitch = (int)YapPresetFunctionTypes.Custom;
                    }
                    else
                    {
                        supportedFile.PresetKeySwitch = (int)functionType;
                    }
                }

                // Offset 11, one byte.
                supportedFile.PresetCSize = (int)bytes[i++];

                string decodedString = string.Empty;
                // Preset name at offsets 12 to 43, trimmed of NUL padding.
                value = new byte[32];
                for (int z = 0; z < 32; z++)
                {
                    value[z] = bytes[i++];
                }
                decodedString = EncodeHelper.BytesToString(value, base.CharacterEncoding);
                supportedFile.PresetName = decodedString.TrimEnd('\0');

                value = new byte[2];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                // Width and height are stored in eighths, and integer division drops the
                // remainder, so a wire value of 100 reads as 12.
                supportedFile.PresetButtonWidth = EncodeHelper.HexLittleEndianToInt(value) / 8;

                value = new byte[2];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                supportedFile.PresetButtonHeight = EncodeHelper.HexLittleEndianToInt(value) / 8;

                decodedString = string.Empty;
                // System file name at offsets 48 to 79.
                value = new byte[32];
                for (int z = 0; z < 32; z++)
                {
                    value[z] = bytes[i++];
                }
                decodedString = EncodeHelper.BytesToString(value, base.CharacterEncoding);
                supportedFile.SystemFile = decodedString.TrimEnd('\0');

                // Border at offset 80, then the image number as four bytes at offsets 81 to 84.
                supportedFile.Border = (int)bytes[i++];

                value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                supportedFile.ImageNumber = EncodeHelper.HexLittleEndianToInt(value);
            }
            catch (Exception e)
            {
                // Fields decoded before the failure, including the enum conversions, stay on the
                // returned file.
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return supportedFile;
        }


    }
}
