/*
 * Encodes a YapDigiTextFile, starting at the caller's bufferPosition and advancing it by ref. It
 * writes the BCD text number, reserves a 2-byte length, writes the label type, then each non-empty
 * string as font byte, length byte and letters, with 13 between strings and 12 after the last.
 * Strings are cut to fit a 4119-byte budget, and the length is back-patched last, giving the
 * layout TextFileDecodeJob reads.
 */
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace TextFileEncoding
{
    internal sealed class TextFileEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        public TextFileEncodeJob(YapDigiAbstractDevice deviceHandler)
            : base(deviceHandler)
        {

        }

        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] buffer, ref int bufferPosition)
        {
            YapDigiTextFile currentFile = file as YapDigiTextFile;
            int startBuffer = bufferPosition;

            byte[] Temp = IntToBCD(currentFile.TextNumber, 4);
            buffer[bufferPosition++] = Temp[0];
            buffer[bufferPosition++] = Temp[1];
            buffer[bufferPosition++] = Temp[2];
            buffer[bufferPosition++] = Temp[3];

            int nextOffsetPosition = bufferPosition;

            bufferPosition++;
            bufferPosition++;

            // A zero label leaves the two label bytes unwritten.
            if ((int)currentFile.TextLabelNumber != 0)
            {
                if (Device.DeviceType == "SM5500" || Device.DeviceType == "SM780")
                {
                    Temp = IntToHexBigEndian((int)GetLabelType(currentFile.TextLabelNumber), 2);
                }
				else
				{
                    Temp = IntToHexLittleEndian((int)GetLabelType(currentFile.TextLabelNumber), 2);
				}
                buffer[bufferPosition++] = Temp[0];
                buffer[bufferPosition++] = Temp[1];
            }
            else
            {
                bufferPosition++;
                bufferPosition++;
            }

            // Budget for the string area only; every font, length, letter and separator byte
            // decrements it.
            int availableBytes = 4119;
			int numOfNames = currentFile.TextNames.Count;
            var currentItem = currentFile.TextNames;
            if (numOfNames > 0)
            {
                for (int i = 0; i < numOfNames; i++)
                {
                    var r = currentFile.TextNames[i];
                    if (r.Text != string.Empty)
                    {
                        string currentString = r.Text;
                        byte[] strBytes = StringToBytes(currentString);
                        int numOfLetters = strBytes.Length;

                        // The budget drops below 4119 only after a string has been written, so 13
                        // separates strings but never precedes the first one.
                        if (availableBytes < 4119)
                        {
                            buffer[bufferPosition++] = 13;
                            availableBytes--;
                        }

                        int configurationValue = 0x40;
                        // SM5500/SM780 set 0x40 on the font code, which the decoder strips again;
                        // other devices write the code alone.
                        if (Device.DeviceType == "SM5500" || Device.DeviceType == "SM780")
                        {
                            configurationValue += (int)GetFontSize(r.FontSize);
                        }
                        else
                        {
                            configurationValue = (int)GetFontSize(r.FontSize);
                        }

                        buffer[bufferPosition++] = (byte)configurationValue;
                        availableBytes--;

                        // The length must fit in one byte and in the remaining budget; for
                        // example, a 300-letter string is cut to 255 letters.
                        if (numOfLetters > 255)
                        {
                            numOfLetters = 255;
                        }
                        if (numOfLetters > availableBytes)
                        {
                            numOfLetters = (availableBytes - 1);
                        }
                        buffer[bufferPosition++] = (byte)numOfLetters;
                        availableBytes--;

                        for (int a = 0; a < numOfLetters; a++, availableBytes--)
                        {
                            buffer[bufferPosition++] = strBytes[a];
                        }
                        
                    }
                    // Checked after every entry, including skipped empty ones; once fewer than 4
                    // budget bytes remain, no further string is added.
                    if (availableBytes < 4)
                    {
                        break;
                    }
                }
                // The 12 terminator is written whenever the list has entries, even if all are
                // empty; with no entries, the record is just the 8-byte header.
                buffer[bufferPosition++] = 12;
            }

            // The length counts from startBuffer through the terminator, for example 13 for a
            // single string "AB".
            Temp = IntToHexBigEndian(bufferPosition - startBuffer, 2);
            buffer[nextOffsetPosition++] = Temp[0];
            buffer[nextOffsetPosition] = Temp[1];
        }
    }
}
