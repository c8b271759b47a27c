/*
 * Decodes a device reply for a preset group name record into a YapDigiPresetGroupNameFile, reading
 * fields at fixed offsets with one running index i. The expected layout is 508 bytes, the same
 * layout PresetGroupNameWriter produces. It holds a 4-byte BCD group number, a 2-byte big-endian
 * length, a status byte and one byte it skips, then five 100-byte text fields. Any exception, such
 * as data shorter than 508 bytes, is caught. The partly filled record is then returned flagged as
 * corrupted instead of the exception being thrown.
 */
using System;
using DecodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace PresetGroupNameReaders
{
    internal sealed class PresetGroupNameReader : YapDigiSM5500AbstractDecodeJob
    {
        public PresetGroupNameReader(YapDigiAbstractDevice parent) : base(parent)
        {

        }
        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiPresetGroupNameFile load = new YapDigiPresetGroupNameFile();
            int i = 0; // Igangsett startindeks
            try
            {
                byte[] b = new byte[4];// 1 int

                b[0] = data[i++];
                b[1] = data[i++];
                b[2] = data[i++];
                b[3] = data[i++];
                load.PresetGroupNumber = BCDToInt(b);
                int iNoOfBytes = (data[i++] << 8) + (data[i++]);
                load.Status = (YapPresetGroupNameStatusTypes)data[i++];
                // Skips the byte after the status; the writer fills this slot with zero.
                i++;


                string s = string.Empty;
                b = new byte[100];
                for (int j = 0; j < 100; ++j)
                {
                    b[j] = data[i++];
                }
                s = BytesToString(b);
                // Each name sits in a fixed 100-byte field padded with NUL, so the trailing NULs
                // are trimmed off.
                load.Name = s.TrimEnd('\0');

                s = string.Empty;
                b = new byte[100];
                for (int j = 0; j < 100; ++j)
                {
                    b[j] = data[i++];
                }
                s = BytesToString(b);
                load.Name1 = s.TrimEnd('\0');

                s = string.Empty;
                b = new byte[100];
                for (int j = 0; j < 100; ++j)
                {
                    b[j] = data[i++];
                }
                s = BytesToString(b);
                load.Name2 = s.TrimEnd('\0');

                s = string.Empty;
                b = new byte[100];
                for (int j = 0; j < 100; ++j)
                {
                    b[j] = data[i++];
                }
                s = BytesToString(b);
                load.Name3 = s.TrimEnd('\0');

                s = string.Empty;
                b = new byte[100];
                for (int j = 0; j < 100; ++j)
                {
                    b[j] = data[i++];
                }
                s = BytesToString(b);
                load.Name4 = s.TrimEnd('\0');




            }
            catch (Exception e)
            {
                load.IsCorrupted = true;
                // i holds the offset reached when a read failed, one past the failing byte,
                // because the increment in data[i++] runs before the bounds check.
                load.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }

            return load;
        }

    }
}
