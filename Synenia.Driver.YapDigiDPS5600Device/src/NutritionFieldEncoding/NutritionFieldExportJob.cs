/*
 * Writes one nutrition field as a single comma-separated line in the device encoding. The fields
 * are the date, an empty field, 0, a record number, a 0/1 deletion flag, a fixed font size code
 * and the quoted custom field name. Quotes in the name are doubled, and the name is cut to 110
 * escaped characters without splitting a doubled quote.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace NutritionFieldEncoding
{
    /// <summary>
    /// Представляет инструмент преобразования внутреннего представления данных вида полей пищевой ценности продуктов, в данные пригодные для записи.
    /// </summary>
    internal sealed class NutritionFieldExportJob : Dps5600EncodeJobBase
    {
        /// <summary>
        /// Инициализирует функциональный экземпляр класса <see cref="NutritionFieldExportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public NutritionFieldExportJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            // The field object itself is the input file here; it is cast from the abstract file
            // type.
            YapDigiFiles.CustomDataTypes.YapDigiNutritionField mg = input as YapDigiFiles.CustomDataTypes.YapDigiNutritionField;
            string ts = string.Empty;
            ts += DateTime.Now.ToString("yyyyMMdd") + ",";
            ts += ",";
            ts += "0" + ",";

            // Only the Grassi entry with the Percent unit writes RecordNumber unchanged; every
            // other field writes it plus one. For example, RecordNumber 4 is written as 5, or as 4
            // for the percent Grassi entry.
            if (mg.FieldName == YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Grassi &&
                mg.NumericValueUnitSymbol == YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes.Percent)
            {
                ts += (mg.RecordNumber).ToString() + ",";
            }
            else
            {
                ts += (mg.RecordNumber + 1).ToString() + ",";
            }
            ts += Convert.ToByte(mg.FlagForDeleting).ToString() + ",";

            // The font size is always the finer specified print size, whatever the field holds.
            ts += (int)ToDps5600FontSizeType(YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes.FinerSpecifiedPrintFontSize) + ",";

            #region ''''customname

            int maximumLength = 110;

            string toprint = mg.CustomFieldName;
            toprint = toprint.Replace("\"", "\"\"");

            // An odd quote count in the 110-character prefix means a doubled quote would be split,
            // so one character is dropped. For example, 109 letters and one quote escape to 111
            // characters, and 109 are kept.
            int actuall = toprint.Length;
            if (actuall > maximumLength)
            {
                actuall = maximumLength;
                if (toprint.Substring(0, actuall).Split('"').Length % 2 == 0) actuall--;
            }

            ts += "\"";
            for (int i = 0; i < actuall; i++, maximumLength--)
            {
                ts += toprint[i].ToString();
            }
            ts += "\",";

            #endregion

            // Flush moves the line into output; disposing the writer would also close that stream.
            StreamWriter sw = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            sw.WriteLine(ts);
            sw.Flush();
        }

        #endregion
    }
}
