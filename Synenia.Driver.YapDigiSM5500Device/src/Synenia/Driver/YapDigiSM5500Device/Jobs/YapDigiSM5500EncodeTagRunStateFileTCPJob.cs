/*
 * Writes a tag run state record into a caller-owned buffer at i, advancing i past it. Before
 * encoding, it sets the file's request status to Requesting and its update status to Changed, so
 * the passed object is changed as well. The record has a little-endian tag id, a reserved 2-byte
 * length, one-byte BCD statuses padded to four bytes, and 4-byte little-endian counters. The
 * length is back-filled big-endian at the end.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.Enums;

    internal sealed class YapDigiSM5500EncodeTagRunStateFileTCPJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSM5500EncodeTagRunStateFileTCPJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            (supportedFile as YapDigiTagRunStateFile).RequestStatus = YapTagRunStateRequestStatusTypes.Requesting;
            (supportedFile as YapDigiTagRunStateFile).UpdateStatus = YapTagRunStateUpdateStatusTypes.Changed;
            // supportedFile must be a YapDigiTagRunStateFile; otherwise the as casts give null and
            // the assignments above already throw.
            var tagRunStateFile = supportedFile as YapDigiTagRunStateFile;
            var tempStart = i;
            var tmpBytes = EncodeHelper.IntToHexLittleEndian(tagRunStateFile.TagId, 4);
            buffer[i++] = tmpBytes[0];
            buffer[i++] = tmpBytes[1];
            buffer[i++] = tmpBytes[2];
            buffer[i++] = tmpBytes[3];

            // This marks the two length bytes, filled in once the final offset is known.
            var totalLength2 = i;
            i++;
            i++;

            // Each status is written as one BCD byte of its enum value, and the next three bytes
            // are skipped to complete a 4-byte slot.
            tmpBytes = EncodeHelper.IntToBCD((int)tagRunStateFile.RequestStatus, 1);
            buffer[i++] = tmpBytes[0];
            i++;
            i++;
            i++;

            tmpBytes = EncodeHelper.IntToBCD((int)tagRunStateFile.UpdateStatus, 1);
            buffer[i++] = tmpBytes[0];
            i++;
            i++;
            i++;

            tmpBytes = EncodeHelper.IntToHexLittleEndian(tagRunStateFile.Checksum, 4);
            buffer[i++] = tmpBytes[0];
            buffer[i++] = tmpBytes[1];
            buffer[i++] = tmpBytes[2];
            buffer[i++] = tmpBytes[3];

            tmpBytes = EncodeHelper.IntToHexLittleEndian(tagRunStateFile.NumberOfRetry, 4);
            buffer[i++] = tmpBytes[0];
            buffer[i++] = tmpBytes[1];
            buffer[i++] = tmpBytes[2];
            buffer[i++] = tmpBytes[3];

            // Eight bytes are skipped unwritten, so they keep the buffer's existing contents.
            i++;
            i++;
            i++;
            i++;

            i++;
            i++;
            i++;
            i++;

            tmpBytes = EncodeHelper.IntToHexLittleEndian(tagRunStateFile.TotalUpdate, 4);
            buffer[i++] = tmpBytes[0];
            buffer[i++] = tmpBytes[1];
            buffer[i++] = tmpBytes[2];
            buffer[i++] = tmpBytes[3];

            tmpBytes = EncodeHelper.IntToHexLittleEndian(tagRunStateFile.TotalSuccessUpdate, 4);
            buffer[i++] = tmpBytes[0];
            buffer[i++] = tmpBytes[1];
            buffer[i++] = tmpBytes[2];
            buffer[i++] = tmpBytes[3];

            // The last two 4-byte words are written explicitly as zero rather than skipped.
            tmpBytes = EncodeHelper.IntToHexLittleEndian(0, 4);
            buffer[i++] = tmpBytes[0];
            buffer[i++] = tmpBytes[1];
            buffer[i++] = tmpBytes[2];
            buffer[i++] = tmpBytes[3];

            tmpBytes = EncodeHelper.IntToHexLittleEndian(0, 4);
            buffer[i++] = tmpBytes[0];
            buffer[i++] = tmpBytes[1];
            buffer[i++] = tmpBytes[2];
            buffer[i++] = tmpBytes[3];

            // The length covers the whole record from tempStart: 4+2+4+4+4+4+8+4+4+4+4 = 46,
            // written as 0x00 0x2E, unlike the little-endian fields.
            tmpBytes = EncodeHelper.IntToHexBigEndian(i - tempStart, 2);
            buffer[totalLength2++] = tmpBytes[0];
            buffer[totalLength2] = tmpBytes[1];
        }
    }
}
