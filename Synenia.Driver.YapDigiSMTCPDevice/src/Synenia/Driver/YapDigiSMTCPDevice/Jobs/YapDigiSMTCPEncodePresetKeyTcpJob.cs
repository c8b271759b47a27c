/*
 * Writes a YapDigiPresetKeyFile into the caller's buffer starting at i, in the same 45-byte layout
 * the preset key decoder reads, and leaves i just past the record. Two bytes after the preset
 * number are reserved first and filled at the end with the record's total length.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodePresetKeyTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        public YapDigiSMTCPEncodePresetKeyTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // The file must be a YapDigiPresetKeyFile; any other type gives null here, and the
            // first field access throws.
            var file = supportedFile as YapDigiPresetKeyFile;

            var olength = i; // start position, used to compute the data length
            var temp = EncodeHelper.IntToBCD(file.PresetNumber, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];
            var length = i; // here the length of the command data will be inserted later
            i += 2;
            // This is the same choice the decoder makes: big-endian binary for barcode presets and
            // BCD otherwise, so a round trip keeps the value.
            if (file.PresetStatus == YapPresetStatusTypes.Barcode)
            {
                temp = EncodeHelper.IntToHexBigEndian(file.PresetKeySwitch, 4);
            }
            else
            {
                temp = EncodeHelper.IntToBCD(file.PresetKeySwitch, 4);
            }
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];
            buffer[i++] = (byte) GetPresetStatusType(file.PresetStatus);
            buffer[i++] = (byte) file.PresetCSize;
            // the name!
            temp = EncodeHelper.StringToBytes(file.PresetName, CharacterEncoding);
            var len = temp.Length;

            // The name slot is fixed at 32 bytes. Longer encodings are cut at 32, and for shorter
            // ones the remaining positions are skipped, not written, so they keep whatever the
            // buffer already held.
            for (var k = 0; k < 32; k++)
            {
                if (k < len)
                {
                    buffer[i++] = temp[k];
                }
                else
                {
                    i++;
                }
            }
            buffer[i++] = (byte) file.PresetRefererToFile;
            // data length
            temp = EncodeHelper.IntToHexBigEndian(i - olength, 2);
            buffer[length++] = temp[0]; // command length
            buffer[length] = temp[1];
        }
    }
}
