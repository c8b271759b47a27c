using System;
using System.Linq;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SecondNameDecoding
{
    /// <summary>
    /// Reads a second-name line written in the serializer's field order.
    /// </summary>
    internal sealed class SecondNameFileReader :
        Dps5600FormatJob
    {
        public SecondNameFileReader(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Any parse or index failure is caught. The file is then returned marked as corrupted
        /// instead of throwing.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string lineFromFile)
        {
            YapDigiSecondNameFile resultFile = new
                YapDigiSecondNameFile();
            int i = 0;
            // Fields are split on commas by the project's CSV helper.
            string[] tab = YapCSVKontroler.Interpretuj(lineFromFile,
                Convert.ToChar(",")).ToArray();
            // The first three fields (date, stalls, data identification) are skipped. Field 3 is
            // the number, and field 4, the delete flag, is skipped.
            try
            {
                // omit
                i++;
                //omit
                i++;
                //omit
                i++;
                //(uint) number

                resultFile.Number = Int32.Parse(tab[i++]);
                //omit
                i++;

                //text (up to the 40 slots the serializer writes)
                for (int j = 0; j < 40 && i + 1 < tab.Length; j++)
                {
                    // A pair counts as a name only if its font size is not "0" and its text is not
                    // empty. Up to 40 pairs are tried, matching the slots the serializer writes.
                    if (tab[i] != "0" && tab[i + 1] != String.Empty)
                    {
                        YapDigiDeviceString name =
                            new YapDigiDeviceString();
                        // The font size is stored before the text, so it is read first.
                        name.FontSize = ToFontSizeType(
                            (YapDigiDPS5600FontSizeTypes)(Int32.Parse(
                            tab[i++])));
                        name.Text = tab[i++];
                        resultFile.Names.Add(name);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception exc)
            {
                resultFile.IsCorrupted = true;
                // Records the field index reached when the failure happened, to show where parsing
                // stopped.
                resultFile.CorruptedInfo = "i: " + i.ToString() +
                    " - " + exc.ToString();
            }
            return resultFile;
        }
    }
}
