/*
 * Parses one comma-separated second-text line into a YapDigiSecondTextFile, following the field
 * order SecondTextFileSerializer writes. It skips three leading fields, reads the text number,
 * skips the deletion flag, then examines five font-size/text pairs and keeps the filled ones. Any
 * exception is caught and turned into a file flagged as corrupted. Whatever was parsed before the
 * failure stays in the file.
 */
using System;
using System.Linq;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace SecondTextDecoding
{
    internal sealed class SecondTextFileReader :
        Dps5600FormatJob
    {
        public SecondTextFileReader(
            YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string lineFromFile)
        {
            YapDigiSecondTextFile resultFile = new
                YapDigiSecondTextFile();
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
                //(uint) TextNumber
                resultFile.TextNumber = Int32.Parse(tab[i++]);
                //omit
                i++;

                //text (for now ST names max 5 items)
                for (int j = 0; j < 5; j++)
                {
                    // A pair is kept only when its font size is not "0" and its text is not empty,
                    // so the ",," slots the serializer writes for unused entries are skipped. Both
                    // fields are indexed without a length check. A line with too few fields
                    // therefore throws IndexOutOfRangeException and ends in the catch.
                    if (tab[i] != "0" && tab[i + 1] != String.Empty)
                    {
                        YapDigiDeviceString name =
                            new YapDigiDeviceString();
                        name.FontSize = ToFontSizeType(
                            (YapDigiDPS5600FontSizeTypes)(Int32.Parse(
                            tab[i++])));
                        name.Text = tab[i++];
                        resultFile.TextNames.Add(name);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception exc)
            {
                // The recorded i is the field index reached. After a failed Int32.Parse(tab[i++]),
                // i already points one past the bad field; a non-numeric text number, for example,
                // gives "i: 4".
                resultFile.IsCorrupted = true;
                resultFile.CorruptedInfo = "i: " + i.ToString() +
                    " - " + exc.ToString();
            }
            return resultFile;
        }
    }
}
