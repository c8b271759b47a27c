/*
 * Turns one comma-separated text record into a YapDigiTextFile. It reads in the same order as the
 * special-message decoder: three skipped header terms, the text number, a skipped deletion flag,
 * then 18 font-size/text slots that become TextNames entries. After the slots, i is moved past 18
 * more terms without reading them; these match the "0" fields TextEncodeJob appends. Any exception
 * marks the returned file as corrupted.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace TextDecoding
{
    internal sealed class TextDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public TextDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override YapDigiAbstractFile ProcessJob(string data)
        {
            var result = new YapDigiTextFile();
            int i = 0;
            string[] terms = YapCSVKontroler.Interpretuj(data, ',').ToArray();

            try
            {
                ++i;
                ++i;
                ++i;

                result.TextNumber = int.Parse(terms[i++]);

                ++i;

                for (int number = 0; number < 18; ++number)
                {
                    // A slot is kept only if its font term is not "0" and its text is non-empty.
                    // Every slot consumes two terms, so positions stay aligned.
                    if (terms[i] != "0" && terms[i + 1] != System.String.Empty)
                    {
                        var subitemObject = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                        // The font term must be an integer. It is cast to YapDigiDPSFontSizeTypes
                        // and converted through GetFontSize.
                        subitemObject.FontSize = this.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(terms[i++]));
                        subitemObject.Text = terms[i++];
                        result.TextNames.Add(subitemObject);
                    }
                    else
                    {
                        i += 2;
                    }
                }
                // These terms are never indexed, so a record that stops right after the 18 slots
                // still decodes without an error.
                for (int number = 0; number < 18; ++number)
                {
                    ++i;
                }
            }
            catch (System.Exception ex)
            {
                result.IsCorrupted = true;
                // Records how far i had got, next to the exception text.
                result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return result;
        }

    }
}
