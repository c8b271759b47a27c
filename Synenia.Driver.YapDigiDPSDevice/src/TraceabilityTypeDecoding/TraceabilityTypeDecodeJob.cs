/*
 * Reads one traceability-type record into a YapDigiTraceabilityTypeFile. It skips three header
 * terms, reads the type number, skips the deletion flag, and builds TypeName from a font-size term
 * and a text term. Any failure returns the file marked corrupted, with the index reached and the
 * exception text.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace TraceabilityTypeDecoding
{
    internal sealed class TraceabilityTypeDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public TraceabilityTypeDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override YapDigiAbstractFile ProcessJob(string data)
        {
            var result = new YapDigiTraceabilityTypeFile();

            int i = 0;
            string[] terms = YapCSVKontroler.Interpretuj(data, ',').ToArray();

            try
            {
                ++i;
                ++i;
                ++i;

                // The type number is the fourth term.
                result.TypeNumber = int.Parse(terms[i++]);
                // Skips the deletion-flag term.
                ++i;

                Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString inne = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                // The font term must be an integer. It is cast to YapDigiDPSFontSizeTypes and
                // converted through GetFontSize.
                inne.FontSize = this.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(terms[i++]));
                inne.Text = terms[i++];
                // TypeName is set only after both terms were read, so a failure here leaves the
                // file's own TypeName in place.
                result.TypeName = inne;
            }
            catch (System.Exception ex)
            {
                result.IsCorrupted = true;
                result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return result;
        }

    }
}
