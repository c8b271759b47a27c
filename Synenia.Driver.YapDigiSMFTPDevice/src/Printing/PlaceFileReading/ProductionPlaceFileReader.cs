/*
 * Decodes a production place line into a place number and at most one place name. Columns 1 and 2
 * are skipped, then a font size and text pair is read. On failure the partial result is returned
 * marked corrupted.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Printing.PlaceFileReading
{
    internal sealed class ProductionPlaceFileReader : SmftpDecodeJobBase
    {
        public ProductionPlaceFileReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiProductionPlaceFile toReturn = new YapDigiProductionPlaceFile();
            int index = 0;
            string[] csv = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                toReturn.PlaceNumber = int.Parse(csv[index++]);
                index++;
                index++;

                // The loop runs once, so each line adds at most one entry to PlaceNames.
                for (int p = 0; p < 1; p++)
                {
                    // The text column, one past the font size, decides whether a name is present.
                    // An empty text skips the pair without parsing the size, and a missing text
                    // column throws and marks the result corrupted.
                    if (csv[index + 1] != string.Empty)
                    {
                        var toAdd = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                        toAdd.FontSize = MapFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(csv[index++]));
                        toAdd.Text = csv[index++];
                        toReturn.PlaceNames.Add(toAdd);
                    }
                    else
                    {
                        index += 2;
                    }
                }
            }
            catch (System.Exception ex)
            {
                toReturn.IsCorrupted = true;
                toReturn.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }
            return toReturn;
        }
    }
}
