/*
 * Parses one comma-separated record into a YapDigiTraceabilityBreedFile. The breed number comes
 * from column D, and the name is built from F (a font size code mapped by the inherited
 * GetFontSize) and G (the text). Columns A, B, C and E are skipped by advancing index.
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

namespace App.Jobs.BreedDecode
{
    internal sealed class TraceabilityBreedDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TraceabilityBreedDecodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string csv)
        {
            var file = new YapDigiTraceabilityBreedFile();

            var index = 0;
            var csvs  = YapCSVKontroler.Interpretuj(csv, ',').ToArray();

            try
            {
                index++; //A
                index++; //B
                index++; //C
                file.BreedNumber = int.Parse(csvs[index++]); //D
                index++; //E
                // The name object is assigned to the file only after both F and G succeed, so a
                // failure leaves BreedName as the file object set it.
                var cs = new YapDigiDeviceString();
                cs.FontSize = GetFontSize((YapDigiDPSFontSizeTypes) int.Parse(csvs[index++])); //F
                cs.Text     = csvs[index++];                                                    //G
                file.BreedName = cs;                                                            //G
            }
            catch (Exception e)
            {
                file.IsCorrupted   = true;
                // index is one past the failing column, since csvs[index++] advances before the
                // parse: a non-numeric F reports "i: 6".
                file.CorruptedInfo = "i: " + index + " - " + e;
            }

            return file;
        }
    }
}
