/*
 * Converts a label definition into a device print-format file. A deleted label produces only its
 * number and a delete flag. Otherwise the label's size and gap are copied, and each field is
 * translated. Every field's name, angle, status and named parameters pass through small parse
 * helpers, and its position is recalculated from its anchor. Missing parameters fall back to fixed
 * defaults. An enum-valued parameter that is present but fails to parse throws ArgumentException,
 * which aborts the whole conversion rather than skipping the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.Models.DataUpdate.Labels;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateLabelToDigiPrintFormatFileConverter : IFileConverter<DataUpdateLabel, YapDigiPrintFormatFile>
    {
        public YapDigiPrintFormatFile Convert(DataUpdateLabel source)
        {
            var file = new YapDigiPrintFormatFile
            {
                PrintFormatNumber = source.Number,
            };

            // A deleted label returns early, so its name, size and fields stay unset; only the
            // number and the delete flag identify what to remove.
            if (source.IsDeleted)
            {
                file.FlagForDeleting = true;
                return file;
            }

            file.Name = source.Name;
            file.PrintFormatWidth = source.Width;
            file.PrintFormatHeight = source.Height;
            // When no gap is supplied, GAP keeps whatever default the file object starts with.
            if (source.Gap.HasValue)
            {
                file.GAP = source.Gap.Value;
            }

            foreach (var field in source.Fields)
            {
                // There is no fallback for the field name: a name that does not match a defined
                // YapFieldNames member throws here, and the partly filled file is discarded.
                YapFieldNames fieldName = ConvertFieldName(field.Name);
                YapAngleTypes angle = ConvertAngle(field.Angle);
                List<Property> parameters = field.Parameters;

                double x;
                double y;
                CalculatePosition(source, field, out x, out y);

                // Parameters are looked up by name with FirstOrDefault, so the first entry wins
                // when names repeat. The digit count accepts either "NumberOfDigits" or
                // "NumberDigits". Boolean flags compare against true, so a missing or null value
                // counts as false. A missing LinkedTextNumber falls back to the digits found in
                // the field name.
                file.Fields.Add(new YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField
                {
                    X = x,
                    Y = y,
                    Width = field.Width,
                    Height = field.Height,
                    CharacterSize = ConvertCharacterSize(parameters.FirstOrDefault(p => p.Name == "FontSize")),
                    Angle = angle,
                    Fieldname = fieldName,
                    Linerless = parameters.FirstOrDefault(p => p.Name == "Linerless")?.GetValue<bool?>() == true,
                    Status = ConvertStatus(field.Status),
                    
                    ThicknessFrame = parameters.FirstOrDefault(p => p.Name == "Thickness")?.GetValue<int?>() ?? 0,
                    TextNumber = parameters.FirstOrDefault(p => p.Name == "LinkedTextNumber")?.GetValue<int?>() ?? GetTextNumber(field.Name),
                    ImageNumber = parameters.FirstOrDefault(p => p.Name == "LinkedImageNumber")?.GetValue<int?>() ?? 0,
                    Alignment = ConvertAlignment(parameters.FirstOrDefault(p => p.Name == "HorizontalAlignment")),
                    VerticalAlignment = ConvertVerticalAlignment(parameters.FirstOrDefault(p => p.Name == "VerticalAlignment")),
                    WordWrap = parameters.FirstOrDefault(p => p.Name == "WordWrap")?.GetValue<bool?>() == true,
                    IgnoreLinefeed = parameters.FirstOrDefault(p => p.Name == "IgnoreLinefeed")?.GetValue<bool?>() == true,
                    NumberDigits = parameters.FirstOrDefault(p => p.Name == "NumberOfDigits" || p.Name == "NumberDigits")?.GetValue<int?>() ?? 6,
                    FontPriority = ConvertFontPriority(parameters.FirstOrDefault(p => p.Name == "FontPriority")?.Value),
                    LineMargin = parameters.FirstOrDefault(p => p.Name == "LineSpacing")?.GetValue<int?>() ?? 0,
                    CharMargin = parameters.FirstOrDefault(p => p.Name == "CharSpacing")?.GetValue<int?>() ?? 0,
                    Color = parameters.FirstOrDefault(p => p.Name == "Color")?.GetValue<int?>() ?? 0,
                    BarcodeSize = ConvertBarcodeSize(parameters.FirstOrDefault(p => p.Name == "BarcodeSize")?.Value),
                    PrintTextAsQrCode = parameters.FirstOrDefault(p => p.Name == "PrintTextAsQrCode")?.GetValue<bool?>() ?? false,
                    QrCodeSize = parameters.FirstOrDefault(p => p.Name == "QrCodeSize")?.GetValue<int?>() ?? 3,
                    QrCodeNumber = parameters.FirstOrDefault(p => p.Name == "LinkedQrCode")?.GetValue<int?>() ?? 0,
                    QrCodeWithAi = parameters.FirstOrDefault(p => p.Name == "QrCodeWithAi")?.GetValue<bool?>() == true,
                });
            }

            return file;
        }

        /// <summary>
        /// Converts the field's anchor to top-left coordinates, the form TopLeft fields already
        /// use. For BottomLeft, Y is the distance from the label's bottom to the field's bottom
        /// edge. For example, label height 400, field Y 50 and field height 100 give 400 - (50 +
        /// 100) = 250. X is unchanged for both anchors, and any other anchor throws
        /// NotImplementedException.
        /// </summary>
        private void CalculatePosition(DataUpdateLabel source, DataUpdateLabelField field, out double x, out double y)
        {
            if (field.PositionAnchor == DataUpdateLabelFieldPositionAnchor.TopLeft)
            {
                x = field.X;
                y = field.Y;
                return;

            }
            else if (field.PositionAnchor == DataUpdateLabelFieldPositionAnchor.BottomLeft)
            {
                x = field.X;
                y = source.Height - (field.Y + field.Height);
                return;
            }

            throw new NotImplementedException(
                "Unsupported position anchor " + field.PositionAnchor.ToString()
            );
        }

        /// <summary>
        /// A missing or blank value defaults to Left. Any other value must parse to a defined
        /// member, or ArgumentException is thrown. The IsDefined check rejects values that parse
        /// but name no member of the enum.
        /// </summary>
        private YapAlignmentTypes ConvertAlignment(Property property)
        {
            if (property == null || string.IsNullOrWhiteSpace(property.Value))
            {
                return YapAlignmentTypes.Left;
            }

            var value = property.Value;
            if (EnumUtils.TryParse<YapAlignmentTypes>(value, true, out var parsedValue)
                && Enum.IsDefined(typeof(YapAlignmentTypes), parsedValue)
            )
            {
                return parsedValue;
            }

            throw new ArgumentException(
                $"Failed to convert field {value} to {nameof(YapAlignmentTypes)}"
            );
        }

        private YapVerticalAlignmentTypes ConvertVerticalAlignment(Property property)
        {
            if (property == null || string.IsNullOrWhiteSpace(property.Value))
            {
                return YapVerticalAlignmentTypes.Top;
            }

            var value = property.Value;
            if (EnumUtils.TryParse<YapVerticalAlignmentTypes>(value, true, out var parsedValue)
                && Enum.IsDefined(typeof(YapVerticalAlignmentTypes), parsedValue)
            )
            {
                return parsedValue;
            }

            // "Center" is accepted as another name for Middle, but only after normal parsing has
            // failed.
            if (value == "Center")
            {
                return YapVerticalAlignmentTypes.Middle;
            }

            throw new ArgumentException(
                $"Failed to convert field {value} to {nameof(YapVerticalAlignmentTypes)}"
            );
        }

        /// <summary>
        /// Only a missing property gives size_1mm. A property that is present but blank still goes
        /// through parsing and throws if it does not parse, which differs from the alignment
        /// converters.
        /// </summary>
        private YapFontSizeTypes ConvertCharacterSize(Property property)
        {
            if (property == null)
            {
                return YapFontSizeTypes.size_1mm;
            }

            var value = property.Value;
            if (EnumUtils.TryParse<YapFontSizeTypes>(value, true, out var parsedValue)
                && Enum.IsDefined(typeof(YapFontSizeTypes), parsedValue)
            )
            {
                return parsedValue;
            }

            throw new ArgumentException(
                $"Failed to convert field {value} to {nameof(YapFontSizeTypes)}"
            );
        }

        /// <summary>
        /// Status has no default, so a null or unrecognised value throws.
        /// </summary>
        private YapStatusTypes ConvertStatus(string value)
        {
            if (EnumUtils.TryParse<YapStatusTypes>(value, true, out var parsedValue)
                && Enum.IsDefined(typeof(YapStatusTypes), parsedValue)
            )
            {
                return parsedValue;
            }

            throw new ArgumentException(
                $"Failed to convert field {value} to {nameof(YapStatusTypes)}"
            );
        }

        private YapFieldNames ConvertFieldName(string name)
        {
            if (EnumUtils.TryParse<YapFieldNames>(name, true, out var parsedValue)
                && Enum.IsDefined(typeof(YapFieldNames), parsedValue)
            )
            {
                return parsedValue;
            }

            throw new ArgumentException(
                $"Failed to convert field {name} to {nameof(YapFieldNames)}"
            );
        }

        private YapAngleTypes ConvertAngle(double angle)
        {
            // Angles may arrive slightly off (e.g. 269.99 instead of 270),
            // which the device cannot handle, so round to a whole degree
            angle = Math.Round(angle);

            // After rounding, only exactly 90, 180 and 270 map to rotations, so 269.6 rounds to
            // 270 and gives Rotate270. Every other value, including 360, -90 or 45, becomes
            // Rotate0.
            if (angle == 90)
            {
                return YapAngleTypes.Rotate90;
            }
            
            if (angle == 180)
            {
                return YapAngleTypes.Rotate180;
            }
            
            if (angle == 270)
            {
                return YapAngleTypes.Rotate270;
            }

            return YapAngleTypes.Rotate0;
        }

        private YapFieldFontPriority ConvertFontPriority(string value)
        {
            // A null or blank priority means None; other values must parse to a defined member.
            if (value == null || string.IsNullOrWhiteSpace(value))
            {
                return YapFieldFontPriority.None;
            }

            if (EnumUtils.TryParse<YapFieldFontPriority>(value, true, out var parsedValue)
                && Enum.IsDefined(typeof(YapFieldFontPriority), parsedValue)
            )
            {
                return parsedValue;
            }

            throw new ArgumentException(
                $"Failed to convert field {value} to {nameof(YapFieldFontPriority)}"
            );
        }

        /// <summary>
        /// A missing or blank barcode size defaults to Size1mm, and any other value must parse to a
        /// defined member or it throws.
        /// </summary>
        private YapBarcodeSizes ConvertBarcodeSize(string value)
        {
            if (value == null || string.IsNullOrWhiteSpace(value))
            {
                return YapBarcodeSizes.Size1mm;
            }

            if (EnumUtils.TryParse<YapBarcodeSizes>(value, true, out var parsedValue)
                && Enum.IsDefined(typeof(YapBarcodeSizes), parsedValue)
            )
            {
                return parsedValue;
            }

            throw new ArgumentException(
                $"Failed to convert field {value} to {nameof(YapBarcodeSizes)}"
            );
        }

        /// <summary>
        /// Returns the first run of digits in the field name, so "Text05" gives 5 and "A1B2" gives
        /// 1. With no digits, the failed match has an empty Value, TryParse fails and 0 is
        /// returned. A digit run too large for int also yields 0.
        /// </summary>
        private int GetTextNumber(string text)
        {
            int number = 0;
            var matches = Regex.Match(text, @"\d+");
            int.TryParse(matches.Value, out number);

            return number;
        }
    }
}
