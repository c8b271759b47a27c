/*
 * Writes one YapDigiAllergenFile as an SM51002 allergen record into a caller-owned buffer starting
 * at i, leaving i just past the record. The length field is reserved first and filled last, once
 * the record size is known, so the layout matches what the decode job reads back.
 */
namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiDevice.Jobs;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.Enums;
    using Synenia.Driver.YapDigiSM51002Device.Enums;

    internal sealed class YapDigiSm51002EncodeAllergenTcpJob : YapDigiSM51002AbstractEncodeJob
    {
        public YapDigiSm51002EncodeAllergenTcpJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // The file must be a YapDigiAllergenFile; any other type yields null here, and the
            // next line then throws.
            var allergen = supportedFile as YapDigiAllergenFile;

            // == Data Division ==
            int dataDivIdx = i;

            var dataDivisionBcd = EncodeHelper.IntToBCD(allergen.AllergenNumber, 4);
            buffer[i++] = dataDivisionBcd[0];
            buffer[i++] = dataDivisionBcd[1];
            buffer[i++] = dataDivisionBcd[2];
            buffer[i++] = dataDivisionBcd[3];
            // Remember where the two-byte length goes, so it can be written after the text.
            int messageLengthIdx = i;
            i++; // MSB - high byte
            i++; // LSB - low byte

            // Skipped bytes are not written, so they keep whatever the buffer already holds.
            i++; // data division

            // allergen number
            i++; // initial value 0


            // Styles without a case fall back to Normal.
            var fontStyle = YapDigiSM51002FontStyleTypes.Normal;
            switch (allergen.FontStyle)
            {
                case YapFontStyleTypes.None:
                    fontStyle = YapDigiSM51002FontStyleTypes.Normal;
                    break;
                case YapFontStyleTypes.Underline:
                    fontStyle = YapDigiSM51002FontStyleTypes.Underline;
                    break;
                case YapFontStyleTypes.Bold:
                    fontStyle = YapDigiSM51002FontStyleTypes.Bold;
                    break;
                case YapFontStyleTypes.Invert:
                    fontStyle = YapDigiSM51002FontStyleTypes.Invert;
                    break;
                case YapFontStyleTypes.Frame:
                    fontStyle = YapDigiSM51002FontStyleTypes.Frame;
                    break;
                default:
                    fontStyle = YapDigiSM51002FontStyleTypes.Normal;
                    break;
            }
            buffer[i++] = (byte)fontStyle; // font style;

            i++; // printedLineCount ; where the current text is printed
            i++; // constant 0

            // Text beyond 100 bytes is dropped, so the buffer needs room for at most 111 bytes
            // from the record start.
            var textBytes = EncodeHelper.StringToBytes(allergen.OriginalText, this.CharacterEncoding);
            var maxAllergenSize = textBytes.Length;
            // allergenSize ; size in bytes, at most 100
            for (int j = 0; j < 100 && j < maxAllergenSize; j++)
            {
                buffer[i++] = textBytes[j];
            }

            // The length counts every byte from the first BCD byte: 9 text bytes give 11 + 9 = 20,
            // written as 0x00 0x14.
            var lengthBytes = EncodeHelper.IntToHexBigEndian(i - dataDivIdx, 2);
            buffer[messageLengthIdx++] = lengthBytes[0];
            buffer[messageLengthIdx] = lengthBytes[1];
        }
    }
}
