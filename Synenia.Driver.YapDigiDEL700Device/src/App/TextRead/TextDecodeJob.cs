/*
 * Reads a text record from one XML ROW element, taking the text number from Number and a single
 * text from Name.
 */
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiDevice;
using System.Xml.Linq;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using System;

namespace App.TextRead
{
    internal sealed class TextDecodeJob : YapDigiDEL700AbstractDecodeJob
    {
        public TextDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string data)
        {
            YapDigiTextFile result = new YapDigiTextFile();

            try
            {
                // Malformed XML, a missing Number or Name, or a non-integer Number all mark the
                // result corrupted with the exception text. The result is returned either way.
                XElement row = XElement.Parse(data);

                result.TextNumber = Int32.Parse(row.Attribute("Number").Value);
                // The Name value is kept as read, with no CRLF handling, and always gets font size
                // Size1.
                result.TextNames.Add(new YapDigiDeviceString(row.Attribute("Name").Value, YapFontSizeTypes.Size1));
            }
            catch (Exception ex)
            {
                result.IsCorrupted = true;
                result.CorruptedInfo = ex.ToString();
            }

            return result;
        }

    }
}
