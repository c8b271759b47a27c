/*
 * Encodes one YapDigiPrintFormatField as a comma-separated line and writes it to the stream in the
 * device's encoding. Columns are appended in a fixed order, and coded values are converted by the
 * base class ToSmftp methods. The written width and height come from a clone, dataAfterChecked,
 * while the end coordinates use the field's own Width and Height.
 */
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpEncoding;

namespace Printing.FieldWritingA
{
    internal sealed class PrintFormatFieldWriter : SmftpEncodeJobBase
    {
        private const int FirstTextField = 260;
        private const int LastTextField = 279;
        private const int FirstImageField = 490;
        private const int LastImageField = 499;

        public PrintFormatFieldWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiPrintFormatField data = file as YapDigiPrintFormatField;
            string temp = string.Empty;
            temp += data.PrintFormatNumber + ",";
            bool forDeletingTemp;
            var tmp = ToSmftpFieldName(data.Fieldname, out forDeletingTemp);
            int fieldname = (int)tmp;
            // A field whose SMFTP name converts to zero or less writes nothing at all.
            if (fieldname > 0)
            {
                temp += fieldname + ",";
            }
            else
            {
                return;
            }
            // Math.Round rounds halves to even, so 2.5 is written as 2 and 3.5 as 4.
            temp += System.Math.Round(data.Y, 0) + ",";
            temp += System.Convert.ToByte(forDeletingTemp) + ",";
            temp += System.Convert.ToByte(data.FlagForDeleting) + ",";
            temp += System.Math.Round(data.X, 0) + ",";
            temp += (int)ToSmftpAngleType(data.Angle) + ",";
            temp += (int)ToSmftpStatusType(data.Status) + ",";
            temp += (int)ToSmftpFontSize(data.CharacterSize) + ",";

            YapDigiPrintFormatField dataAfterChecked = null;
            dataAfterChecked = data.Clone();
            // Device.CalculateFieldSize runs only when a text record is linked; otherwise the
            // clone keeps the field's own Width and Height.
            if (data.TextFile.RecordNumber > 0)
            {
                Device.CalculateFieldSize(dataAfterChecked, dataAfterChecked.TextFile);
            }

            temp += System.Math.Round(dataAfterChecked.Width, 0) + ",";
            temp += System.Math.Round(dataAfterChecked.Height, 0) + ",";
            temp += data.ThicknessFrame + ",";
            // End coordinates are origin plus size. For example, X 10.4 and Width 20.3 give 30.7,
            // which is written as 31.
            temp += System.Math.Round(data.Width + data.X, 0) + ",";
            temp += System.Math.Round(data.Height + data.Y, 0) + ",";

            if (fieldname >= FirstTextField && fieldname <= LastTextField)
            {
                temp += data.TextNumber + ",";
            }
            else if (fieldname >= FirstImageField && fieldname <= LastImageField)
            {
                temp += data.ImageNumber + ",";
            }
            else
            {
                // Fields outside the text and image ranges get an empty column here, so every line
                // has the same column count.
                temp += ",";
            }
            temp += ",";

            temp += "0";

            StreamWriter tw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            tw.WriteLine(temp);
            tw.Flush();
        }
    }
}
