/*
 * Parses one advertisement record from device bytes into a YapDigiAdvertisementFile: a four-byte
 * BCD number, a two-byte big-endian record length, a two-byte little-endian label code, then text
 * lines. Each line is a font byte, a length byte and that many text bytes. Lines are read until
 * the record length is used up or the byte after a line is 12. Any exception stops parsing and
 * returns the partly filled file marked corrupted, with the read position.
 */
namespace Synenia.AdvertisementDecoding
{
    using System;
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiSMTCPDevice.Enums;
    using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

    internal sealed class AdvertisementDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        public AdvertisementDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiAdvertisementFile file;
            int index;

            file = new YapDigiAdvertisementFile();
            index = 0;
            try
            {
                int recordLength;
                byte[] buffer;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.AdvertisementNumber = BCDToInt(buffer);
                // The length is counted from the record start, so it covers these header bytes
                // too; the encoder fills it with index minus start.
                recordLength = (data[index++] << 8) + data[index++];
                buffer = new byte[2];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                file.AdvertisementLabelNumber = this.GetLabelType((YapDigiSMTCPLabelTypes)this.HexLittleEndianToInt(buffer));
                do
                {
                    YapDigiDeviceString line;
                    string text;
                    byte length;

                    // Stops before a line when fewer than two bytes remain. For example, a record
                    // with no lines has length 8, and 8 < 7 fails at once.
                    if (!(index < recordLength - 1))
                    {
                        break;
                    }

                    line = new YapDigiDeviceString();
                    text = string.Empty;
                    line.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)data[index++]);
                    length = data[index++];
                    buffer = new byte[length];
                    for (int i = 0; i < length; i++)
                    {
                        buffer[i] = data[index++];
                    }

                    text = this.BytesToString(buffer);
                    line.Text = text;
                    // The byte after each line is consumed by the loop condition: 12 ends the
                    // record, and any other value (the encoder writes 13) leads into the next
                    // line.
                    file.AdvertisementNames.Add(line);
                }
                while (data[index++] != 12);
            }
            catch (Exception ex)
            {
                // A too-short array surfaces here as an index error, and index points one past the
                // byte whose read failed.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
