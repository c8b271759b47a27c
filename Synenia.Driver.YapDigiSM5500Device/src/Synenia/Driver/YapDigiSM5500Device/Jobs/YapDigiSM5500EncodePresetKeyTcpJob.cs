/*
 * Writes an 89-byte preset key record into the caller's buffer at offset i and advances i past it,
 * turning the generic file values back into device codes. The key number is rebuilt from the
 * keyboard, group and preset numbers by the key number helper. The key switch value is then
 * adjusted by preset status, the reverse of the preset key decode job. Names are padded to 32
 * bytes, button sizes are scaled by 8, and the image and display numbers come last.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Class to encode Yap Digi preset key communication jobs
    /// </summary>
    internal sealed class YapDigiSm5500EncodePresetKeyTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        private YapDigiSM5500PresetKeyNumberHelper _keyNumberHelper = new YapDigiSM5500PresetKeyNumberHelper();

        public YapDigiSm5500EncodePresetKeyTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Encode the Yap Digi preset key communication job
        /// </summary>
        /// <param name="supportedFile"></param>
        /// <param name="buffer"></param>
        /// <param name="i"></param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiPresetKeyFile item = supportedFile as YapDigiPresetKeyFile;

            int start = i;

            // For example, keyboard 2, group 11 and preset 5 become 211005, which is written as
            // BCD.
            byte[] bytes = EncodeHelper.IntToBCD(_keyNumberHelper.GetPresetKeyNumber(item.KeyboardNumber, item.GroupNumber, item.PresetNumber), 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            int dataLengthPointer = i; i++; i++;

            int value = item.PresetKeySwitch;

            // Cash monetary change is stored one higher on the device, so a value of 2 is written
            // as 3, and the decoder turns it back into 2.
            if (item.PresetStatus == YapPresetStatusTypes.CashMonetaryChange)
            {
                value++;
            }

            if (item.PresetStatus == YapPresetStatusTypes.Function)
            {
                // Custom functions write the decimal code kept in CustomFunctionCode; int.Parse
                // throws if that text is null or not a number.
                if (item.PresetKeyFunction == YapPresetFunctionTypes.Custom)
                {
                    value = int.Parse(item.CustomFunctionCode);
                }
                else
                {
                    // Other functions are converted to the device function code by the base job's
                    // GetPresetFunctionType.
                    value = (int)GetPresetFunctionType(item.PresetKeyFunction);
                }
            }

            bytes = EncodeHelper.IntToBCD(value, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            // Status at offset 10 is converted to its device value, and CSize at offset 11 keeps
            // only its low byte.
            buffer[i++] = (byte)GetPresetStatusType(item.PresetStatus);
            buffer[i++] = (byte)item.PresetCSize;

            bytes = EncodeHelper.StringToBytes(item.PresetName, base.CharacterEncoding);
            int length = bytes.Length;
            for (int j = 0; j < 32; j++)
            {
                if (j < length)
                {
                    buffer[i++] = bytes[j];
                }
                else
                {
                    i++;
                }
            }

            // Sizes are stored in eighths, so a width of 12 is written as 96. A fractional width
            // is truncated after scaling, so 12.3 gives 98.
            bytes = EncodeHelper.IntToHexLittleEndian((int)(item.PresetButtonWidth * 8d), 2);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];

            bytes = EncodeHelper.IntToHexLittleEndian((int)(item.PresetButtonHeight * 8d), 2);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];

            bytes = EncodeHelper.StringToBytes(item.SystemFile, base.CharacterEncoding);
            length = bytes.Length;
            for (int j = 0; j < 32; j++)
            {
                if (j < length)
                {
                    buffer[i++] = bytes[j];
                }
                else
                {
                    i++;
                }
            }

            buffer[i++] = (byte)item.Border;

            bytes = EncodeHelper.IntToHexLittleEndian(item.ImageNumber, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            bytes = EncodeHelper.IntToHexLittleEndian(item.DisplayNumber, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            // The length covers the whole record from start: 4 + 2 + 4 + 1 + 1 + 32 + 2 + 2 + 32 +
            // 1 + 4 + 4 = 89 bytes.
            bytes = EncodeHelper.IntToHexBigEndian(i - start, 2);
            buffer[dataLengthPointer++] = bytes[0];
            buffer[dataLengthPointer] = bytes[1];
        }
    }
}
