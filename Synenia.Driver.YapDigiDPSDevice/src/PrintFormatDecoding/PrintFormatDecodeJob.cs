/*
 * Decodes one comma-separated print-format record into a YapDigiPrintFormatFile. A running index
 * walks the columns, skipping the ones it does not map, and reads the label type and four sizes
 * from fixed positions. It then passes the next 194 columns to per-field decoders and collects
 * their results. An exception while reading columns marks the file corrupted instead of
 * propagating.
 */
namespace PrintFormatDecoding
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiDevice.Tools;
    using Synenia.Driver.YapDigiDPSDevice.Jobs;
    using Synenia.Driver.YapDigiFiles;
    using System.Linq;

    internal sealed class PrintFormatDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        public PrintFormatDecodeJob (YapDigiAbstractDevice device) : 
            base (device) {}

        public override YapDigiAbstractFile ProcessJob(string memoryStream)
        {
            var output = new Synenia.Driver.YapDigiFiles.YapDigiPrintFormatFile();
            var index = 0;

            // The split runs outside the try, so a failure here reaches the caller rather than
            // producing a corrupted file.
            var contentCSV = YapCSVKontroler.Interpretuj(memoryStream, ',').ToArray();

            // Every column must advance index exactly once to keep the fixed positions aligned.
            // Label type is column 3, offset by 30 before GetLabelType ("2" becomes 32). Width,
            // height, gap and pre-print are columns 7 to 10, parsed with the current culture's
            // number format.
            try
            {
                // Page_Number
                index++;
                // Page_numbers
                index++;
                // Page_content
                index++;
                // Label_type
                output.LabelType = GetLabelType((Synenia.Driver.YapDigiDPSDevice.Enums.YapDigiDPSLabelTypes)(int.Parse(contentCSV[index++]) + 30));
                // Xdpi
                index++;
                // Ydpi
                index++;
                // Top_shift
                index++;
                // Custom_width
                output.PrintFormatWidth = double.Parse(contentCSV[index++]);
                // Custom_heigh
                output.PrintFormatHeight = double.Parse(contentCSV[index++]);
                // Gap
                output.GAP = double.Parse(contentCSV[index++]);
                // Pre_print
                output.PrePrint = double.Parse(contentCSV[index++]);
                // Custom_string
                index++;
                // Custom_string_right_aligned
                index++;
                // Custom_bitmap_filename
                index++;
                // Custom_background_picture
                index++;
                // Print_range
                index++;
                // Set_of_value_string
                index++;
                // Set_of_value_digits_string
                index++;
                // Date_format
                index++;
                // QR_Code_Setting
                index++;
                // u8Odd_even
                index++;
                // u8EvenIsLeft
                index++;
                // u8EvenPrintingMethod
                index++;
                // Odd_print
                index++;
                // Ever_print
                index++;
                // Drpintrange_start
                index++;
                // Drpintrange_end
                index++;
                // u16CopiesIgnore
                index++;
                index++;
                index++;
                index++;
                for (var i = 0; i < 7; i++)
                {
                    // Custom_Initial_String
                    index++;
                }

                // The counter only sets the count: 233 - 39 gives 194 iterations over columns 38
                // to 231. A record with fewer than 232 columns throws here, and the file is marked
                // corrupted.
                for (var i = 39; i < 233; i++)
                {
                    var field = new PrintFormatJobs.PrintFormatDecodeJob(base.Device);
                    output.Fields.Add((Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField)field.ProcessJob(contentCSV[index++]));
                }

                // Any corrupted field marks the whole file corrupted, and each field's info is
                // appended with no separator.
                foreach (var item in output.Fields)
                {
                    if (item.IsCorrupted)
                    {
                        output.IsCorrupted = item.IsCorrupted;
                        output.CorruptedInfo += item.CorruptedInfo;
                    }
                }
            }
            catch (System.Exception error)
            {
                output.IsCorrupted = true;
                // index++ runs before the element is read or parsed, so the reported index is one
                // past the failing column: a bad width in column 7 shows "i: 8". This assignment
                // replaces any info gathered earlier.
                output.CorruptedInfo = "i: " + index.ToString() + " - " + error.ToString();
            }

            return output;
        }
    }
}
