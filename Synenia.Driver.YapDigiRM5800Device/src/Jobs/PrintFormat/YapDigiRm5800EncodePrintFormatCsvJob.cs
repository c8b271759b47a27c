using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs.PrintFormat
{
    /// <summary>
    /// Encodes a print format and converts millimetres to dots using the device DPI.
    /// </summary>
    internal sealed class YapDigiRm5800EncodePrintFormatCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiRm5800EncodePrintFormatCsvJob(
             YapDigiAbstractDevice device)
            : base(device)
        { }


        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiPrintFormatFile file = supportedFile as YapDigiPrintFormatFile;
            //Field[0]=10,1=Length, 2 Width,3Angle,4 - SkipBackFeed Left label, 5-RM5800_printer_type, 6-“0 DPI: print at 203 dpi
            //“1 DPI: print at 300 dpi

            //    length 203 padhod 1,5625 mm
            //    length 300 padhod 1,041666667 mm
            int dotsPerMm = 0;
            // Also overwrites the file's PrintDots, so the value written matches the DPI used for
            // the conversion.
            if (this.Device.DPI == 300)
            {
                // 300 dpi is about 12 dots/mm and 203 dpi about 8, e.g. 60 mm * 8 = 480 dots.
                dotsPerMm = 12;
                file.PrintDots = YapRmPrintDotsTypes.Dpi300;
            }
            else
            {
                dotsPerMm = 8;
                file.PrintDots = YapRmPrintDotsTypes.Dpi203;
            }



            string csvRecord = string.Empty;

            //Номер формата печати
            csvRecord = csvRecord + file.PrintFormatNumber.ToString() + ",";
            // удаление удалить или нет
            byte deleteFlag = Convert.ToByte(file.FlagForDeleting);
            csvRecord = csvRecord + deleteFlag.ToString() + ",";

            //перевод кординат для S-line(Label Size на весы в точки)
            double len = file.PrintFormatWidth * dotsPerMm;
            // Rounds to whole dots. Math.Round uses banker's rounding, so 2.5 becomes 2.
            csvRecord = csvRecord + Math.Round(len, 0).ToString() + ",";
            double width = file.PrintFormatHeight * dotsPerMm;
            csvRecord = csvRecord + Math.Round(width, 0).ToString() + ",";

            csvRecord = csvRecord + ((int)this.GetAngleType(file.PrintFormatAngle)).ToString() + ",";
            // The leading "," leaves the skip-back-feed column empty.
            csvRecord = csvRecord + "," +
                // SKIP BACK FEED_LEFT LABEL option (some firmware has this feature)
                ((int)file.PrinterType).ToString() + "," + // RM5800_PRINTER_TYPE                     (should be 0 if original firmware device)
                ((int)file.PrintDots).ToString() + ",";   // effective printing resolution // 0 DPI: print at 203 dpi  // 1 DPI: print at 300 dpi

            // The writer is flushed but left undisposed, so dataStream remains open.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(csvRecord);
            sw.Flush();


        }
    }
}
