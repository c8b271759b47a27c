/*
 * Writes the 12-byte system block that YapDigiSm5500DecodeSystemFileTcpJob reads. It writes five
 * fixed lead bytes, the date as 3 BCD bytes of ddMMyy at offsets 5 to 7, two zero bytes, and the
 * time as 2 BCD bytes of HHmm at offsets 10 and 11. It advances i by 12 and needs 12 free bytes
 * from i.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSm5500EncodeSystemFileTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodeSystemFileTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Process the supported file
        /// </summary>
        /// <param name="supportedFile">Supported file to process</param>
        /// <param name="buffer">Buffer to process</param>
        /// <param name="i">I</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var systemFile = supportedFile as YapDigiSystemFile;

            //Sys time code
            buffer[i++] = 0;
            // The first four bytes are what the decoder reads as the BCD system code; the fifth is
            // the byte it skips.
            buffer[i++] = 0;
            buffer[i++] = 0;
            buffer[i++] = 255;
            buffer[i++] = 0;

            //Date
            var bytesTmp = EncodeHelper.StringToBCD(systemFile.SystemDateTime.ToString("ddMMyy"), 3);
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];
            buffer[i++] = bytesTmp[2];

            //Zero
            buffer[i++] = 0x00;
            buffer[i++] = 0x00;

            //Time
            bytesTmp = EncodeHelper.StringToBCD(systemFile.SystemDateTime.ToString("HHmm"), 2);
            // HHmm is a 24-hour format, so 14:05 becomes "1405" before it is packed into 2 BCD
            // bytes.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];
        }
    }
}
