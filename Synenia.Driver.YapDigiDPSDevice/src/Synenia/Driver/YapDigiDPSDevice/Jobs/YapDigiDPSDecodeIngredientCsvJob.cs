/*
 * Turns one split CSV record into a YapDigiIngredientFile. After three skipped fields it reads the
 * ingredient number and skips one field. It then walks 18 font-size/text pairs and ends with the
 * optional shop group and shop code. Parsing failures are caught, and the record is returned
 * marked corrupted.
 */
using System;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Protocol.Packets;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Декодирование ингредиента
    /// </summary>
    internal sealed class YapDigiDPSDecodeIngredientCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeIngredientCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiIngredientFile information = new YapDigiIngredientFile();
            
            int i = 0;
            try
            {
                i++;
                i++;
                i++;
                information.IngredientNumber = int.Parse(fields[i++]);
                i++;

                // The 18 pairs take fields 5 to 40, two fields per pair, so the shop fields follow
                // at 41 and 42.
                for (int j = 0; j < 18; j++)
                {
                    // A pair is kept only when its size field is not "0" and its text is not
                    // empty. Otherwise both fields are stepped over, so i still advances by two.
                    if (fields[i] != "0" && fields[i+1] != string.Empty)
                    {
                        YapDigiDeviceString packetString = new YapDigiDeviceString()
                        {
                            FontSize = base.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(fields[i++])),
                            Text = fields[i++],
                        };
                        // Kept names are packed without gaps. If the first two pairs are empty and
                        // the third is filled, the third becomes IngredientNames[0].
                        information.IngredientNames.Add(packetString);
                    }
                    else
                    {
                        i += 2;
                    }
                }
                // The shop fields are optional; i moves past the group field whether or not it
                // holds a value, so the next check looks at the shop code field.
                if (fields[i] != string.Empty)
                {
                    information.ShopGroup = int.Parse(fields[i]);
                }
                i++;
                if (fields[i] != string.Empty)
                {
                    information.ShopCode = int.Parse(fields[i++]);
                }
            }
            catch (Exception x)
            {
                information.IsCorrupted = true;
                // Most reads use fields[i++], so the reported i is usually one past the field that
                // failed.
                information.CorruptedInfo = "i: " + i.ToString() + " - " + x.ToString();
            }
            return information;
        }
    }
}
