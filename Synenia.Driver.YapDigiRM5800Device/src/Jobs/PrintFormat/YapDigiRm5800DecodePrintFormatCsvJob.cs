/*
 * Decodes a print format header record into a YapDigiPrintFormatFile: format number, label length
 * and width, angle, printer type and resolution, with two columns skipped. The resolution column
 * in the record itself, not the device setting, picks the divisor: 12 for Dpi300, 8 otherwise.
 * Errors are caught and stored as corruption info on the returned object.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs.PrintFormat
{
    internal sealed class YapDigiRm5800DecodePrintFormatCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        #region constructors

        public YapDigiRm5800DecodePrintFormatCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #endregion


        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            //Field[0]= 10,1=Length, 2 Width,3Angle,4 - SkipBackFeed Left label, 5-RM5800_printer_type, 6-“0 DPI: print at 203 dpi
            //“1 DPI: print at 300 dpi

            YapDigiPrintFormatFile supportedFile = new YapDigiPrintFormatFile();

            int iterator = 0;
            try {
                //Номер формата печати
                supportedFile.PrintFormatNumber = int.Parse(fields[iterator++]);
                // пропуск удаления
                iterator++;

                // Length goes to PrintFormatWidth and width to PrintFormatHeight after division;
                // for example 480 dots at Dpi203 gives 480 / 8 = 60.
                double length = double.Parse(fields[iterator++]);
                double width = double.Parse(fields[iterator++]);
                YapAngleTypes ang = AngleConverter(fields[iterator++]);

                supportedFile.PrintFormatAngle = ang;

                // пропуск Skip Back Feed Left Label
                iterator++;

                supportedFile.PrinterType = (YapRmPrinterTypes)int.Parse(fields[iterator++]);
                supportedFile.PrintDots = (YapRmPrintDotsTypes)int.Parse(fields[iterator++]);
                int dpi = 0;
               
                if (supportedFile.PrintDots == YapRmPrintDotsTypes.Dpi300)
                {
                    dpi = 12;
                }
                else
                {
                    dpi = 8;
                }

                supportedFile.PrintFormatWidth = length / dpi;
                supportedFile.PrintFormatHeight = width / dpi;
            }
            catch (Exception ex) {
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + iterator + " - " + ex;
            }


            return supportedFile;
        }

        /// <summary>
        /// Compares the text exactly: "0", "1" and "2" give 0, 90 and 180 degrees, and anything
        /// else, including "3", a blank or padded text, gives Rotate270.
        /// </summary>
        private YapAngleTypes AngleConverter(string angle)
        {

            if (angle == "0")
                return YapAngleTypes.Rotate0;
            if (angle == "1")
                return YapAngleTypes.Rotate90;
            if (angle == "2")
                return YapAngleTypes.Rotate180;

            return YapAngleTypes.Rotate270;
        }
    }
}
