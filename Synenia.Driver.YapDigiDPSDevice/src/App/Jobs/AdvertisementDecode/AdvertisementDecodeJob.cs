/*
 * Turns one comma-separated device record into a YapDigiAdvertisementFile. The number comes from
 * column D and a single name from F (font size) and G (text), while A, B, C, E and H are skipped.
 * Parse or index errors are caught and stored on the returned file.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace App.Jobs.AdvertisementDecode
{
    internal sealed class AdvertisementDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdvertisementDecodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string csv)
        {
            var file = new YapDigiAdvertisementFile();

            var index = 0;
            var csvs  = YapCSVKontroler.Interpretuj(csv, ',').ToArray();

            try
            {
                index++; //A
                index++; //B
                index++; //C
                file.AdvertisementNumber = int.Parse(csvs[index++]); //D
                index++;                                                            //E

                // The entry is added before F is parsed, so a failing F leaves it in the list
                // without a font size or text.
                file.AdvertisementNames.Add(new YapDigiDeviceString());
                file.AdvertisementNames[0].FontSize = GetFontSize((YapDigiDPSFontSizeTypes) int.Parse(csvs[index++])); //F
                file.AdvertisementNames[0].Text     = csvs[index++]; //G
                index++; //H
            }
            catch (Exception e)
            {
                file.IsCorrupted   = true;
                // Because csvs[index++] advances index before the parse or read fails, index
                // points one past the bad column: a non-numeric D reports "i: 4".
                file.CorruptedInfo = "i: " + index + " - " + e;
            }

            return file;
        }
    }
}
