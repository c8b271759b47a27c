using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Yapkända fájlok encodolását implementáló osztály (SM5500-as mérlegre optimalizálva, TCP kommunikációhoz optimalizálva)
    /// </summary>
    internal sealed class YapDigiSM5500EncodeMainGroupTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="device">Eredeti eszköz</param>
        public YapDigiSM5500EncodeMainGroupTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Fájl encode metódus, mely a tényleges encodolást végzi
        /// </summary>
        /// <param name="supportedFile">Encodolandó fájl</param>
        /// <param name="buffer">Foglaloptimalizálási buffer</param>
        /// <param name="i">Fájlon belüli pozíció melyen az encode végzi, de hibakeresésre fenn tarandó (job-onként saját végpozíció szükséges a hossz miatt)</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // Layout: 4-byte BCD code, 2-byte big-endian record size, then fixed fields; the size
            // is patched in last, once the end position is known.
            var file = (YapDigiMainGroupFile)supportedFile;
            var firstIndex = i;

            var newData = EncodeHelper.IntToBCD(file.MainGroupCode, 4);
            buffer[i++] = newData[0];
            buffer[i++] = newData[1];
            buffer[i++] = newData[2];
            buffer[i++] = newData[3];

            // Remember where the size goes so it can be back-filled after all later fields are
            // written.
            var sizeIndex = i;

            // ****************
            // * Fájl méretének helye
            // ****************
            i += 2;

            // ****************
            // * Department bit
            // ****************
            if (file.LinkedDepartmentCode < 100)
            {
                // Codes below 100 go into this one-byte slot; larger codes go into the 4-byte slot
                // near the end, and the unused slot is skipped, not written.
                newData = EncodeHelper.IntToBCD(file.LinkedDepartmentCode, 1);
                buffer[i++] = newData[0];
            }
            else i++;


            // ****************
            // * Main group név
            // ****************
            newData = EncodeHelper.StringToBytes(file.MainGroupName.Text, CharacterEncoding);
            var length = newData.Length;

            // The name slot is always 16 bytes: longer names are cut at 16 bytes, shorter ones
            // leave the rest of the slot as it was in the buffer.
            for (var j = 0; j < 16; j++)
            {
                if (j < length)
                {
                    buffer[i++] = newData[j];
                }
                else i++;
            }

            // ****************
            // * Tevékenység típusának helye
            // ****************
            buffer[i++] = (byte)file.CodeType;

            // ***************
            // * Áfa helye
            // ***************
            newData = EncodeHelper.IntToBCD(file.TaxRateRef, 1);
            buffer[i++] = newData[0];

            // ***************
            // * Nyomonkövetés helye
            // ***************
            newData = EncodeHelper.IntToBCD(file.TraceabilityLink, 2);
            buffer[i++] = newData[0];
            buffer[i++] = newData[1];

            // ***************
            // * Department bit
            // ***************
            if (file.LinkedDepartmentCode > 99)
            {
                // Only codes above 99 land here, so exactly one of the two department slots
                // carries the value.
                newData = EncodeHelper.IntToBCD(file.LinkedDepartmentCode, 4);
                buffer[i++] = newData[0];
                buffer[i++] = newData[1];
                buffer[i++] = newData[2];
                buffer[i++] = newData[3];
            }
            else i += 4;

            // ***************
            // * Fájl méretének kiszámítása
            // ***************
            newData = EncodeHelper.IntToHexBigEndian(i - firstIndex, 2);
            // The size counts from the first byte of the code field, so it includes the code and
            // size fields themselves; with a 16-byte name this record is 4+2+1+16+1+1+2+4 = 31
            // bytes.
            buffer[sizeIndex++] = newData[0];
            buffer[sizeIndex] = newData[1];
        }
    }
}
