/*
 * Encodes a YapDigiPresetKeyFile into the caller's buffer at offset size and advances size. It
 * writes 89 bytes: the fields in the order PresetKeyReader reads them, followed by a 4-byte
 * display number. It first rebuilds the device preset number from page and grid position, using
 * the inverse of the reader's per-type layout. It then reserves a two-byte length slot that is
 * patched once the record is complete. save must be a YapDigiPresetKeyFile and the buffer must
 * have 89 bytes free from size, or an exception escapes to the caller.
 */
using EncodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace PresetKeyWriters
{
    internal sealed class PresetKeyWriter : YapDigiSM5500AbstractEncodeJob
    {
        public PresetKeyWriter(YapDigiAbstractDevice parent) : base(parent)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile save, ref byte[] data, ref int size)
        {
            YapDigiPresetKeyFile f = save as YapDigiPresetKeyFile;

            int startsAt = size;

            int newPresetNumber = f.PresetNumber;
            // The index is recomputed only when page, X and Y are all positive; otherwise
            // PresetNumber is taken as the index. A PresetType not listed here leaves PresetNumber
            // unchanged, with no group offset added.
            switch (f.PresetType)
            {
                case YapPresetTypes.Normal:
                    if (f.PositionX > 0 && f.PositionY > 0 && f.PageNumber > 0)
                    {
                        // Inverse of the reader's 15-key grid: page 2, X 2, Y 1 gives 2 + 0 * 5 +
                        // 15 = 17, and group 5 then adds 5000.
                        newPresetNumber = f.PositionX + ((f.PositionY - 1) * 5);
                        newPresetNumber = ((f.PageNumber - 1) * 15) + newPresetNumber;
                    }
                    newPresetNumber += (f.GroupNumber * 1000);
                    break;
                case YapPresetTypes.TopRow:
                    if (f.PositionX > 0 && f.PositionY > 0 && f.PageNumber > 0)
                    {
                        // Page 3, X 1, Y 2 gives 1 + 2 + 20 = 23, then 10000 marks the top row.
                        newPresetNumber = f.PositionX + ((f.PositionY - 1) * 2);
                        newPresetNumber = ((f.PageNumber - 1) * 10) + newPresetNumber;
                    }
                    newPresetNumber += 10000;
                    break;
                case YapPresetTypes.Voice:
                    if (f.PositionX > 0 && f.PositionY > 0 && f.PageNumber > 0)
                    {
                        // Voice pages hold 28 keys in 7 columns, with offset 16000.
                        newPresetNumber = f.PositionX + ((f.PositionY - 1) * 7);
                        newPresetNumber = ((f.PageNumber - 1) * 28) + newPresetNumber;
                    }
                    newPresetNumber += 16000;
                    break;
            }


            // Each keyboard adds 100000, so keyboard 2 with top row index 23 is written as 210023
            // in BCD.
            byte[] b = IntToBCD(newPresetNumber + (f.KeyboardNumber * 100000), 4);
            data[size++] = b[0];
            data[size++] = b[1];
            data[size++] = b[2];
            data[size++] = b[3];

            int size_antall_bytes_Tilbake = size;
            size++;
            size++;

            int iPresetKeyNumber = f.PresetKeySwitch;
            // Reverses the reader: custom key switches are stored one higher on the device, and
            // function keys carry the device function code mapped from PresetKeyFunction.
            if (f.PresetStatus == YapPresetStatusTypes.Customed)
                iPresetKeyNumber += 1;
            if (f.PresetStatus == YapPresetStatusTypes.Function)
                iPresetKeyNumber = (int)MapPresetFunction(f.PresetKeyFunction);


            b = IntToBCD(iPresetKeyNumber, 4);
            data[size++] = b[0];
            data[size++] = b[1];
            data[size++] = b[2];
            data[size++] = b[3];

            data[size++] = (byte)MapPresetStatusToDevice(f.PresetStatus);
            data[size++] = (byte)f.PresetCSize;

            string s = f.PresetName;
            b = StringToBytes(s);
            int bLength = b.Length;
            // Same fixed-field rule as the group names: bytes are cut at 32, and unused bytes are
            // skipped, not cleared.
            for (int i = 0; i < 32; ++i)
            {
                if (i < bLength)
                    data[size++] = b[i];
                else
                    ++size;
            }

            // Sizes go back to eighths with truncation: 2.56 becomes 20.48 and is stored as 20,
            // which reads back as 2.5.
            b = IntToHexLittleEndian((int)(f.PresetButtonWidth * 8d), 2);
            data[size++] = b[0];
            data[size++] = b[1];
            b = IntToHexLittleEndian((int)(f.PresetButtonHeight * 8d), 2);
            data[size++] = b[0];
            data[size++] = b[1];

            s = f.SystemFile;
            b = StringToBytes(s);
            bLength = b.Length;
            for (int i = 0; i < 32; ++i)
            {
                if (i < bLength)
                    data[size++] = b[i];
                else
                    ++size;
            }

            data[size++] = (byte)f.Border;

            b = IntToHexLittleEndian(f.ImageNumber, 4);
            data[size++] = b[0];
            data[size++] = b[1];
            data[size++] = b[2];
            data[size++] = b[3];

            b = IntToHexLittleEndian(f.DisplayNumber, 4);
            data[size++] = b[0];
            data[size++] = b[1];
            data[size++] = b[2];
            data[size++] = b[3];


            // The length is 89 for this layout, written big-endian.
            b = IntToHexBigEndian(size - startsAt, 2);
            data[size_antall_bytes_Tilbake++] = b[0];
            data[size_antall_bytes_Tilbake] = b[1];




        }
    }
}
