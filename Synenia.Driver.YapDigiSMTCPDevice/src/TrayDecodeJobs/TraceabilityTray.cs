using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace TrayDecodeJobs
{
    /// <summary>
    /// Traceability Tray.
    /// </summary>
    sealed class TrayDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Creates an instance of <see cref="TrayDecodeJob"/>
        /// </summary>
        /// <param name="device">The device calling this job.</param>
        public TrayDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Process (decode) file from the device.
        /// </summary>
        /// <param name="data">The data from the device.</param>
        /// <returns>The file decoded.</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            // The record is a 4-byte BCD number, a 2-byte length, then a 17-byte name padded with
            // zero bytes, 23 bytes in all.
            YapDigiTrayFile file = new YapDigiTrayFile();
            int i = 0;
            try
            {
                {
                    // gaTemp holds the record length read from the device and is not checked
                    // against the bytes actually present.
                    int gaTemp;
                    {
                        byte[] bTemp = new byte[4];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        bTemp[2] = data[i++];
                        bTemp[3] = data[i++];
                        file.TrayNumber = BCDToInt(bTemp);
                        // Big-endian length: bytes 0x00 0x17 give 23.
                        gaTemp = (data[i++]<<8) + data[i++];
                        string sTemp = String.Empty;
                        bTemp = new byte[17];
                        for (int a = 0 ; a < 17 ; a++)
                        {
                            bTemp[a] = data[i++];
                        }
                        sTemp = BytesToString(bTemp);
                        // Trailing zero padding is removed so a short name comes back at its real
                        // length.
                        file.TrayName = sTemp.TrimEnd(new char[] { (Char)0 });
                    }
                }
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}

namespace TrayEncodeJobs
{
    /// <summary>
    /// Traceability Tray.
    /// </summary>
    sealed class TrayEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Creates an instance of <see cref="TrayEncodeJob"/>
        /// </summary>
        /// <param name="device">The device calling this job.</param>
        public TrayEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Process (encode) file for the device.
        /// </summary>
        /// <param name="source">The file.</param>
        /// <param name="data">The data for the device.</param>
        /// <param name="offset">Current offset.</param>
        public override void ProcessJob(YapDigiAbstractFile source, ref byte[] data, ref int offset)
        {
            // The record mirrors the decoder: 4-byte BCD number, 2-byte length, 17-byte name.
            YapDigiTrayFile file = source as YapDigiTrayFile;
            int sOffset = offset;
            byte[] bTemp = IntToBCD(file.TrayNumber, 4);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            data[offset++] = bTemp[2];
            data[offset++] = bTemp[3];
            // The length position is remembered and skipped now, because the length is only known
            // after the name is written.
            int lenoffset = offset;
            offset++;
            offset++;
            {
                {
                    string sTemp = file.TrayName;
                    bTemp = StringToBytes(sTemp);
                    int c = bTemp.Length;
                    // Names longer than 17 bytes are cut to 17; shorter names leave the remaining
                    // bytes as they already are in data, so the buffer is expected to start
                    // zeroed.
                    for (int a = 0 ; a < 17 ; a++)
                    {
                        if (a < c)
                        {
                            data[offset++] = bTemp[a];
                        }
                        else
                        {
                            offset++;
                        }
                    }
                }
            }
            // The length counts from the record start including number and length bytes, so a full
            // record gives 23.
            bTemp = IntToHexBigEndian(offset - sOffset, 2);
            data[lenoffset++] = bTemp[0];
            data[lenoffset] = bTemp[1];
        }
    }
}
