/*
 * Writes a YapDigiIngredientFile as one CSV line. It starts with today's date, an empty field,
 * "0", the ingredient number and the delete flag. Then come 18 font-size/quoted-text slots and two
 * empty trailing fields. The layout matches the field positions YapDigiDPSDecodeIngredientCsvJob
 * reads, so the two must change together.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Кодирование ингредиента
    /// </summary>
    internal sealed class YapDigiDPSEncodeIngredientCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeIngredientCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            YapDigiIngredientFile file = supportedFile as YapDigiIngredientFile;

            string dataString = string.Empty;

            dataString += DateTime.Now.ToString("yyyyMMdd") + ",";
            dataString += "" + ",";
            dataString += "0" + ",";
            dataString += file.IngredientNumber.ToString() + ",";
            dataString += Convert.ToByte(file.FlagForDeleting).ToString() + ",";

            // Names beyond the eighteenth are not written. Each written name has its quotes
            // doubled and is cut to 100 characters.
            for (int j = 0; j < 18; j++)
            {
                if (j < file.IngredientNames.Count)
                {
                    int finalMaxChars = 100;
                    Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString text = file.IngredientNames[j];
                    // The escaped name is kept in a local copy; the record's own string is left as is.
                    string textValue = text.Text.Replace("\"", "\"\"");

                    int textLength = textValue.Length;
                    // Replacing one character with another keeps the length counted above, so the
                    // cut stays correct on DPS3600 devices.
                    if (base.Device.DeviceType == "DPS3600")
                    {
                        textValue = textValue.Replace('°', '\'');
                    }

                    if (textLength > finalMaxChars) { textLength = finalMaxChars; }

                    dataString += ((int)base.GetFontSize(text.FontSize)).ToString() + ",";
                    dataString += "\"";
                    int k = 0;
                    while (k < textLength)
                    {
                        dataString += "" + textValue[k];
                        k++;
                        finalMaxChars--;
                    }
                    dataString += "\",";
                }
                else
                {
                    // A missing slot writes two empty fields, which the decoder steps over because
                    // the text field is empty.
                    dataString += ",,";
                }
            }
            // Shop group and shop code are written empty, so decoding this line leaves both unset.
            dataString += ",";
            dataString += ",";

            System.IO.StreamWriter sw = new System.IO.StreamWriter(dataStream, base.CharacterEncoding);
            sw.WriteLine(dataString);
            sw.Flush();
        }
    }
}
