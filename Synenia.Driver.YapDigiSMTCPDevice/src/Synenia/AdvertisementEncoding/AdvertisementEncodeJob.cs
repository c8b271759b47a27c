/*
 * Writes one advertisement record at index into a caller-supplied buffer, in the layout the
 * advertisement decoder reads: a four-byte BCD number, a two-byte length, a two-byte little-endian
 * label code, then the non-empty lines and a closing 12. The length slot is skipped first and
 * filled last with the big-endian byte count from start to the final index, so it includes the
 * header. index is left just past the record. All lines share one budget of 205 bytes.
 */
namespace Synenia.AdvertisementEncoding
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiSMTCPDevice.Enums;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

    internal sealed class AdvertisementEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        public AdvertisementEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] data, ref int index)
        {
            YapDigiAdvertisementFile advertisement;
            byte[] buffer;
            int start;
            int lengthIndex;
            int remaining;
            int count;

            advertisement = file as YapDigiAdvertisementFile;
            start = index;
            buffer = this.IntToBCD(advertisement.AdvertisementNumber, 4);
            data[index++] = buffer[0];
            data[index++] = buffer[1];
            data[index++] = buffer[2];
            data[index++] = buffer[3];
            // Remembered so the length can be written once the record size is known.
            lengthIndex = index;
            index = index + 1;
            index = index + 1;
            buffer = this.IntToHexLittleEndian((int)this.GetLabelType(advertisement.AdvertisementLabelNumber), 2);
            data[index++] = buffer[0];
            data[index++] = buffer[1];
            // The font, length, text and separator bytes of every line draw on this budget. For
            // example, one 10-byte first line leaves 204 after the font, 203 after the length and
            // 193 after the text.
            remaining = 205;
            count = advertisement.AdvertisementNames.Count;
            bool lineWritten = false;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    YapDigiDeviceString line;
                    string text;
                    int length;

                    line = advertisement.AdvertisementNames[i];
                    // Lines with empty text write nothing at all, not even a separator. Each
                    // written line costs a font byte, a length byte and its text, plus a 13
                    // separator when it is not the first written line.
                    if (line.Text != string.Empty)
                    {
                        text = line.Text;
                        buffer = this.StringToBytes(text);
                        length = buffer.Length;
                        if (lineWritten)
                        {
                            data[index++] = 13;
                            remaining--;
                        }

                        data[index++] = (byte)this.GetFontSize(line.FontSize);
                        lineWritten = true;
                        remaining--;
                        if (length > 255)
                        {
                            length = 255;
                        }

                        // Text is capped at 255 to fit the length byte, and text that would
                        // overrun the budget is cut to one byte less than what remains.
                        if (length > remaining)
                        {
                            length = remaining - 1;
                        }

                        data[index++] = (byte)length;
                        remaining--;
                        for (int k = 0; k < length; k++, remaining--)
                        {
                            data[index++] = buffer[k];
                        }
                    }

                    // Stops adding lines once fewer than four budget bytes are left; this check
                    // also runs after a skipped empty line.
                    if (remaining < 4)
                    {
                        break;
                    }
                }

                // Written only when the list has entries, so an empty list gives an eight-byte
                // record with no terminator, which the decoder reads as having no lines.
                data[index++] = 12;
            }

            buffer = this.IntToHexBigEndian(index - start, 2);
            data[lengthIndex++] = buffer[0];
            data[lengthIndex] = buffer[1];
        }
    }
}
