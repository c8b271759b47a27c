/*
 * Decodes a device reply for one preset key into a YapDigiPresetKeyFile. The 4-byte BCD preset
 * number packs keyboard, group and index as keyboard*100000 + group*1000 + index. The method
 * splits that number and turns the index into a page and grid position whose shape depends on the
 * group. It then reads the key switch, status, size, name, button size, system file, border and
 * image number at fixed offsets. PresetKeyWriter applies the inverse mapping. Any exception, such
 * as a reply that is too short, marks the record corrupted and returns it with the fields read so
 * far.
 */
using System;
using DecodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;

namespace PresetKeyReaders
{
    internal sealed class PresetKeyReader : YapDigiSM5500AbstractDecodeJob
    {
        public PresetKeyReader(YapDigiAbstractDevice parent) : base(parent)
        {

        }
        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiPresetKeyFile load = new YapDigiPresetKeyFile();
            int i = 0; // Igangsett startindeks
            try
            {
                byte[] b = new byte[4];// 1 int
                b[0] = data[i++];
                b[1] = data[i++];
                b[2] = data[i++];
                b[3] = data[i++];
                load.PresetNumber = BCDToInt(b);

                int iTotalPresetNumber = load.PresetNumber;
                // Keyboard is n / 100000 and group is the thousands part below that; for n =
                // 210023, keyboard is 2 and group is 10.
                load.KeyboardNumber = load.PresetNumber / 100000;
                load.GroupNumber = (load.PresetNumber - (load.KeyboardNumber * 100000)) / 1000;
                // Groups 10, 11 and 16 are special layouts, reported as group 0 with their own
                // PresetType. Any other group is a normal 5-by-3 grid with 15 keys per page.
                switch (load.GroupNumber)
                {
                    case 10:
                        load.GroupNumber = 0;
                        load.PresetType = YapPresetTypes.TopRow;
                        iTotalPresetNumber -= 10000;
                        iTotalPresetNumber -= (load.KeyboardNumber * 100000);
                        // Top row pages hold 10 keys in two columns. For n = 210023 the index is
                        // 23, giving page 3 (23 is not a multiple of 10, so 1 + 2), X 1 (23 is
                        // odd) and Y 1 + (23 - 1 - 20) / 2 = 2.
                        load.PageNumber = (iTotalPresetNumber % 10 == 0) ? iTotalPresetNumber / 10 : 1 + (iTotalPresetNumber / 10);
                        load.PositionX = (iTotalPresetNumber % 2 == 0) ? 2 : iTotalPresetNumber % 2;
                        load.PositionY = 1 + (iTotalPresetNumber - 1 - ((load.PageNumber - 1) * 10)) / 2;
                        break;
                    case 11:
                        load.GroupNumber = 0;
                        load.PresetType = YapPresetTypes.Normal;
                        iTotalPresetNumber -= 11000;
                        iTotalPresetNumber -= (load.KeyboardNumber * 100000);
                        // Pages of 6 keys in a single row, so Y is always 1 and X is the index
                        // modulo 6, with 0 mapped to 6.
                        load.PageNumber = (iTotalPresetNumber % 6 == 0) ? iTotalPresetNumber / 6 : 1 + (iTotalPresetNumber / 6);
                        load.PositionX = (iTotalPresetNumber % 6 == 0) ? 6 : iTotalPresetNumber % 6;
                        load.PositionY = 1;
                        break;
                    case 16:
                        load.GroupNumber = 0;
                        load.PresetType = YapPresetTypes.Voice;
                        iTotalPresetNumber -= 16000;
                        iTotalPresetNumber -= (load.KeyboardNumber * 100000);
                        // Voice pages hold 28 keys in 7 columns and 4 rows; index 30 gives page 2,
                        // X 2 and Y 1 + (30 - 1 - 28) / 7 = 1.
                        load.PageNumber = (iTotalPresetNumber % 28 == 0) ? iTotalPresetNumber / 28 : 1 + (iTotalPresetNumber / 28);
                        load.PositionX = (iTotalPresetNumber % 7 == 0) ? 7 : iTotalPresetNumber % 7;
                        load.PositionY = 1 + (iTotalPresetNumber - 1 - ((load.PageNumber - 1) * 28)) / 7;
                        break;
                    default:
                        load.PresetType = YapPresetTypes.Normal;
                        iTotalPresetNumber -= (load.GroupNumber * 1000);
                        iTotalPresetNumber -= (load.KeyboardNumber * 100000);
                        // Index 17 in group 5 gives page 2, X 2 and Y 1 + (17 - 1 - 15) / 5 = 1.
                        load.PageNumber = (iTotalPresetNumber % 15 == 0) ? iTotalPresetNumber / 15 : 1 + (iTotalPresetNumber / 15);
                        load.PositionX = (iTotalPresetNumber % 5 == 0) ? 5 : iTotalPresetNumber % 5;
                        load.PositionY = 1 + (iTotalPresetNumber - 1 - ((load.PageNumber - 1) * 15)) / 5;
                        break;
                }
                // From here on, PresetNumber holds only the index within its group, not the full
                // device number.
                load.PresetNumber = iTotalPresetNumber;

                int iNoOfBytes = (data[i++] << 8) + (data[i++]);
                b = new byte[4];// 1 int
                b[0] = data[i++];
                b[1] = data[i++];
                b[2] = data[i++];
                b[3] = data[i++];
                load.PresetKeySwitch = BCDToInt(b);
                // The device status byte is translated to the shared status enum before the key
                // switch is adjusted by it.
                load.PresetStatus = MapPresetStatus((YapDigiSM5500PresetStatusTypes)data[i++]);
                // Custom keys are numbered one higher on the device, and PresetKeyWriter adds the
                // 1 back.
                if (load.PresetStatus == YapPresetStatusTypes.Customed)
                    load.PresetKeySwitch -= 1;
                // For function keys the switch value is a device function code, replaced by the
                // mapped function's integer value.
                if (load.PresetStatus == YapPresetStatusTypes.Function)
                    load.PresetKeySwitch = (int)MapPresetFunction((YapDigiSM5500PresetFunctionTypes)load.PresetKeySwitch);

                load.PresetCSize = (data[i++]);

                string s = string.Empty;
                b = new byte[32];
                for (int j = 0; j < 32; ++j)
                {
                    b[j] = data[i++];
                }
                s = BytesToString(b);
                load.PresetName = s.TrimEnd('\0');


                b = new byte[2];// 1 int 
                b[0] = data[i++];
                b[1] = data[i++];
                // Button sizes are stored little-endian in eighths, so a raw value of 20 reads as
                // 2.5.
                load.PresetButtonWidth = (double)(HexLittleEndianToInt(b) / 8d);

                b = new byte[2];// 1 int 
                b[0] = data[i++];
                b[1] = data[i++];
                load.PresetButtonHeight = (double)(HexLittleEndianToInt(b) / 8d);

                s = string.Empty;
                b = new byte[32];
                for (int j = 0; j < 32; ++j)
                {
                    b[j] = data[i++];
                }
                s = BytesToString(b);
                load.SystemFile = s.TrimEnd('\0');

                load.Border = (data[i++]);

                // Unlike the BCD preset number, the image number is a plain 4-byte little-endian
                // integer.
                b = new byte[4];// 1 int
                b[0] = data[i++];
                b[1] = data[i++];
                b[2] = data[i++];
                b[3] = data[i++];
                load.ImageNumber = HexLittleEndianToInt(b);
            }
            catch (Exception e)
            {
                load.IsCorrupted = true;
                load.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }

            return load;
        }

    }
}
