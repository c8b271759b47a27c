/*
 * Parses one comma-separated nutrition line into a nutrition file object. After the leading tokens
 * and the number, it reads five flag/value pairs and keeps only serving size and serving
 * container. It then walks 49 nutrition fields, each a group of flag, value, unit and percent.
 * Each field whose flag is "0" is added, and field Grassi adds a second entry read from the group
 * after it. Numbers are parsed with the invariant culture. Any exception marks the object
 * corrupted, records the token position, and keeps the fields added so far.
 */
using System;
using System.Globalization;
using System.Linq;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Tools;
using Dps5600Printing;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace NutritionDecoding
{
    /// <summary>
    /// Представляет инструмент загрузки и преобразования данных описывающих пищевую ценность продуктов.
    /// </summary>
    internal sealed class NutritionImportJob : Dps5600FormatJob
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="NutritionImportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public NutritionImportJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            YapDigiFiles.YapDigiNutritionFile ipl = new YapDigiFiles.YapDigiNutritionFile();
            int position = 0;

            string[] csvtokens = YapCSVKontroler.Interpretuj(input, ',').ToArray();
            try
            {
                // Tokens 0 to 2 are skipped, token 3 is the number, and tokens 4 and 5 are
                // skipped; the pairs start at token 6.
                position++;
                position++;
                position++;
                ipl.NutritionNumber = Int32.Parse(csvtokens[position++]);
                position++;
                position++;

                // A flag of "0" means the value token that follows is present. Any other flag
                // skips that value, so each pair always takes two tokens.
                if (csvtokens[position++] == "0")
                {
                    ipl.ServingSize = csvtokens[position++];
                }
                else
                {
                    position++;
                }

                if (csvtokens[position++] == "0")
                {
                    ipl.ServingContainer = csvtokens[position++];
                }
                else
                {
                    position++;
                }

                // The third to fifth pairs are read or skipped only to keep the position aligned;
                // their values are not stored. After the five pairs, the position is 16.
                if (csvtokens[position++] == "0")
                {
                    string dummy = csvtokens[position++];
                }
                else
                {
                    position++;
                }

                if (csvtokens[position++] == "0")
                {
                    string dummy = csvtokens[position++];
                }
                else
                {
                    position++;
                }

                if (csvtokens[position++] == "0")
                {
                    string dummy = csvtokens[position++];
                }
                else
                {
                    position++;
                }

                // Field i takes the enum value i + 1, so field 0 becomes value 1. With no Grassi
                // present, field i starts at token 16 + 4i.
                for (int i = 0; i < 49; i++)
                {
                    YapDigiFiles.CustomDataTypes.YapDigiNutritionField field = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                    if (csvtokens[position++] == "0")//not omitted
                    {
                        field.FieldName = (Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames)(i + 1);
                        // The invariant culture expects a dot as the decimal separator, so "12.5"
                        // parses the same under any system locale.
                        field.NumericValue = Double.Parse(csvtokens[position++], CultureInfo.InvariantCulture);
                        position++;//unit
                        // A percent sign is removed before parsing; parsing uses the invariant
                        // culture.
                        field.PercentageValue = Double.Parse(csvtokens[position++].Replace("%", string.Empty), CultureInfo.InvariantCulture);

                        ipl.Fields.Add(field);

                        // The unit is set after Add and still reaches the stored entry, because
                        // the field is a class instance. Grassi consumes 4 more tokens: one
                        // skipped token, a value, a skipped unit and a percent. This second entry
                        // gets unit g, while the first gets Percent.
                        if (field.FieldName == YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Grassi)
                        {
                            field.NumericValueUnitSymbol = YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes.Percent;
                            field = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                            field.FieldName = (Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames)(i + 1);
                            position++;
                            field.NumericValue = Double.Parse(csvtokens[position++], CultureInfo.InvariantCulture);
                            position++;//unit
                            field.PercentageValue = Double.Parse(csvtokens[position++].Replace("%", string.Empty), CultureInfo.InvariantCulture);
                            field.NumericValueUnitSymbol = YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes.g;

                            ipl.Fields.Add(field);
                        }
                    }
                    else
                    {
                        // An omitted field skips its value, unit and percent tokens. An omitted
                        // Grassi advances by these three only, not by the extra group read above.
                        position += 3;
                    }
                }
            }
            catch (Exception exc)
            {
                ipl.IsCorrupted = true;
                ipl.CorruptedInfo = "i: " + position.ToString() + " - " + exc.ToString();
            }

            return ipl;
        }

        #endregion
    }
}
