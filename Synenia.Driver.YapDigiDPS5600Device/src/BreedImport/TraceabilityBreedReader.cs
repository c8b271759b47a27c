/*
 * Turns one comma-separated breed record into a YapDigiTraceabilityBreedFile by reading fields at
 * fixed positions: the breed number at index 3, the font-size code at index 5 and the name at
 * index 6. A short or malformed line never escapes as an exception. It comes back as a partly
 * filled file with IsCorrupted set.
 */
using System;
using System.Linq;
using Dps5600Printing;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPS5600Device;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace BreedImport
{
    internal sealed class TraceabilityBreedReader : Dps5600FormatJob
    {
        public TraceabilityBreedReader(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string jobLine)
        {
            YapDigiTraceabilityBreedFile tfile = new YapDigiTraceabilityBreedFile();
            int param = 0;
            string[] headers = YapCSVKontroler.Interpretuj(jobLine, ',').ToArray();
            try
            {
                // Indexes 0 to 2 are passed over; the writers fill them with the date, an empty
                // type and line number 0.
                param++;
                param++;
                param++;
                tfile.BreedNumber = int.Parse(headers[param++]);
                // Index 4, the delete flag in the written layout, is not read.
                param++;
                YapDigiDeviceString breed = new YapDigiDeviceString();
                breed.FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)(int.Parse(headers[param++])));
                breed.Text = headers[param++];
                tfile.BreedName = breed;
            }
            catch (Exception Exception)
            {
                tfile.IsCorrupted = true;
                // Each read uses param++, so param is already one past the failing field: a line
                // with a non-numeric breed number reports "i: 4".
                tfile.CorruptedInfo = "i: " + param.ToString() + " - " + Exception;
            }


            return tfile;
        }
    }
}
