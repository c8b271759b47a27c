/*
 * Decodes an infomat record from a byte array in the field order InfomatWriter produces. The
 * fields are: BCD number, two-byte size, 32-byte name, 32-byte IP address text, BCD port and
 * manual playlist, a BCD-coded flags word split into four enum fields, then BCD auto and second
 * playlist numbers. Fixed-width text fields have trailing NUL padding stripped. Any exception
 * stops decoding and marks the result corrupted, keeping the fields already read.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Jobs.InfomatRead
{
    internal sealed class InfomatReader : DecodeJobs.YapDigiSM5500AbstractDecodeJob
    {
        public InfomatReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] req)
        {
            YapDigiInfomatFile form = new YapDigiInfomatFile();
            int i = 0;
            try
            {
                form.Number = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                var dataSize = (req[i++] << 8) + req[i++];
                var pName = string.Empty;
                var data = new byte[32];
                for (int j = 0; j < 32; j++)
                {
                    data[j] = req[i++];
                }
                pName = BytesToString(data);
                // The name is always given normal font size, whatever the device sent.
                form.Name = new YapDigiDeviceString(pName.TrimEnd('\0'), YapFontSizeTypes.Normal);
                var ipAddress = string.Empty;
                data = new byte[32];
                for (int j = 0; j < 32; j++)
                {
                    data[j] = req[i++];
                }
                ipAddress = BytesToString(data);
                form.IpAddress = ipAddress.TrimEnd('\0');
                form.Port = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                form.PlaylistManual = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                var temp = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                // Each flag field keeps its bits in their original positions, so InfomatWriter can
                // OR them back together. For a flags value up to 255, Status is bit 7, FileStatus
                // bits 6-5, PlaylistStatus bits 4-3 and DisplayType bits 2-1, while bit 0 is
                // dropped. For example, 182 (1011 0110) gives Status 128, FileStatus 32,
                // PlaylistStatus 16 and DisplayType 6.
                form.Status = (YapInfomatStatusTypes)(((byte)(temp >> 7)) << 7);
                form.FileStatus = (YapInfomatFileStatusTypes)((byte)(((byte)(temp << 1)) >> 6) << 5);
                form.PlaylistStatus = (YapInfomatPlaylistStatusTypes)((byte)(((byte)(temp << 3)) >> 6) << 3);
                form.DisplayType = (YapInfomatDisplayTypes)((byte)(((byte)(temp << 5)) >> 6) << 1);
                form.PlaylistAuto = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                form.SecondPlaylist = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
            }
            catch (Exception ex)
            {
                form.IsCorrupted = true;
                form.CorruptedInfo = "i: " + i + " - " + Convert.ToString(ex);
            }
            return form;
        }
    }
}
