/*
 * Parses one comma-separated ingredient line into an ingredient file object. It skips the three
 * leading tokens, reads the ingredient number, and skips the deletion flag. It then walks 40 slots
 * of two tokens each (font size code, text) and adds a name for each filled slot. On any exception
 * the object is marked corrupted, with the current token position recorded; names added before the
 * failure stay in the list.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Tools;
using Dps5600Printing;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace IngredientDecoding
{
    /// <summary>
    /// Представляет инструмент загрузки и преобразования данных описывающих ингридиенты продуктов.
    /// </summary>
    internal sealed class IngredientImportJob : Dps5600FormatJob
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="IngredientImportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public IngredientImportJob(YapDigiDevice.YapDigiAbstractDevice device)
            :
            base(device)
        {

        }

        #region ''EXTENSIONS OF abstract Dps5600FormatJob class

        /// <summary>
        /// Обработать задание управляемой загрузки.
        /// </summary>
        /// <param name="input">Данные источник.</param>
        /// <returns>Сгенерированный файл, содержащий информацию из источника.</returns>
        public override YapDigiFiles.YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiFiles.YapDigiIngredientFile ingr = new YapDigiFiles.YapDigiIngredientFile();
            int position = 0;

            string[] csvtokens = YapCSVKontroler.Interpretuj(input, ',').ToArray();
            try
            {
                position++;
                position++;
                position++;
                ingr.IngredientNumber = Int32.Parse(csvtokens[position++]);
                position++;

                // Slot i starts at token 5 + 2i, so slot 39 uses tokens 83 and 84. A line with
                // fewer than 85 tokens ends in the catch block.
                for (int i = 0; i < 40; i++)
                {
                    // A slot counts as empty when its font code is "0" or its text is empty. This
                    // matches the two empty tokens the export side writes for unused slots.
                    if (csvtokens[position] != "0" &&
                        csvtokens[position + 1] != string.Empty)
                    {
                        YapDigiFiles.CustomDataTypes.YapDigiDeviceString igd = new YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                        igd.FontSize = ToFontSizeType((Synenia.Driver.YapDigiDPS5600Device.Enums.YapDigiDPS5600FontSizeTypes)Int32.Parse(csvtokens[position++]));

                        igd.Text = csvtokens[position++];
                        ingr.IngredientNames.Add(igd);
                    }
                    else
                    {
                        // Both tokens of an empty slot are skipped so the next slot stays aligned
                        // on its pair.
                        position += 2;
                    }
                }
            }
            catch (Exception exc)
            {
                ingr.IsCorrupted = true;
                ingr.CorruptedInfo = "i: " + position.ToString() + " - " + exc.ToString();
            }

            return ingr;
        }

        #endregion
    }
}
