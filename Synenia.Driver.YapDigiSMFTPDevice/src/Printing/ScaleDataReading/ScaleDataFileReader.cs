/*
 * Decodes a scale status line into its serial number, network addresses, memory and PLU counts and
 * print usage counters. Each value is read from a fixed column position, and the columns in
 * between are skipped. The serial number and addresses are kept as text without checks, while the
 * counts go through int.Parse. On failure the partial result is returned marked corrupted.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Printing.ScaleDataReading
{
    internal sealed class ScaleDataFileReader : SmftpDecodeJobBase
    {
        public ScaleDataFileReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiScaleDataFile toReturn = new YapDigiScaleDataFile();
            int index = 0;
            string[] csv = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                toReturn.ScaleSerialNumber = csv[index++];
                index++;
                index++;
                index++;
                index++;
                index++;
                index++;
                index++;
                // Column layout so far: 0 is the serial number, 1 to 7 are skipped, 8 is the
                // Ethernet address, 9 is the IP address, and 10 to 12 hold the RAM size and PLU
                // counts.
                toReturn.ScaleEthernetAddress = csv[index++];
                toReturn.ScaleIPAddress = csv[index++];
                toReturn.ScaleRAMSize = int.Parse(csv[index++]);
                toReturn.ScaleNumberPLU = int.Parse(csv[index++]);
                toReturn.ScalePLURemain = int.Parse(csv[index++]);
                index++;
                index++;
                index++;
                index++;
                index++;
                index++;
                index++;
                // After columns 13 to 19 are skipped, columns 20 to 23 hold the thermal head and
                // main board counters. A line therefore needs at least 24 columns to decode
                // without being marked corrupted.
                toReturn.ThermalHeadUsageDistance = int.Parse(csv[index++]);
                toReturn.ThermalHeadUsageCutCount = int.Parse(csv[index++]);
                toReturn.MainBoardPrintDistance = int.Parse(csv[index++]);
                toReturn.MainBoardPrintCutCount = int.Parse(csv[index++]);
                index++;
                index++;
                index++;
                index++;
                index++;
                index++;
                index++;
                index++;
            }
            catch (System.Exception ex)
            {
                toReturn.IsCorrupted = true;
                toReturn.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }
            return toReturn;
        }
    }
}
