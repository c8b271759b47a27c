/*
 * Writes a fixed 508-byte preset group name record into the caller's buffer at offset i and
 * advances i past it. It writes a BCD group number, a two-byte length slot filled last, the status
 * byte and a zero byte, then five 100-byte text fields. Name uses the device encoding, while Name1
 * to Name4 use their own encoding when one is set. The preset group name decode job reads the same
 * layout.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Class to encode Yap Digi preset group name communication jobs
    /// </summary>
    internal sealed class YapDigiSm5500EncodePresetGroupNameTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodePresetGroupNameTcpJob(YapDigiAbstractDevice device)
            : base(device) { }

        /// <summary>
        /// Encode the Yap Digi preset group name communication job
        /// </summary>
        /// <param name="supportedFile"></param>
        /// <param name="buffer"></param>
        /// <param name="i"></param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiPresetGroupNameFile item = supportedFile as YapDigiPresetGroupNameFile;

            int start = i;

            byte[] bytes = EncodeHelper.IntToBCD(item.PresetGroupNumber, 4);
            buffer[i++] = bytes[0];
            buffer[i++] = bytes[1];
            buffer[i++] = bytes[2];
            buffer[i++] = bytes[3];

            // This slot is filled in at the end with i - start, which is 508 for this layout.
            int dataLengthPointer = i; i++; i++;
            // The cast keeps only the low byte of the status value.
            buffer[i++] = (byte)item.Status;
            buffer[i++] = 0;

            bytes = EncodeHelper.StringToBytes(item.Name, base.CharacterEncoding);
            int length = bytes.Length;
            // Each text field is exactly 100 bytes. Longer encoded text is cut at 100 bytes, and
            // for shorter text the rest is skipped without writing, so that padding is zero only
            // if the buffer was zeroed.
            for (int j = 0; j < 100; j++)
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

            // A null per-name encoding falls back to the device encoding.
            bytes = EncodeHelper.StringToBytes(item.Name1, item.Name1Encoding ?? base.CharacterEncoding);
            length = bytes.Length;
            for (int j = 0; j < 100; j++)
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

            bytes = EncodeHelper.StringToBytes(item.Name2, item.Name2Encoding ?? base.CharacterEncoding);
            length = bytes.Length;
            for (int j = 0; j < 100; j++)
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

            bytes = EncodeHelper.StringToBytes(item.Name3, item.Name3Encoding ?? base.CharacterEncoding);
            length = bytes.Length;
            for (int j = 0; j < 100; j++)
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

            bytes = EncodeHelper.StringToBytes(item.Name4, item.Name4Encoding ?? base.CharacterEncoding);
            length = bytes.Length;
            for (int j = 0; j < 100; j++)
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

            bytes = EncodeHelper.IntToHexBigEndian(i - start, 2);
            buffer[dataLengthPointer++] = bytes[0];
            buffer[dataLengthPointer] = bytes[1];

        }
    }
}
