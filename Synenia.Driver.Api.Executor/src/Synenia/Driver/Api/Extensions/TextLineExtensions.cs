/*
 * Converts text lines between the API's TextLine model and the driver's YapDigiDeviceString, one
 * at a time or as lists, in both directions. Font size is a string on TextLine and a
 * YapFontSizeTypes value on the driver side. MapFontSize parses it on the way in, and enum
 * ToString formats it on the way out. A null input returns an empty list or a default-constructed
 * object rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;


namespace Synenia.Driver.Api.Extensions
{
    public static class TextLineExtensions
    {
        public static List<YapDigiDeviceString> ToDigiString(this IEnumerable<TextLine> lines)
        {
            if (lines == null)
            {
                return new List<YapDigiDeviceString>();
            }

            // Any single line whose font size fails to parse throws, and then no list is returned
            // at all.
            return lines.Select(line => new YapDigiDeviceString(line.Text, MapFontSize(line.FontSize))).ToList();
        }
        public static List<TextLine> FromDigiString(this List<YapDigiDeviceString> lines)
        {
            if (lines == null)
            {
                return new List<TextLine>();
            }

            var result = new List<TextLine>();
            // Number is 1-based and comes from the position in the list. The single-line
            // FromDigiString below leaves Number unset.
            for (var i = 0; i < lines.Count; i++)
            {
                var textLine = new TextLine
                {
                    Number = i + 1,
                    FontSize = lines[i].FontSize.ToString(),
                    Text = lines[i].Text
                };
                result.Add(textLine);
            }

            return result;
        }

        public static YapDigiDeviceString ToDigiString(this TextLine line)
        {
            if (line == null)
            {
                return new YapDigiDeviceString();
            }

            return new YapDigiDeviceString(line.Text, MapFontSize(line.FontSize));
        }
        public static TextLine FromDigiString(this YapDigiDeviceString line)
        {
            if (line == null)
            {
                return new TextLine();
            }

            return new TextLine
            {
                Text = line.Text,
                FontSize = line.FontSize.ToString()
            };
        }

        private static YapFontSizeTypes MapFontSize(string fontSize)
        {
            // Enum.Parse ignores case and throws on null, empty or unknown names.
            var parsedFontSize = Enum.Parse(typeof (YapFontSizeTypes), fontSize, true);
            // A numeric string such as "99" parses successfully into an undefined value, so this
            // check is what rejects it.
            if (!Enum.IsDefined(typeof (YapFontSizeTypes), parsedFontSize))
            {
                throw new ArgumentException("Invalid font size " + fontSize);
            }

            return (YapFontSizeTypes)parsedFontSize;
        }
    }
}
