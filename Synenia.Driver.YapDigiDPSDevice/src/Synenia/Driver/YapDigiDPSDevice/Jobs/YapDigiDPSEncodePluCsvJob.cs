using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Кодирование записи PLU в строку CSV.
    /// </summary>
    internal sealed class YapDigiDPSEncodePluCsvJob :
        YapDigiDPSAbstractEncodeJob
    {
        #region Constructors

        public YapDigiDPSEncodePluCsvJob(YapDigiAbstractDevice device) : base(device) { }

        #endregion

        #region Public Methods

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // The cast yields null for any other file type, and the first member access then
            // throws; only a product record may be passed here.
            YapDigiPluFile plu = supportedFile as YapDigiPluFile;

            string line = String.Empty;

            //Дата изменения - 1
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            //Время изменения - 2
            line += ",";
            //Тип изменений - 3
            line += "0,";
            //Номер PLU - 4
            line += plu.PLUNumber + ",";
            //Тип удаления - 5
            line += Convert.ToByte(plu.FlagForDeleting) + ",";

            //Тип штрих кода - 6
            YapDigiDPSBarcodeFormatTypes barcodeType =
                GetBarcodeFormatType(plu.BarcodeFormat, plu.BarcodeRightSide);
            // This field carries the barcode data itself, and its format number follows in the
            // next field.
            line += GetEanData(plu.EANData, barcodeType) + ",";
            //Запись # системного штриха - 7
            if (plu.BarcodeFormat != YapBarcodeFormatTypes.None)
            {
                // With no barcode format the format field is left empty rather than written as a
                // number.
                line += (int)barcodeType + ",";
            }
            else
            {
                line += ",";
            }

            //Текст - 8-17
            int textsCount = plu.CommodityTexts.Count;
            // Exactly five text slots are always written, two fields each, so later field
            // positions stay fixed; missing texts become two empty fields and texts past the fifth
            // are dropped.
            for (int k = 0; k < 5; k++)
            {
                if (k < textsCount)
                {
                    //Размер печати текста - 8,10,12,14,16
                    int maxLit = 100;
                    YapDigiDeviceString textLine = plu.CommodityTexts[k];
                    // Embedded quotes are doubled so the text can sit inside a quoted CSV field,
                    // and the doubling counts toward the 100-character cap. The doubled text is a
                    // local copy, so the caller's text is left as it is.
                    string text = textLine.Text.Replace("\"", "\"\"");
                    int textLenght = text.Length;
                    if (Device.DeviceType == "DPS3600")
                    {
                        // Only this model gets the degree sign replaced by an apostrophe; other
                        // models receive it unchanged.
                        text = text.Replace('°', '\x27');
                    }
                    // Text is cut at 100 characters, so a 120-character text keeps its first 100;
                    // the cut is one shorter where it would split a doubled quote pair.
                    if (textLenght > maxLit) textLenght = maxLit;
                    if (text.Substring(0, textLenght).Split('"').Length % 2 == 0) textLenght--;
                    line += (int)GetFontSize(textLine.FontSize) + ",";
                    line += "\"";
                    for (int i = 0; i < textLenght; i++)
                    {
                        line += text[i];
                        // maxLit is only decremented here and never read again after the cap.
                        maxLit--;
                    }
                    line += "\",";
                }
                else
                {
                    line += ",,";
                }
            }

            //Метод взвешивания - 18 (not used by firmware)
            line += plu.MainGroupCode + ",";

            //Взвешиваемая позиция - 19
            if (plu.IsWeighted) line += "0,";
            else line += "4,";

            //Единица измерения - 20 (not used by firmware)
            line += ",";

            //Цена продажи - 21
            line += plu.UnitPrice + ",";
            //Стоимость - 22
            line += ",";
            //Фиксированный вес - 23
            line += ",";

            //Единица продажи - 24
            line += (int)GetQuantitySymbolType(plu.QuantitySymbolType) + ",";
            //Колличество - 25
            line += plu.Quantity + ",";

            //Зарезервированная тара - 26
            line += plu.PLUTare + ",";

            //Упакован - 27
            if (plu.PackedDate > -1)
            {
                // A date value of -1 or less means the date is off: the flag field gets 0 and the
                // value field is left empty, keeping the field count the same on both branches.
                line += "1,";
                line += plu.PackedDate + ",";
            }
            else
            {
                line += "0,,";
            }

            //Продать до - 29,30
            if (IsInHoursMode(plu))
            {
                // Hours mode wins over day mode, so a sell-by time that is on and valid replaces
                // the sell-by date with one total-hours count.
                line += "2,";
                line += GetSellByHours(plu) + ",";
            }
            else if (plu.SellByDate > -1)
            {
                line += "1,";
                line += plu.SellByDate + ",";
            }
            else
            {
                line += "0,,";
            }

            //Использовать до - 31,32
            if (plu.UsedByDate > -1)
            {
                line += "1,";
                line += plu.UsedByDate + ",";
            }
            else
            {
                line += "0,,";
            }

            //Время упаковки - 33
            line += Convert.ToInt32(plu.PackedTimeEnabled) + ",";

            //Время упаковки (часы) - 34
            line += (plu.PackedTime == null ? 0 : plu.PackedTime.Value.Hours) + ",";

            //Время упаковки (минуты) - 35 (not used by device)
            line += ",";
            //No Discount - 36 (not used by device)
            line += ",";
            //No Discount static Text - 37 (not used by device)
            line += ",";

            //Привязанное инфо - 38
            if (plu.LinkedAdvertisementNumber > -1)
            {
                line += plu.LinkedAdvertisementNumber + ",";
            }
            else
            {
                line += ",";
            }

            //Место производства - 39
            if (plu.ProductionPlaceNumber > -1)
            {
                line += plu.ProductionPlaceNumber + ",";
            }
            else
            {
                line += "0,";
            }

            //Графика на этикетке - 40
            line += plu.Images[0] + ",";
            //Продать до (дни) - 41 (not used by device)
            line += ",";
            //Продать до (часы) - 42 (not used by device)
            line += ",";

            //Привязанные записи от 43 до 47
            int j = plu.LinkedTexts.Count;
            for (int k = 0; k < 5; k++)
            {
                if (k < j)
                {
                    // Linked texts 0-4 go here; entries 5-15 of the same list are written later
                    // into fields 172-182.
                    line += plu.LinkedTexts[k] + ",";
                }
                else
                {
                    line += ",";
                }
            }

            //Тип этикетки 48
            if (Device.DeviceType == "DPS3600")
            {
                line += (int)GetLabelType(plu.Label1Format) + ",";
            }
            else
            {
                // Models other than DPS3600 number their label types 30 lower than the value
                // GetLabelType returns.
                line += (int)GetLabelType(plu.Label1Format) - 30 + ",";
            }

            if (plu.Label2Format != YapLabelTypes.None)
            {
                if (Device.DeviceType == "DPS3600")
                {
                    line += (int)GetLabelType(plu.Label2Format) + ",";
                }
                else
                {
                    line += (int)GetLabelType(plu.Label2Format) - 30 + ",";
                }
            }
            else
            {
                line += ",";
            }

            //Привязанный ингредиент 50
            if (plu.LinkedIngredientNumber > -1)
            {
                line += plu.LinkedIngredientNumber + ",";
            }
            else
            {
                line += ",";
            }

            //Использовать 51 (not used by device)
            line += ",";
            //Макс. вес - 52
            line += plu.MaxWeight + ",";
            //Мин. вес - 53
            line += plu.MinWeight + ",";
            //Вспом. скорость - 54 (not used by device)
            line += ",";
            //НДС - 55
            line += plu.TaxNumber + ",";
            //Категория - 56 (not used by device)
            line += ",";
            //Код времани - 57 (not used by device)
            line += ",";
            //Ключ вызова - 58 (not used by device)
            line += ",";
            //Цвет ключа вызова - 59 (not used by device)
            line += ",";
            //Начальная стоимость - 60
            line += (long)Math.Round(plu.Cost * 100d) + ",";
            //Использовать часы - 61 (not used by device)
            line += ",";
            //Продать до (с меткой времени) - 62 (not used by device)
            line += ",";
            //Время упаковки (с временной меткой) - 63 (not used by device)
            line += ",";
            //Время упаковки: служебное - 64 (not used by device)
            line += ",";
            //Время окончательной реализации - 65 (not used by device)
            line += ",";
            //Время окончательной реализации (с меткой времени) - 66
            line += ",";
            //Очеред печати - 67 (not used by device)
            line += ",";
            //Печать непродаваемых пакетов - 68 (not used by device)
            line += ",";
            //Ключ прайс-группы - 69 (not used by device)
            line += ",";
            //Строка описания прайс-группы - 70 (not used by device)
            line += ",";
            // Field 71 is an unnamed placeholder that keeps the field that follows at position 72.
            line += ",";

            //Пометить метку как скидки - 72
            line += plu.Images[7] + ",";
            // The image slots are sent out of index order: 7, 8, 4, 5 here, then 9, 6, and 1, 2, 3
            // further on.
            line += plu.Images[8] + ",";
            line += plu.Images[4] + ",";
            line += plu.Images[5] + ",";
            //Геометрия скидки - 76
            line += ",";
            // Fields 77-86 are empty placeholders that keep later fields in position.
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";

            //Привязанное специальное сообщение - 87
            if (plu.LinkedSpecialMessageNumber > -1)
            {
                line += plu.LinkedSpecialMessageNumber + ",";
            }
            else
            {
                line += ",";
            }

            //Unit Label - 88
            line += plu.Images[9] + ",";
            //Дополнительное изображение - 89
            line += plu.Images[6] + ",";

            //Values - 90
            line += plu.Images[1] + ",";
            // Fields 91-92 take images 2 and 3, and the five empty fields after them fill 93-97.
            line += plu.Images[2] + ",";
            line += plu.Images[3] + ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";

            //Идентификатор отслеживаемости - 98
            line += plu.TraceabilityNumber + ",";
            //Говядина - 99
            line += Convert.ToInt32(plu.BeefLabeling) + ",";

            //Product Descriptor Code - 100 (not used by device)
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            //Код торгового объекта - 106
            if (plu.ShopCode != -1)
            {
                line += plu.ShopCode + ",";
            }
            else
            {
                line += ",";
            }

            //Данные упаковки - 107 (not used by device)
            line += ",";
            //Пакет - 108 (not used by device)
            line += ",";
            //Номер Keytop - 109 (not used by device)
            line += ",";
            //Начальное время продажи (с меткой времени) - 110
            line += Convert.ToInt32(plu.SellByTimeEnabled) + ",";
            //Начальное время продажи (ч) - 111
            line += (plu.SellByTime == null ? 0 : plu.SellByTime.Value.Hours) + ",";
            //Стоимость на унцию - 112 (not used by device)
            line += ",";
            //Язык вспомогательной этикетки - 113 (not used by device)
            line += ",";
            //Попытка печати - 114 (not used by device)
            line += ",";
            //Стоимость торговой сделки - 115 (not used by device)
            line += ",";
            //Excise Id - 116 (not used by device)
            line += ",";

            //Привязанная температура хранения - 117
            if (plu.LinkedStorageTemperatureNumber > -1)
            {
                line += plu.LinkedStorageTemperatureNumber + ",";
            }
            else
            {
                line += ",";
            }

            //Стандартная надбавка за удобство - 118 (not used by device)
            line += ",";
            //Купон - 119 (not used by device)
            line += ",";
            //Свойства купона - 120 (not used by device)
            line += ",";
            //Ограничитель возраста - 121 (not used by device)
            line += ",";
            //Динамичное время - 122 (not used by device)
            line += ",";
            //Печать артиклулов WIC - 123 (not used by device)
            line += ",";
            //Дополнительная информация - 124 (not used by device)
            line += ",";
            //Температура хранения - 125 (not used by device)
            line += ",";
            //custom price quantity - 126 (not used by device)
            line += ",";
            //primary language - 127 (not used by device)
            line += ",";
            //secondary language - 128 (not used by device)
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            //Фиксированный вес 2 - 140 (not used by device)
            line += ",";

            //Дополнительные штрих-коды - 141 - 152
            int addBarcodesCount = plu.AdditionalBarcodeFormats.Count;
            // Six barcode slots of two fields each are always written, and a missing slot is
            // written as "0,0".
            for (int k = 0; k < 6; k++)
            {
                if (k < addBarcodesCount)
                {
                    YapDigiAdditionalBarcodeFormat format = plu.AdditionalBarcodeFormats[k];
                    // A null entry is written as "0,0", the same as a missing slot.
                    if (format != null)
                    {
                        if (format.BarcodeType == YapBarcodeTypes.Numeric ||
                            format.BarcodeType == YapBarcodeTypes.SystemCode)
                        {
                            line += format.BarcodeNumber + ",";
                            // Numeric and system-code barcodes always carry format number 94
                            // whatever their own settings.
                            line += "94,";
                        }
                        else
                        {
                            barcodeType = GetBarcodeFormatType(format.EAN13Type,
                                format.EAN13RightSide);
                            line += GetEanData(format.EAN13Data, barcodeType) + ",";
                            if (format.EAN13Type != YapBarcodeFormatTypes.None)
                            {
                                line += (int)barcodeType + ",";
                            }
                            else
                            {
                                line += ",";
                            }
                        }
                    }
                    else
                    {
                        line += "0,0,";
                    }
                }
                else
                {
                    line += "0,0,";
                }
            }

            //Альтернативное описание EAN13 - 153 (not used by device)
            line += ",";
            //Формат отдела - 154 (not used by device)
            line += ",";
            line += ",";
            //Температура хранения: признак включения первого продольного - 156
            line += Convert.ToInt32(
                plu.StorageTemperatureFirstLimit != 0) + ",";
            //Температура хранения: первая продольная - 157
            line += plu.StorageTemperatureFirstLimit + ",";
            //Температура хранения: признак включения второго продольного - 158
            line += Convert.ToInt32(
                plu.StorageTemperatureSecondLimit != 0) + ",";
            //Температура хранения: вторая продольная - 159
            line += plu.StorageTemperatureSecondLimit + ",";
            //Температура хранения: продольная единицы измерения - 160 (not used by device)
            line += ",";
            //Минимальная гарантия качества   - 161 (not used by device)
            line += ",";
            //Графические кнопки - 162...171 (not used by device)
            line += ",,,,,,,,,,";
            //Script - 172...182
            for (int k = 5; k < 16; k++)
            {
                // Reuses the linked-text count j, so entries 5-15 fill this block and missing
                // entries stay empty.
                if (k < j)
                {
                    line += plu.LinkedTexts[k] + ",";
                }
                else
                {
                    line += ",";
                }
            }
            //Alternate function1 - 183 (not used by device)
            line += ",";
            //Alternate function2 - 184 (not used by device)
            line += ",";
            //Alternate function3 - 185 (not used by device)
            line += ",";
            //Alternate function4 - 186 (not used by device)
            line += ",";
            //EU09 data text - 187 (not used by device)
            line += ",";
            //Цена за единицу измерения (имя) - 188 (not used by device)
            line += ",";
            //Вес единици измерения (имя) - 189 (not used by device)
            line += ",";
            //Межд. форматы - 190 (not used by device)
            line += ",";
            //Унит. единица - 191 (not used by device)
            line += ",";
            //Unit Price Qualify - 192 (not used by device)
            line += ",";
            //Unit Weight Qualify - 193 (not used by device)
            line += ",";
            //Множитель - 194 (not used by device)
            line += ",";
            //EU Unit Price - 195 (not used by device)
            line += ",";
            line += ",";
            //Графика цены за единицу - 197
            line += plu.Images[0] + ",";
            //Графика веса за единицу - 198
            line += plu.Images[1] + ",";
            //EAN13 Unit - 199 (not used by device)
            line += ",";
            //Unused - 200 - 202 (not used by device)
            line += ",,,";

            //Формат печати этикетки взвешиваемого товара - 203
            line += (int)GetLabelType(plu.Label1Format) - (Device.DeviceType == "DPS3600" ? 0 : 30) + ",";

            //Unused - 204 - 228 (not used by device)
            line += ",,,,,,,,,,";
            // The three groups add up to 25 empty fields, covering 204-228.
            line += ",,,,,,,,,,";
            line += ",,,,,";

            // The writer is flushed but not disposed, because disposing it would also close the
            // caller's stream.
            StreamWriter f = new StreamWriter(dataStream, this.CharacterEncoding);
            f.WriteLine(line);
            f.Flush();
        }
        #endregion

        #region Private Helpers

        /// <summary>
        /// Hours mode needs the time flag on, a time with a positive hour, and a total of at most
        /// 99 hours; otherwise day mode is used.
        /// </summary>
        private static bool IsInHoursMode(YapDigiPluFile plu)
        {
            if (!plu.SellByTimeEnabled || plu.SellByTime == null || plu.SellByTime.Value.Hours <= 0)
            {
                return false;
            }
            return (GetSellByHours(plu) <= 99);
        }

        private static int GetSellByHours(YapDigiPluFile plu)
        {
            // The total counts whole hours: a sell-by date of 3 with a time of 5 h gives 3*24+5 =
            // 77 hours. Minutes are dropped.
            return (plu.SellByDate > -1 ? plu.SellByDate : 0) * 24 + 
                (plu.SellByTime == null ? 0 : plu.SellByTime.Value.Hours);
        }
        #endregion
    }
}
