/*
 * Parses one comma-separated preset key record into a YapDigiPresetKeyFile by reading fields at
 * fixed positions. These positions match the line PresetKeyExportJob writes: preset number at
 * index 3, then page, X, Y, status, color and key switch from index 6. Any parse or index failure
 * is caught and marks the returned file as corrupted instead of throwing.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Dps5600Printing;

namespace PresetKeyDecoding
{
    /// <summary>
    /// Konvertor YAP 005E Preset &amp; Key souboru do YAP digi simkoveho formatu
    /// </summary>
    sealed class PresetKeyImportJob : Dps5600FormatJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PresetKeyImportJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string txt)
        {
            // The same object is returned whether parsing succeeds or fails, so fields read before
            // a failure keep their values.
            YapDigiPresetKeyFile plu = new YapDigiPresetKeyFile();

            int itemOffset = 0;

            var items = YapCSVKontroler.Interpretuj(txt, ',').ToArray();
            try
            {
                itemOffset++; // date etc.
                itemOffset++;
                itemOffset++;

                plu.PresetNumber = int.Parse(items[itemOffset++]);

                itemOffset++;
                itemOffset++;

                plu.PageNumber = int.Parse(items[itemOffset++]);
                plu.PositionX = int.Parse(items[itemOffset++]);
                plu.PositionY = int.Parse(items[itemOffset++]);

                // The status is read as the device's numeric status and then mapped to the shared
                // preset status type.
                plu.PresetStatus = GetPresetStatusType((YapDigiDPSPresetStatusTypes)int.Parse(items[itemOffset++]));

                plu.PresetColor = (Synenia.Driver.YapDigiFiles.Enums.YapPresetColorTypes)int.Parse(items[itemOffset++]);
                plu.PresetKeySwitch = int.Parse(items[itemOffset++]);
                itemOffset++;
                itemOffset++;
                itemOffset++;
            }
            catch (Exception ex)
            {
                plu.IsCorrupted = true;
                // itemOffset has already moved past the field being read when the exception
                // happens. For example, a non-numeric Y value at index 8 is reported as "i: 9".
                plu.CorruptedInfo = "i: " + itemOffset.ToString() + " - " + ex.ToString();
            }

            return plu;
        }
    }
}
