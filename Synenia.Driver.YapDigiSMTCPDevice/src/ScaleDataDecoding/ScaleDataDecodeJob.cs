/*
 * Reads a scale status block from fixed byte offsets of a received buffer and stores the values on
 * a new YapDigiScaleDataFile. Reading starts at offset 56 and runs sequentially, but the position
 * is reset to 85, 99, 148 and 152, so the bytes between those groups are never read. Network
 * addresses, dates and times become dotted decimal or colon-separated hex text, counters go
 * through BCDToInt, the PLU count goes through HexBigEndianToInt, and version numbers are built
 * from character bytes. A buffer too short for any read yields a file marked corrupted that keeps
 * the values already set.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ScaleDataDecoding
{
    internal sealed class ScaleDataDecodeJob
        : YapDigiSMTCPAbstractDecodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScaleDataDecodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice deviceDriver)
            : base(deviceDriver)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] iBytes)
        {
            var aFile = new YapDigiScaleDataFile();
            // The layout ends at offset 163, so iBytes needs at least 164 bytes for every field to
            // be filled.
            var aStartPos = 56; //Data begins 56 bytes
            try
            {
                //Ethernet Address
                aFile.ScaleEthernetAddress += iBytes[aStartPos++].ToString("X2") + ":";
                aFile.ScaleEthernetAddress += iBytes[aStartPos++].ToString("X2") + ":";
                aFile.ScaleEthernetAddress += iBytes[aStartPos++].ToString("X2") + ":";
                aFile.ScaleEthernetAddress += iBytes[aStartPos++].ToString("X2") + ":";
                aFile.ScaleEthernetAddress += iBytes[aStartPos++].ToString("X2") + ":";
                aFile.ScaleEthernetAddress += iBytes[aStartPos++].ToString("X2");

                //IP Address
                aFile.ScaleIPAddress += iBytes[aStartPos++] + ".";
                aFile.ScaleIPAddress += iBytes[aStartPos++] + ".";
                aFile.ScaleIPAddress += iBytes[aStartPos++] + ".";
                aFile.ScaleIPAddress += iBytes[aStartPos++];

                //Thermal HD Usage
                var aUInt32_4Bytes = new byte[4];
                aUInt32_4Bytes[0] = iBytes[aStartPos++];
                aUInt32_4Bytes[1] = iBytes[aStartPos++];
                aUInt32_4Bytes[2] = iBytes[aStartPos++];
                aUInt32_4Bytes[3] = iBytes[aStartPos++];
                aFile.ScaleThermalHDUsageCtr = BCDToInt(aUInt32_4Bytes);

                //Mainboard version number
                aFile.ScaleVersionNumberMainboard += ((char) iBytes[aStartPos++]);
                // The second byte plus 0x2E is converted to a character and appended to the string.
                aFile.ScaleVersionNumberMainboard += ((char) (iBytes[aStartPos++] + 0x2E)); //'.'
                // The four bytes at offsets 70 to 73 give, for example, 1.23 from 0x31, 0x00,
                // 0x32, 0x33, because a zero second byte becomes the dot.
                aFile.ScaleVersionNumberMainboard += ((char) iBytes[aStartPos++]);
                aFile.ScaleVersionNumberMainboard += ((char) iBytes[aStartPos++]);

                //PLU nums
                aUInt32_4Bytes = new byte[4];
                aUInt32_4Bytes[0] = iBytes[aStartPos++];
                aUInt32_4Bytes[1] = iBytes[aStartPos++];
                aUInt32_4Bytes[2] = iBytes[aStartPos++];
                aUInt32_4Bytes[3] = iBytes[aStartPos++];
                // Unlike the neighbouring counters, the PLU count at offsets 74 to 77 is converted
                // with HexBigEndianToInt rather than BCDToInt.
                aFile.ScaleNumberPLU = HexBigEndianToInt(aUInt32_4Bytes);

                //Memory
                aUInt32_4Bytes = new byte[4];
                aUInt32_4Bytes[0] = iBytes[aStartPos++];
                aUInt32_4Bytes[1] = iBytes[aStartPos++];
                aUInt32_4Bytes[2] = iBytes[aStartPos++];
                aUInt32_4Bytes[3] = iBytes[aStartPos++];
                // RAM size is read from offsets 78 to 81.
                aFile.ScaleRAMSize = BCDToInt(aUInt32_4Bytes);

                //Mainboard type
                aStartPos = 85;
                // The reset to 85 skips offsets 82 to 84.
                aFile.ScaleMainboardType =
                    (YapMainBoardTypes) iBytes[aStartPos++];

                //PLU remains
                aUInt32_4Bytes = new byte[4];
                aUInt32_4Bytes[0] = iBytes[aStartPos++];
                aUInt32_4Bytes[1] = iBytes[aStartPos++];
                aUInt32_4Bytes[2] = iBytes[aStartPos++];
                aUInt32_4Bytes[3] = iBytes[aStartPos++];
                // The PLU remainder comes from offsets 86 to 89; the reset that follows skips
                // offsets 90 to 98.
                aFile.ScalePLURemain = BCDToInt(aUInt32_4Bytes);

                //Operation
                aStartPos = 99;
                aFile.ScaleOperation =
                    (YapOperationTypes) iBytes[aStartPos++];

                //Boot - Date
                aFile.ScaleBootDate += iBytes[aStartPos++] + ".";
                // Date and time bytes are appended in decimal without zero padding, so a byte of 7
                // appears as 7 rather than 07.
                aFile.ScaleBootDate += iBytes[aStartPos++] + ".";
                aFile.ScaleBootDate += iBytes[aStartPos++] + ".";
                aFile.ScaleBootDate += iBytes[aStartPos++];

                //Boot - Time
                aFile.ScaleBootTime += iBytes[aStartPos++] + ".";
                aFile.ScaleBootTime += iBytes[aStartPos++] + ".";
                aFile.ScaleBootTime += iBytes[aStartPos++] + ".";
                aFile.ScaleBootTime += iBytes[aStartPos++];

                //Gateway
                aFile.ScaleGateway += iBytes[aStartPos++] + ".";
                aFile.ScaleGateway += iBytes[aStartPos++] + ".";
                aFile.ScaleGateway += iBytes[aStartPos++] + ".";
                aFile.ScaleGateway += iBytes[aStartPos++];

                //Subnet Mask
                aFile.ScaleSubnet += iBytes[aStartPos++] + ".";
                aFile.ScaleSubnet += iBytes[aStartPos++] + ".";
                aFile.ScaleSubnet += iBytes[aStartPos++] + ".";
                aFile.ScaleSubnet += iBytes[aStartPos++];

                //Gap Threshold
                var aUInt16_2Bytes = new byte[2];
                aUInt16_2Bytes[0] = iBytes[aStartPos++];
                aUInt16_2Bytes[1] = iBytes[aStartPos++];
                // The three thresholds are 2-byte groups at offsets 116 to 121, and the remaining
                // memory follows at offsets 122 to 125.
                aFile.ScaleGapThreshold = BCDToInt(aUInt16_2Bytes);

                //Gap Threshold Delta Weight
                aUInt16_2Bytes = new byte[2];
                aUInt16_2Bytes[0] = iBytes[aStartPos++];
                aUInt16_2Bytes[1] = iBytes[aStartPos++];
                aFile.ScaleGapThresholdW = BCDToInt(aUInt16_2Bytes);

                //Peel Threshold
                aUInt16_2Bytes = new byte[2];
                aUInt16_2Bytes[0] = iBytes[aStartPos++];
                aUInt16_2Bytes[1] = iBytes[aStartPos++];
                aFile.ScalePeelThreshold = BCDToInt(aUInt16_2Bytes);

                //Memory Remain
                aUInt32_4Bytes = new byte[4];
                aUInt32_4Bytes[0] = iBytes[aStartPos++];
                aUInt32_4Bytes[1] = iBytes[aStartPos++];
                aUInt32_4Bytes[2] = iBytes[aStartPos++];
                aUInt32_4Bytes[3] = iBytes[aStartPos++];
                aFile.ScaleMemRemain = BCDToInt(aUInt32_4Bytes);

                // This reset skips offsets 126 to 147.
                aStartPos = 148;
                //Model Type
                aFile.ScaleModelType =
                    (YapModelTypes) iBytes[aStartPos++];

                //Preset Type
                aFile.ScalePresetType =
                    (YapPresetTypes) iBytes[aStartPos++];

                //Thermal HD Status
                aFile.ScaleTHDStatus = iBytes[aStartPos++];

                // This reset skips offset 151, so the clean counter is read from offsets 152 to
                // 155.
                aStartPos = 152;
                //Thermal HD Clean Count
                aUInt32_4Bytes = new byte[4];
                aUInt32_4Bytes[0] = iBytes[aStartPos++];
                aUInt32_4Bytes[1] = iBytes[aStartPos++];
                aUInt32_4Bytes[2] = iBytes[aStartPos++];
                aUInt32_4Bytes[3] = iBytes[aStartPos++];
                aFile.ScaleThermalHDCleanCtr = BCDToInt(aUInt32_4Bytes);

                //Mainboard Version number V2
                aFile.ScaleVersionNumberMainboardV2 += ((char) iBytes[aStartPos++]);
                // Offsets 156 to 163 hold eight characters, and the second and fifth are shifted
                // by 0x2E like the first version field.
                aFile.ScaleVersionNumberMainboardV2 += ((char) (iBytes[aStartPos++] + 0x2E)); //'.'
                aFile.ScaleVersionNumberMainboardV2 += ((char) iBytes[aStartPos++]);
                aFile.ScaleVersionNumberMainboardV2 += ((char) iBytes[aStartPos++]);
                aFile.ScaleVersionNumberMainboardV2 += ((char) (iBytes[aStartPos++] + 0x2E)); //'.'
                aFile.ScaleVersionNumberMainboardV2 += ((char) iBytes[aStartPos++]);
                aFile.ScaleVersionNumberMainboardV2 += ((char) iBytes[aStartPos++]);
                aFile.ScaleVersionNumberMainboardV2 += ((char) iBytes[aStartPos++]);

                // Removes only trailing zero characters, so a version shorter than eight
                // characters and padded with zero bytes loses its padding.
                aFile.ScaleVersionNumberMainboardV2 =
                    aFile.ScaleVersionNumberMainboardV2.TrimEnd((char) 0x00);
            }
            catch (Exception ex)
            {
                aFile.IsCorrupted = true;
                // Each read increments aStartPos before the array bounds check, so a read past the
                // end records a position one past the missing byte.
                aFile.CorruptedInfo = "i: " + aStartPos + " - " + ex;
            }
            return aFile;
        }
    }
}
