/*
 * Turns one comma-separated special-message record into a YapDigiSpecialMessageFile.
 * YapCSVKontroler.Interpretuj splits the text into terms, and a single running index i walks them
 * in fixed order: three header terms, the message number, one more header term, then 18
 * font-size/text slots that become SpecialMessageNames entries. Any exception stops parsing, and
 * the partly filled file is returned marked corrupted.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace SpecialMessageDecoding
{
    internal sealed class SpecialMessageDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public SpecialMessageDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override YapDigiAbstractFile ProcessJob(string data)
        {
            var result = new YapDigiSpecialMessageFile();
            int i = 0;
            string[] terms = YapCSVKontroler.Interpretuj(data, ',').ToArray();

            try
            {
                // The first three terms are stepped over unread; the encode job writes the date,
                // an empty field and "0" in these places.
                ++i;
                ++i;
                ++i;

                result.SpecialMessageNumber = int.Parse(terms[i++]);

                // Skips the deletion-flag term that follows the number.
                ++i;

                // Each of the 18 slots advances i by exactly two, whether it is kept or not, so
                // later slots stay aligned. A slot is kept only when its font term is not "0" and
                // its text is non-empty, so terms "0","ABC" and "2","" are both dropped.
                for (int number = 0; number < 18; ++number)
                {
                    if (terms[i] != "0" && terms[i + 1] != System.String.Empty)
                    {
                        var subitemObject = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                        subitemObject.FontSize = this.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(terms[i++]));
                        subitemObject.Text = terms[i++];
                        result.SpecialMessageNames.Add(subitemObject);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (System.Exception ex)
            {
                result.IsCorrupted = true;
                // The value of i is included so the position reached in the record can be found
                // when reading the error.
                result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return result;
        }

    }
}
