/*
 * Parses one comma-separated allergen record into a YapDigiAllergenFile: the number from D, the
 * font size from F and the text from G. A style column N is then mapped to one of Underline,
 * Invert or Frame, and the column after it can add Bold. Columns A, B, C, E and the one after G
 * are skipped. Any parse or index error marks the file corrupted and keeps the fields already set.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace App.Jobs.AllergenDecode
{
    internal sealed class AllergenDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AllergenDecodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string csv)
        {
            var file = new YapDigiAllergenFile();

            var index = 0;
            // Columns are read only by position, so the record must keep this order; a short array
            // throws IndexOutOfRangeException, which the catch below records.
            var csvs  = YapCSVKontroler.Interpretuj(csv, ',').ToArray();

            try
            {
                index++; //A
                index++; //B
                index++; //C
                file.AllergenNumber = int.Parse(csvs[index++]); //D
                index++;                                                        //E
                file.CharacterSize = GetFontSize((YapDigiDPSFontSizeTypes) int.Parse(csvs[index++])); //F
                file.OriginalText  = csvs[index++];                                                   //G
                index++;

                // Only one style is kept from this field, checked in the order Underline, then Invert,
                // then Frame. Underline's code 3 holds the Frame and Invert bits, so it is checked
                // first; the encode side writes Frame 1, Invert 2, Underline 3.
                var stylePodzialki = (YapDigiDPSFontStyleTypes) int.Parse(csvs[index++]); //N
                if ((stylePodzialki & YapDigiDPSFontStyleTypes.Underline) == YapDigiDPSFontStyleTypes.Underline)
                    file.FontStyle = YapFontStyleTypes.Underline;
                else if ((stylePodzialki & YapDigiDPSFontStyleTypes.Invert) == YapDigiDPSFontStyleTypes.Invert)
                    file.FontStyle = YapFontStyleTypes.Invert;
                else if ((stylePodzialki & YapDigiDPSFontStyleTypes.Frame) == YapDigiDPSFontStyleTypes.Frame)
                    file.FontStyle = YapFontStyleTypes.Frame;

                // This second style column only contributes the Bold bit. It is OR-ed onto the
                // style chosen above, or onto the file's initial FontStyle when N matched none, so
                // Underline and Bold can both be set.
                stylePodzialki = (YapDigiDPSFontStyleTypes) int.Parse(csvs[index++]); //N/2
                if ((stylePodzialki & YapDigiDPSFontStyleTypes.Bold) == YapDigiDPSFontStyleTypes.Bold)
                    file.FontStyle |= YapFontStyleTypes.Bold;
            }
            catch (Exception e)
            {
                file.IsCorrupted   = true;
                // index already counts the column being read, so its value is one past the
                // failure: a bad N reports "i: 9".
                file.CorruptedInfo = "i: " + index + " - " + e;
            }

            return file;
        }
    }
}
