using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs.PrintFormat.PrintFormatField
{
    /// <summary>
    /// Encodes one print-format field, converting millimetres to dots. Unknown field types write
    /// nothing.
    /// </summary>
    internal sealed class YapDigiRm5800EncodePrintFormatFieldCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiRm5800EncodePrintFormatFieldCsvJob(
            YapDigiAbstractDevice device)
            : base(device)
        { }


        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiPrintFormatField file = supportedFile as YapDigiPrintFormatField;

            int dpi = 0;
            if (this.Device.DPI == 300)
            {
                dpi = 12;
            }
            else
            {
                dpi = 8;
            }


            string csvRecord = string.Empty;

            //Номер формата печати
            csvRecord = csvRecord + file.PrintFormatNumber.ToString() + ",";
            // Тип поля 
            bool hasValue;
            // Also yields the empty-field flag that is written after the Y coordinate.
            YapDigiSMFTPFieldNames fieldId = this.GetFieldName(file.Fieldname, out hasValue);
            int objectcode = (int)fieldId;
            // Returns without writing anything for a non-positive object code, so the stream
            // receives no line for this field.
            if (objectcode > 0)
                csvRecord = csvRecord + objectcode.ToString() + ",";
            else  // неправильный тип поля
                return;
            // координата Y
            csvRecord = csvRecord + Math.Round((file.Y * dpi), 0).ToString() + ",";
            //ФЛАГ ПУСТОГО ПОЛЯ (если установлен, то поле предназначено для интеллектуальной обработки 
            //яд-программами, при печати же оно не должно быть напечатано И, к тому же, этот ФЛАГ 
            //НЕ ДОЛЖЕН БЫТЬ ЗАКОНЧЕН в промсообщении о закачке формата печати s-line весам)
            csvRecord = csvRecord + Convert.ToByte(hasValue).ToString() + ",";
            // пропуск удаления
            csvRecord = csvRecord + Convert.ToByte(file.FlagForDeleting).ToString() + ",";

            // координата Х
            csvRecord = csvRecord + Math.Round((file.X * dpi), 0).ToString() + ",";
            // Угол
            csvRecord = csvRecord + ((int)this.GetAngleType(file.Angle)).ToString() + ",";
            // флаг печати скрытых полей
            csvRecord = csvRecord + ((int)this.GetStatusType(file.Status)).ToString() + ",";
            // размер шрифта
            csvRecord = csvRecord + ((int)this.GetFontSize(file.CharacterSize)).ToString() + ",";

            YapDigiPrintFormatField fieldAdjust = null;

            // fieldAdjust is a clone resized from its text file. The width and height written
            // below come from the clone; the other values come from file.
            fieldAdjust = file.Clone();
            if (file.TextFile.RecordNumber > 0)
            {
                this.Device.UpadateFieldSize(fieldAdjust, fieldAdjust.TextFile);
            }
            // Ширина объекта
            csvRecord = csvRecord + Math.Round((fieldAdjust.Width * dpi), 0).ToString() + ",";
            // Высота объекта
            csvRecord = csvRecord + Math.Round((fieldAdjust.Height * dpi), 0).ToString() + ",";
            // толщина рамки
            csvRecord = csvRecord + file.ThicknessFrame.ToString() + ",";
            // ширина отсикаемой рамки
            csvRecord = csvRecord + Math.Round((fieldAdjust.Width * dpi + file.X * dpi), 0).ToString() + ",";
            // высота отсикаемой рамки
            csvRecord = csvRecord + Math.Round((fieldAdjust.Height * dpi + file.Y * dpi), 0).ToString() + ",";
            // номер текстового объекта для графических объектов (текст, цена, вес)
            if (fieldId == YapDigiSMFTPFieldNames.GRAPHICTEXT
                        || fieldId == YapDigiSMFTPFieldNames.GRAPHICPRICE
                        || fieldId == YapDigiSMFTPFieldNames.GRAPHICWEIGHT
                        || fieldId == YapDigiSMFTPFieldNames.GRAPHICWEIGHTOLD)
            {
                csvRecord = csvRecord + file.TextNumber.ToString() + ",";
            }
            // номер текстового объекта для штрих-кодов
            else if (fieldId == YapDigiSMFTPFieldNames.GRAPHICBARCODE
                     || fieldId == YapDigiSMFTPFieldNames.GRAPHICBARCODEOLD
                     || fieldId == YapDigiSMFTPFieldNames.GRAPHICHRIBARCODE
                     || fieldId == YapDigiSMFTPFieldNames.GRAPHICIBARCODE
                     || fieldId == YapDigiSMFTPFieldNames.GRAPHICIBARCODELILLIPUT
                     || fieldId == YapDigiSMFTPFieldNames.GRAPHICPLESSEYBARCODE
                     || fieldId == YapDigiSMFTPFieldNames.GRAPHICQRBARCODE
                     || fieldId == YapDigiSMFTPFieldNames.GRAPHICRSSBARCODE
                     || fieldId == YapDigiSMFTPFieldNames.GRAPHICUTCISCANBARCODE)
            {
                csvRecord = csvRecord + file.ImageNumber.ToString() + ",";
            }
            else { csvRecord += "0,"; }
            // резерв
            csvRecord += "0,";

            //уникальный идентификатор поля 1 правильности формата печати при привязке в составному графическому объекту (0-неуникальный) 
            csvRecord += "0,";

            // тип центровки
            csvRecord = csvRecord + ((int)file.CentType).ToString() + ",";
            // тип автоподстановки
            csvRecord = csvRecord + ((int)file.AutoSizing).ToString() + ",";
            // тип выравнивания текста
            csvRecord = csvRecord + ((int)file.Rm5800AlignmentType).ToString() + ",";
            // зарезервировано не используется
            csvRecord += "0,";
            // Пошаговая инверсия фона
            csvRecord = csvRecord + ((int)file.InvertColor).ToString() + ",";


            // Flushed but not disposed, so the caller keeps ownership of dataStream.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(csvRecord);
            sw.Flush();

        }
    }
}
