/*
 * Parses one split CSV record into a print format object. It reads a label type code, skips a
 * column, reads width and height, and skips a trailing column. Failures are caught and recorded on
 * the object.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodePrintFormatCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodePrintFormatCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(String[] fields)
        {
            YapDigiPrintFormatFile file = new YapDigiPrintFormatFile();
            int i = 0;
            try
            {
                // The column value is shifted by 16 before the cast and lookup, so a value of 3 is
                // looked up as 19.
                file.LabelType = this.GetLabelType((YapDigiSMFTPLabelTypes)(Int32.Parse(fields[i++]) + 16));
                i++;
                file.PrintFormatWidth = Double.Parse(fields[i++]);
                file.PrintFormatHeight = Double.Parse(fields[i++]);
                i++;
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
