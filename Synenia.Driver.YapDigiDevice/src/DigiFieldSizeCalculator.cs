/*
 * Estimates how large a print format field will print by adding up font metrics and dividing dot
 * counts by the device's DotsVertical. When a text file with records is given, the size comes from
 * its text parts, each measured with the metrics the device returns for that part's font size.
 * When no text file is given, it comes from the field's own character size and a character count
 * chosen by field name. A text file with no parts or no positive RecordNumber leaves the field's
 * stored size unchanged.
 */
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Misc;

namespace Synenia.Driver.YapDigiDevice
{
    public class DigiFieldSizeCalculator : IFieldSizeCalculator
    {
        /// <summary>
        ///     Calculates the size of a print format field with the specified text
        /// </summary>
        /// <param name="device">Target device</param>
        /// <param name="field">Print format field</param>
        /// <param name="text">Text file containing substitution/test text</param>
        public virtual Rect CalculateFieldSize(YapDigiAbstractDevice device, YapDigiPrintFormatField field, YapDigiTextFile text)
        {
            // Starts from the field's stored size, which is returned as is when a text file is
            // given but holds nothing usable.
            var result = new Rect {Width = field.Width, Height = field.Height};

            YapDigiFontSize charSize;

            if (text != null && text.TextNames.Count > 0 && text.RecordNumber > 0)
            {
                result.Height = 0;

                var longestText = text.TextNames[0].Text.Length;
                YapFontSizeTypes largestFont = text.TextNames[0].FontSize;
                int space = 0;

                foreach (var textParts in text.TextNames)
                {
                    charSize = device.CalculateFontSize(textParts.FontSize);
                    // Each part adds its font height plus footer, plus a 2-dot gap for every part
                    // after the first; e.g. two parts of 20 dots each with DotsVertical 8 give
                    // 20/8 + 22/8 = 5.25.
                    result.Height += (double)(charSize.FontHeight + charSize.FontFooter + space) / device.DotsVertical;

                    if (longestText < textParts.Text.Length) { longestText = textParts.Text.Length; }
                    // Compares enum values, so the "largest" font is the one with the highest enum
                    // value.
                    if (largestFont < textParts.FontSize) { largestFont = textParts.FontSize; }

                    space = 2;
                }

                charSize = device.CalculateFontSize(largestFont);
                // Pairs the longest text with the largest font even when they come from different
                // parts; e.g. 12 characters, with width plus space minus correction of 16 dots and
                // DotsVertical 8, give 12 * 2 = 24.
                result.Width = longestText * ((charSize.FontWidth + charSize.FontSpace + -charSize.FontCorrection) / device.DotsVertical);
            }
            else
            {

                if (text != null)
                {
                    return result;
                }

                charSize = device.CalculateFontSize(field.CharacterSize);
                result.Height = (charSize.FontHeight + charSize.FontFooter + 0) / device.DotsVertical;

                // Without text, the character count is a fixed estimate taken from the field name,
                // not from real content.
                int characterCount = GetNumberOfCharacters(field);

                result.Width = characterCount * ((charSize.FontWidth + charSize.FontSpace + -charSize.FontCorrection) / device.DotsVertical);
            }

            return result;
        }

        private int GetNumberOfCharacters(YapDigiPrintFormatField field)
        {
            // Six characters for any field name not listed below.
            int result = 6;

            switch (field.Fieldname)
            {
                case YapFieldNames.ArticleNumber:
                case YapFieldNames.CurrentDate:
                case YapFieldNames.CurrentDateTime:
                case YapFieldNames.CurrentTime:
                case YapFieldNames.PageNumber:
                case YapFieldNames.ProductionDate:
                case YapFieldNames.TripDate:
                case YapFieldNames.TripTime:
                case YapFieldNames.VehicleLetterValue:
                case YapFieldNames.WeightKg:
                case YapFieldNames.WeightTara:
                    result = 10;
                    break;

                case YapFieldNames.Article:
                case YapFieldNames.LabelName:
                case YapFieldNames.RecordNumber:
                case YapFieldNames.VehicleLetter:
                    result = 8;
                    break;
            }

            return result;
        }
    }
}
