/*
 * Reads a 508-byte preset group name record into a YapDigiPresetGroupNameFile. The record holds a
 * BCD group number, two skipped length bytes, a status byte and a skipped byte, then five fixed
 * 100-byte text fields decoded with the device character encoding. It mirrors the preset group
 * name encode job, and any exception while reading marks the returned file corrupted instead of
 * propagating.
 */
using System;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Class to decode Yap Digi preset group name communication jobs
    /// </summary>
    internal sealed class YapDigiSm5500DecodePresetGroupNameTcpJob : YapDigiSM5500AbstractDecodeJob
    {

        public YapDigiSm5500DecodePresetGroupNameTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Decode the Yap Digi preset group name communication job
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiPresetGroupNameFile supportedFile = new YapDigiPresetGroupNameFile();

            int i = 0;
            try
            {
                byte[] value = new byte[4];
                value[0] = bytes[i++];
                value[1] = bytes[i++];
                value[2] = bytes[i++];
                value[3] = bytes[i++];
                supportedFile.PresetGroupNumber = EncodeHelper.BCDToInt(value);

                // Offsets 4 and 5 hold the record length written by the encoder; they are skipped
                // unchecked.
                byte reserved1 = bytes[i++];
                byte reserved2 = bytes[i++];

                // The raw byte at offset 6 is cast straight to the enum; a value with no named
                // member is kept as a plain number.
                supportedFile.Status = (YapPresetGroupNameStatusTypes)bytes[i++];
                // Offset 7 is the byte the encoder writes as zero.
                i++;

                string decodedString = string.Empty;
                // Name occupies offsets 8 to 107, and Name1 to Name4 follow in 100-byte steps up
                // to offset 507; all five are decoded with the device encoding.
                value = new byte[100];
                for (int z = 0; z < 100; z++)
                {
                    value[z] = bytes[i++];
                }
                decodedString = EncodeHelper.BytesToString(value, base.CharacterEncoding);
                // Trailing NULs from zero padding are trimmed, so a field that is all zeros
                // becomes an empty string.
                supportedFile.Name = decodedString.TrimEnd('\0');

                decodedString = string.Empty;
                value = new byte[100];
                for (int z = 0; z < 100; z++)
                {
                    value[z] = bytes[i++];
                }
                decodedString = EncodeHelper.BytesToString(value, base.CharacterEncoding);
                supportedFile.Name1 = decodedString.TrimEnd('\0');

                decodedString = string.Empty;
                value = new byte[100];
                for (int z = 0; z < 100; z++)
                {
                    value[z] = bytes[i++];
                }
                decodedString = EncodeHelper.BytesToString(value, base.CharacterEncoding);
                supportedFile.Name2 = decodedString.TrimEnd('\0');

                decodedString = string.Empty;
                value = new byte[100];
                for (int z = 0; z < 100; z++)
                {
                    value[z] = bytes[i++];
                }
                decodedString = EncodeHelper.BytesToString(value, base.CharacterEncoding);
                supportedFile.Name3 = decodedString.TrimEnd('\0');

                decodedString = string.Empty;
                value = new byte[100];
                for (int z = 0; z < 100; z++)
                {
                    value[z] = bytes[i++];
                }
                decodedString = EncodeHelper.BytesToString(value, base.CharacterEncoding);
                supportedFile.Name4 = decodedString.TrimEnd('\0');

            }
            catch (Exception e)
            {
                // i is the offset decoding had reached, so for a short array it shows which field
                // was cut off; fields read earlier keep their values.
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return supportedFile;
        }
    }
}
