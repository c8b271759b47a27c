using System;
using System.IO;
using System.Linq;

using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace IngredientEncoding
{
    /// <summary>
    /// Представляет инструмент преобразования внутреннего представления данных вида ингридиента продуктов, в данные пригодные для записи.
    /// </summary>
    internal sealed class IngredientExportJob : Dps5600EncodeJobBase
    {
        /// <summary>
        /// Инициализирует функциональный экземпляр класса <see cref="IngredientExportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public IngredientExportJob(YapDigiDevice.YapDigiAbstractDevice device)
            :
            base(device)
        {

        }

        #region ''EXTENSIONS OF abstract Dps5600EncodeJobBase class

        /// <summary>
        /// Обработать задание управляемого преобразования.
        /// </summary>
        /// <param name="input">Файл источник.</param>
        /// <param name="output">Поток результата.</param>
        public override void ProcessJob(YapDigiFiles.YapDigiAbstractFile input, Stream output)
        {
            // The input must be an ingredient file; any other type makes ingr null and the first
            // member access throws.
            YapDigiFiles.YapDigiIngredientFile ingr = input as YapDigiFiles.YapDigiIngredientFile;
            string line = string.Empty;
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += ",";
            line += "0" + ",";

            line += ingr.IngredientNumber + ",";

            line += Convert.ToByte(ingr.FlagForDeleting).ToString() + ",";

            // Exactly 40 name slots are always written; names after the fortieth are dropped.
            int count = ingr.IngredientNames.Count();
            for (int i = 0; i < 40; i++)
            {
                #region ''''''name

                if (i < count)
                {
                    YapDigiFiles.CustomDataTypes.YapDigiDeviceString ingredientName = ingr.IngredientNames[i];

                    // Each name is cut to 110 characters, counted after quote doubling.
                    int maximumLength = 110;

                    // The escaped text is a copy, so the input name object keeps its quotes.
                    string text = ingredientName.Text.Replace("\"", "\"\"");
                    int textLength = text.Length;
                    if (textLength > maximumLength)
                    {
                        textLength = maximumLength;
                        if (text.Substring(0, textLength).Split('"').Length % 2 == 0) textLength--;
                    }

                    line += ((int)ToDps5600FontSizeType(ingredientName.FontSize)).ToString() + ",";

                    line += "\"";
                    for (int k = 0; k < textLength; k++, maximumLength--)
                    {
                        line += text[k].ToString();
                    }
                    line += "\",";
                }
                else
                {
                    // An unused slot writes an empty font size and an empty text, keeping every
                    // line at the same field count.
                    line += "," + ",";
                }

                #endregion
            }

            // Flushed and not disposed, so the output stream stays open for the caller.
            StreamWriter sw = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }

        #endregion
    }
}
