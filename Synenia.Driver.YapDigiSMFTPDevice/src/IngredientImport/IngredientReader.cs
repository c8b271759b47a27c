/*
 * Parses one ingredient CSV line into a record holding at most one name. Field 0 is the number,
 * fields 1 and 2 (line counter and delete flag) are skipped, and then come a font-size field and a
 * text field.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace IngredientImport
{
    internal sealed class IngredientReader : SmftpDecoding.SmftpDecodeJobBase
    {
        public IngredientReader(YapDigiAbstractDevice device) : base(device) { }
        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiIngredientFile file = new YapDigiIngredientFile();
            int i = 0;
            string[] fields = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                file.IngredientNumber = int.Parse(fields[i++]);
                i++;
                i++;
                for (int k = 0; k < 1; k++)
                {
                    // fields[i + 1] is the name text, so an empty name adds nothing; a line with
                    // fewer than five fields throws here and is marked corrupted.
                    if (fields[i + 1] != string.Empty)
                    {
                        YapDigiDeviceString name = new YapDigiDeviceString();
                        // The font field is cast to the SMFTP font-size enum and mapped back by
                        // the base-class MapFontSize.
                        name.FontSize = MapFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(fields[i++]));
                        name.Text = fields[i++];
                        file.IngredientNames.Add(name);
                    }
                    else
                    {
                        i += 2;
                    }
                }
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
