/*
 * Parses one comma-separated special-message line into a YapDigiSpecialMessageFile, matching
 * SpecialMessageFileSerializer's layout. It skips three fields, reads the message number at index
 * 3 and skips the deletion flag. It then reads font-size/text pairs from index 5 until 40 pairs
 * are done or fewer than two fields remain. Any exception is caught and yields a file flagged as
 * corrupted, keeping the entries parsed so far.
 */
using System;
using System.Linq;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SpecialMessageDecoding
{
    internal sealed class SpecialMessageFileReader :
        Dps5600FormatJob
    {
        public SpecialMessageFileReader(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string lineFromFile)
        {
            YapDigiSpecialMessageFile resultFile =
                new YapDigiSpecialMessageFile();
            int i = 0;
            string[] tab = YapCSVKontroler.Interpretuj(lineFromFile,
                Convert.ToChar(",")).ToArray();
            try
            {
                // omit
                i++;
                //omit
                i++;
                //omit
                i++;
                //(uint) numerkomunikatu

                resultFile.SpecialMessageNumber =
                    Int32.Parse(tab[i++]);
                //omit
                i++;

                //specialmessage (up to the 40 slots the serializer writes)
                for (int j = 0; j < 40 && i + 1 < tab.Length; j++)
                {
                    // A pair counts only if its font size is not "0" and its text is not empty.
                    // Up to 40 pairs are tried, matching the slots the serializer writes.
                    if (tab[i] != "0" && tab[i + 1] != String.Empty)
                    {
                        YapDigiDeviceString name =
                            new YapDigiDeviceString();
                        // A non-numeric font size makes Int32.Parse throw, which sends control to
                        // the catch. The enum cast accepts any integer.
                        name.FontSize = ToFontSizeType(
                            (YapDigiDPS5600FontSizeTypes)(Int32.Parse(
                            tab[i++])));
                        // The loop's bound check guarantees that tab[i+1] exists, so the text read
                        // here cannot fall off the end of the array.
                        name.Text = tab[i++];
                        resultFile.SpecialMessageNames.Add(name);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception exc)
            {
                // The reported i is the field index reached. Since tab[i++] increments before
                // Int32.Parse runs, a bad message number in field 3 shows as "i: 4".
                resultFile.IsCorrupted = true;
                resultFile.CorruptedInfo = "i: " + i.ToString() +
                    " - " + exc.ToString();
            }
            return resultFile;
        }
    }
}
