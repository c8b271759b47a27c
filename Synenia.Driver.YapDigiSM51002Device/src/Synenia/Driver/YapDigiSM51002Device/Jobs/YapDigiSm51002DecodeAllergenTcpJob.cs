/*
 * Turns one SM51002 allergen record received over TCP into a YapDigiAllergenFile, reading fields
 * in a fixed order from offset 0 with a single running index. Header bytes are read or skipped
 * first, then the rest of the record, up to its stored length, is decoded as text with the
 * device's character encoding. A read failure is caught and reported as a corrupted file instead
 * of an exception.
 */
namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiDevice.Jobs;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.Enums;
    using Synenia.Driver.YapDigiSM51002Device.Enums;

    internal sealed class YapDigiSm51002DecodeAllergenTcpJob : YapDigiSM51002AbstractDecodeJob
    {
        public YapDigiSm51002DecodeAllergenTcpJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var allergen = new YapDigiAllergenFile();
            // Offsets are absolute from the record start, and the 11-byte header ends at i = 11;
            // the text length below relies on this.
            var i = 0;

            try
            {
                var bcd = new byte[4];
                bcd[0] = bytes[i++];
                bcd[1] = bytes[i++];
                bcd[2] = bytes[i++];
                bcd[3] = bytes[i++];
                allergen.AllergenNumber = EncodeHelper.BCDToInt(bcd);

                // Big-endian: 0x00 0x14 gives 20. The count covers the whole record from its first
                // BCD byte.
                var messageLength = (bytes[i++] << 8) + bytes[i++];
                i++; // data division (always 01)
                i++; // allergen number

                // 02 = normal 
                // 04 = underline  / Font property
                // 08 = thickening 
                // 10 = reverse
                // 20 = outline characters
                var fontStyle = (YapDigiSM51002FontStyleTypes)bytes[i++];
                // Style codes that have no case here are stored as Underline.
                switch (fontStyle)
                {
                    case YapDigiSM51002FontStyleTypes.Normal:
                        allergen.FontStyle = YapFontStyleTypes.None;
                        break;
                    case YapDigiSM51002FontStyleTypes.Underline:
                        allergen.FontStyle = YapFontStyleTypes.Underline;
                        break;
                    case YapDigiSM51002FontStyleTypes.Bold:
                        allergen.FontStyle = YapFontStyleTypes.Bold;
                        break;
                    case YapDigiSM51002FontStyleTypes.Invert:
                        allergen.FontStyle = YapFontStyleTypes.Invert;
                        break;
                    case YapDigiSM51002FontStyleTypes.Frame:
                        allergen.FontStyle = YapFontStyleTypes.Frame;
                        break;
                    default:
                        allergen.FontStyle = YapFontStyleTypes.Underline;
                        break;
                }

                i++; // printedLineCount ; where the current text is printed
                i++; // constant 0

                // Because the length counts from offset 0, subtracting the header position leaves
                // the text size: 20 - 11 gives 9 text bytes. A length under 11 makes this
                // negative, so the allocation throws and control goes to the catch.
                var textLength = messageLength - i;
                var textBytes = new byte[textLength];
                for (int j = 0; j < textLength; j++)
                {
                    textBytes[j] = bytes[i++];
                }
                var text = EncodeHelper.BytesToString(textBytes, this.CharacterEncoding);
                allergen.OriginalText = text;

            }
            catch (System.Exception e)
            {
                // The object keeps whatever fields were set before the failure, and the message
                // records the index reached to help locate the bad byte.
                allergen.IsCorrupted = true;
                allergen.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }

            return allergen;
        }
    }
}
