/*
 * Decodes a text-file record into a YapDigiTextFile: a BCD text number, a label type and a list of
 * strings with font sizes. The header is read at fixed offsets, then strings are read until the
 * record end given by the next-offset field or a 12 end byte. Label byte order depends on
 * Device.DeviceType, matching TextFileEncodeJob, and read or parse failures yield a file flagged
 * as corrupted.
 */
using System;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace TextFileDecoding
{
    internal sealed class TextFileDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        public TextFileDecodeJob(YapDigiAbstractDevice deviceHandler)
            : base(deviceHandler)
        {

        }

        public override YapDigiAbstractFile ProcessJob(byte[] buffer)
        {
            YapDigiTextFile currentFile = new YapDigiTextFile();
            int bufferPosition = 0;
            try
            {

                /* Get Text Number */
                byte[] TextNumber = new byte[4];
                TextNumber[0] = buffer[bufferPosition++];
                TextNumber[1] = buffer[bufferPosition++];
                TextNumber[2] = buffer[bufferPosition++];
                TextNumber[3] = buffer[bufferPosition++];
                currentFile.TextNumber = BCDToInt(TextNumber);

                /* Get Next Offset */
                int nextOffset = (buffer[bufferPosition++] << 8) + buffer[bufferPosition++];

                /* Get Text Label No. */
                byte[] LabelType = new byte[2];
                LabelType[0] = buffer[bufferPosition++];
                LabelType[1] = buffer[bufferPosition++];
                int configurationValue = 0;

                // SM5500 and SM780 store the label type big-endian; every other device type stores
                // it little-endian.
                if (Device.DeviceType == "SM5500" || Device.DeviceType == "SM780")
				{
                    configurationValue = HexBigEndianToInt(LabelType);
				}
				else
				{
                    configurationValue = HexLittleEndianToInt(LabelType);
				}
                // A label value of 0 means no label, so TextLabelNumber is left unset.
                if (configurationValue > 0)
                {
                    currentFile.TextLabelNumber = GetLabelType((YapDigiSMTCPLabelTypes)configurationValue);
                }

                // nextOffset is the record length counted from offset 0; for a single string "AB"
                // the record is 8 header bytes, font byte, length byte, 2 letters and end byte, 13
                // in all, so the loop enters at 8 < 12.
                while (bufferPosition < (nextOffset - 1))
                {
                    YapDigiDeviceString currentString = new YapDigiDeviceString();
                    string textName = string.Empty;

                    byte ConfigByte = buffer[bufferPosition++];
                    // On SM5500/SM780 the encoder adds 0x40 to the font code, so values above 0x3f
                    // have it removed before mapping.
                    if (ConfigByte > 0x3f)
                    {
                        ConfigByte -= 0x40;
                    }

                    currentString.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)ConfigByte);

                    byte numLetters = buffer[bufferPosition++];
                    LabelType = new byte[numLetters];

                    for (int i = 0; i < numLetters; i++)
                    {
                        LabelType[i] = buffer[bufferPosition++];
                    }
                    textName = BytesToString(LabelType);

                    currentString.Text = textName;

                    currentFile.TextNames.Add(currentString);

                    // Each string is followed by one byte: 12 ends the list, while 13, which the
                    // encoder writes between strings, lets the loop continue.
                    if (buffer[bufferPosition++] == 12)
                    {
                        break;
                    }
                } 
            }
            catch (Exception ep)
            {
                currentFile.IsCorrupted = true;
                currentFile.CorruptedInfo = "i: " + bufferPosition.ToString() + " - " + ep.ToString();
            }
            return currentFile;
        }
    }
}
