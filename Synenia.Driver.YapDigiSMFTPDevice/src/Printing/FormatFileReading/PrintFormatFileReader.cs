/*
 * Decodes a print format file line into label type, width and height. The delete flag column after
 * the label type and the column after the height are skipped. On failure the partial result is
 * returned marked corrupted, with the cursor position in CorruptedInfo.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Printing.FormatFileReading
{
    internal sealed class PrintFormatFileReader : SmftpDecodeJobBase
    {
        public PrintFormatFileReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiPrintFormatFile toReturn = new YapDigiPrintFormatFile();
            int index = 0;
            string[] csv = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                // The stored label type is the enum value minus 16, the reverse of the writer's
                // subtraction, so a column value of 1 maps to enum value 17.
                toReturn.LabelType = MapLabelType((YapDigiSMFTPLabelTypes)(int.Parse(csv[index++]) + 16));
                index++;
                toReturn.PrintFormatWidth = double.Parse(csv[index++]);
                toReturn.PrintFormatHeight = double.Parse(csv[index++]);
                index++;
            }
            catch (System.Exception ex)
            {
                toReturn.IsCorrupted = true;
                toReturn.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }
            return toReturn;
        }
    }
}
