/*
 * Decodes one comma-separated print format field line into a YapDigiPrintFormatField by moving a
 * column cursor, index, through the parsed columns. Numbers go through int.Parse or double.Parse,
 * and coded values go through the base class Map methods. Extra columns are read only for field
 * numbers in the rectangle, text and image ranges below. Any exception stops the walk, and the
 * partly filled field is still returned, marked corrupted, with the cursor position in
 * CorruptedInfo.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Printing.FieldReadingA
{
    internal sealed class PrintFormatFieldReader : SmftpDecodeJobBase
    {
        /// <summary>
        /// These inclusive field number ranges decide which trailing columns are read: 220 to 221
        /// for rectangles, 260 to 279 for text and 490 to 499 for images.
        /// </summary>
        private const int FirstRectangleField = 220;
        private const int LastRectangleField = 221;
        private const int FirstTextField = 260;
        private const int LastTextField = 279;
        private const int FirstImageField = 490;
        private const int LastImageField = 499;

        public PrintFormatFieldReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiPrintFormatField toReturn = new YapDigiPrintFormatField();
            int index = 0;
            string[] csv = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                toReturn.PrintFormatNumber = int.Parse(csv[index++]);
                // Column 1 holds the field number. Its position is saved here and it is parsed
                // only after the flag in column 3 is read, because MapFieldName needs both values.
                int fieldindexnode = index++;
                toReturn.Y = double.Parse(csv[index++]);
                bool temp = System.Convert.ToBoolean(int.Parse(csv[index++]));
                YapDigiSMFTPFieldNames fieldname = (YapDigiSMFTPFieldNames)int.Parse(csv[fieldindexnode]);

                toReturn.Fieldname = MapFieldName(fieldname, temp);
                // Column 4, which the writer fills from FlagForDeleting, is skipped.
                index++;
                toReturn.X = double.Parse(csv[index++]);
                toReturn.Angle = MapAngleType((YapDigiSMFTPAngleTypes)int.Parse(csv[index++]));
                toReturn.Status = MapStatusType((YapDigiSMFTPStatusTypes)int.Parse(csv[index++]));
                toReturn.CharacterSize = MapFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(csv[index++]));
                toReturn.Width = double.Parse(csv[index++]);
                toReturn.Height = double.Parse(csv[index++]);
                toReturn.ThicknessFrame = int.Parse(csv[index++]);

                int fieldNumber = (int)fieldname;
                if (fieldNumber >= FirstRectangleField && fieldNumber <= LastRectangleField)
                {
                    // For rectangle fields the next two columns are end coordinates. Subtracting
                    // the origin turns them into sizes, which replace the Width and Height read
                    // above; for example, X 10 and an end of 40 give a width of 30.
                    toReturn.Width = int.Parse(csv[index++]) - toReturn.X;
                }

                if (fieldNumber >= FirstRectangleField && fieldNumber <= LastRectangleField)
                {
                    toReturn.Height = int.Parse(csv[index++]) - toReturn.Y;
                }

                if (fieldNumber >= FirstTextField && fieldNumber <= LastTextField)
                {
                    toReturn.TextNumber = int.Parse(csv[index++]);
                }
                else if (fieldNumber >= FirstImageField && fieldNumber <= LastImageField)
                {
                    toReturn.ImageNumber = int.Parse(csv[index++]);
                }

                index++;
                index++;
            }
            catch (System.Exception ex)
            {
                toReturn.IsCorrupted = true;
                // csv[index++] moves the cursor before parsing, so a bad Y in column 2 is reported
                // as "i: 3".
                toReturn.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }
            return toReturn;
        }
    }
}
