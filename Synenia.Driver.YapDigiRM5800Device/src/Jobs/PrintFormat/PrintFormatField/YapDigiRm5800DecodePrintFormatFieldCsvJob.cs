/*
 * Decodes one comma-split print format field record into a YapDigiPrintFormatField, reading the
 * columns strictly in position order through a running index. Position values (X, Y, width,
 * height) arrive in printer dots and are divided by 8, or by 12 when the device reports 300 DPI.
 * The field type read from the object code column decides which optional columns carry data and,
 * for SMFTP devices, how the two size columns map to width and height. A parse or index failure is
 * caught, and the partly filled object is returned marked as corrupted instead of throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs.PrintFormat.PrintFormatField
{
    internal sealed class YapDigiRm5800DecodePrintFormatFieldCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        #region constructors

        public YapDigiRm5800DecodePrintFormatFieldCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #endregion


        /// <summary>
        /// Every column is consumed in a fixed order, including the skipped ones, so removing one
        /// iterator++ shifts every later field onto the wrong column.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPrintFormatField supportedFile = new YapDigiPrintFormatField();

            // Divisor applied to coordinates and sizes once all columns are read; for example X =
            // 160 dots becomes 160 / 8 = 20 on a device that does not report 300 DPI, or 160 / 12
            // ≈ 13.33 at 300 DPI.
            int dpi = 0;
            if (this.Device.DPI == 300)
            {
                dpi = 12;
            }
            else
            {
                dpi = 8;
            }

            int iterator = 0;
            // Exceptions raised in this block do not escape; the catch below records them on the
            // result.
            try {
                //Номер формата печати
                supportedFile.PrintFormatNumber = int.Parse(fields[iterator++]);
                // OBJECT_CODE
                int objtype = iterator++;
                // координата Y
                supportedFile.Y = double.Parse(fields[iterator++]);
                // Флаг 1 освобожденного поля                    
                bool hasValue = Convert.ToBoolean(int.Parse(fields[iterator++]));
                // objtype holds the position of the object code column (1), not its value, so the
                // type is parsed here, once the flag from column 3 is known, and both are passed
                // to GetFieldName.
                YapDigiSMFTPFieldNames fieldName = (YapDigiSMFTPFieldNames)int.Parse(fields[objtype]);
                supportedFile.Fieldname = this.GetFieldName(fieldName, hasValue);
                // пропуск бит удаления
                iterator++;

                // координата Х
                supportedFile.X = double.Parse(fields[iterator++]);
                // угол
                supportedFile.Angle = this.GetAngleType((YapDigiSMFTPAngleTypes)int.Parse(fields[iterator++]));
                // флаг печати скрытых полей
                supportedFile.Status = this.GetStatusType((YapDigiSMFTPStatusTypes)int.Parse(fields[iterator++]));
                // размер шрифта
                supportedFile.CharacterSize = this.GetFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(fields[iterator++]));

                // On SMFTP devices the first size column is the height when the angle is Rotate90
                // or Rotate270 and the width otherwise; the second column below takes the other
                // one, so a rotated field reading 40 then 200 gets Height 40 and Width 200.
                if (this.Device.DeviceType=="SMFTP")
                {
                    // HEIGHT                                               (some on RM5800/SM-line)
                    if (supportedFile.Angle == YapAngleTypes.Rotate90 || supportedFile.Angle==YapAngleTypes.Rotate270)
                        supportedFile.Height = double.Parse(fields[iterator++]);
                    else
                        supportedFile.Width = double.Parse(fields[iterator++]);
                }
                else
                {
                    // Other device types always read width first and height second, whatever the
                    // angle.
                    supportedFile.Width = double.Parse(fields[iterator++]);
                }
                
                if (this.Device.DeviceType == "SMFTP")
                {

                    // HEIGHT                                               (some on RM5800/SM-line)
                    if (supportedFile.Angle == YapAngleTypes.Rotate90 || supportedFile.Angle == YapAngleTypes.Rotate270)
                        supportedFile.Width = double.Parse(fields[iterator++]);
                    else
                        supportedFile.Height = double.Parse(fields[iterator++]);

                }
                else
                {
                    supportedFile.Height = double.Parse(fields[iterator++]);
                }

                // толщина рамки
                supportedFile.ThicknessFrame = int.Parse(fields[iterator++]);
                // ширина отсикаемой рамки(если есть)
                if (fieldName == YapDigiSMFTPFieldNames.COLLIMATEDBOX
                    || fieldName == YapDigiSMFTPFieldNames.COLUMNBOX)
                {
                    // Box fields store the far corner. Subtracting the origin gives the extent
                    // in dots, e.g. 800 - 160 = 640.
                    supportedFile.Width = int.Parse(fields[iterator++]) - supportedFile.X;
                }
                else { iterator++; }

                // высота отрисованной рамки(если есть)
                if (fieldName == YapDigiSMFTPFieldNames.COLLIMATEDBOX
                    || fieldName == YapDigiSMFTPFieldNames.COLUMNBOX)
                {
                    // The same far-corner rule applies to height. This value is divided by dpi
                    // further down.
                    supportedFile.Height = int.Parse(fields[iterator++]) - supportedFile.Y; ;
                }
                else { iterator++; }

                // номер текстового объекта для графических объектов (текст, цена, вес)
                if (fieldName == YapDigiSMFTPFieldNames.GRAPHICTEXT
                    || fieldName == YapDigiSMFTPFieldNames.GRAPHICPRICE
                    || fieldName == YapDigiSMFTPFieldNames.GRAPHICWEIGHT
                    || fieldName == YapDigiSMFTPFieldNames.GRAPHICWEIGHTOLD)
                {
                    // Text-bearing graphic types store a text object number in this column, the
                    // barcode types below store an image number instead, and every other type
                    // skips the column.
                    supportedFile.TextNumber = int.Parse(fields[iterator++]);
                }
                // номер текстового объекта для штрих-кодов
                else if (fieldName == YapDigiSMFTPFieldNames.GRAPHICBARCODE
                         || fieldName == YapDigiSMFTPFieldNames.GRAPHICBARCODEOLD
                         || fieldName == YapDigiSMFTPFieldNames.GRAPHICHRIBARCODE
                         || fieldName == YapDigiSMFTPFieldNames.GRAPHICIBARCODE
                         || fieldName == YapDigiSMFTPFieldNames.GRAPHICIBARCODELILLIPUT
                         || fieldName == YapDigiSMFTPFieldNames.GRAPHICPLESSEYBARCODE
                         || fieldName == YapDigiSMFTPFieldNames.GRAPHICQRBARCODE
                         || fieldName == YapDigiSMFTPFieldNames.GRAPHICRSSBARCODE
                         || fieldName == YapDigiSMFTPFieldNames.GRAPHICUTCISCANBARCODE)
                {
                    supportedFile.ImageNumber = int.Parse(fields[iterator++]);
                }
                else { iterator++; }
                // резерв
                iterator++;

                // уникальный идентификатор поля 1 правильности формата печати при привязке в составного графическому объекту (0-неуникальный) 
                iterator++;

                // тип центровки
                supportedFile.CentType = (YapCentType)int.Parse(fields[iterator++]);
                // тип автоподгонки данных
                supportedFile.AutoSizing = (YapAutoSizing)int.Parse(fields[iterator++]);
                // тип выравнивания текста
                supportedFile.Rm5800AlignmentType = (YapRm5800AlignmentType)int.Parse(fields[iterator++]);
                // зарезервировано не используется
                iterator++;
                // Пошаговая инверсия фона   
                supportedFile.InvertColor = (YapInvertColor)int.Parse(fields[iterator++]);


                // Division happens only after all columns are read, so the box extents computed
                // above are still in dots here; a box from X 160 to 800 on an 8-dot device gives
                // Width (800 - 160) / 8 = 80.
                supportedFile.Width = supportedFile.Width / dpi;
                supportedFile.Height = supportedFile.Height / dpi;

                supportedFile.X = supportedFile.X / dpi;
                supportedFile.Y = supportedFile.Y / dpi;


            }
            catch (Exception ex) {
                // The record is returned rather than rethrown, so callers have to check
                // IsCorrupted.
                supportedFile.IsCorrupted = true;
                // iterator is post-incremented before each parse runs, so for a failing
                // fields[iterator++] read it already points one past the bad column; the exception
                // text follows it.
                supportedFile.CorruptedInfo = "i: " + iterator + " - " + ex;
            }


            return supportedFile;

        }
    }
}
