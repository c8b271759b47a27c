using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace TrayDecoding
{
    /// <summary>
    /// Decodes a tray line: header, name, two tares, one skipped column, then seven optional
    /// wrapping settings.
    /// </summary>
    internal sealed class TrayDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TrayDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string data)
        {
            var result = new YapDigiTrayFile();

            int i = 0;
            string[] terms = YapCSVKontroler.Interpretuj(data, ',').ToArray();

            try
            {
                // Skips the date, company number and fixed "0" columns.
                ++i;
                ++i;
                ++i;

                result.TrayNumber = int.Parse(terms[i++]);

                // Skips the delete flag.
                ++i;

                result.TrayName = terms[i++];
                result.TrayTare = int.Parse(terms[i++]);
                result.WrapTare = int.Parse(terms[i++]);

                // Skips the column the encoder fills with TrayNumber.
                ++i;

                // An empty column leaves the property at its default and is passed over, so each
                // following setting is still read from its own column.
                if (terms[i] != string.Empty)
                {
                    result.TrayType = (YapTrayType)int.Parse(terms[i++]);
                }
                else
                {
                    ++i;
                }
                if (terms[i] != string.Empty)
                {
                    result.TrayWidth = int.Parse(terms[i++]);
                }
                else
                {
                    ++i;
                }
                if (terms[i] != string.Empty)
                {
                    result.TrayDepth = int.Parse(terms[i++]);
                }
                else
                {
                    ++i;
                }
                if (terms[i] != string.Empty)
                {
                    result.TrayHeight = int.Parse(terms[i++]);
                }
                else
                {
                    ++i;
                }
                if (terms[i] != string.Empty)
                {
                    result.FilmLength = (YapFilmLengthTypes)int.Parse(terms[i++]);
                }
                else
                {
                    ++i;
                }
                if (terms[i] != string.Empty)
                {
                    result.FilmTension = (YapFilmTensionTypes)int.Parse(terms[i++]);
                }
                else
                {
                    ++i;
                }
                if (terms[i] != string.Empty)
                {
                    result.WrappingSpeed = (YapWrappingSpeedTypes)int.Parse(terms[i++]);
                }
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
