/*
 * Decodes a 14-byte system record into a YapDigiSystemFile holding a system code and a date-time.
 * The offsets match the layout written by YapDigiSm51002EncodeSystemFileTcpJob: a 4-byte header, 2
 * bytes, 1 byte, a 3-byte ddMMyy date, 2 filler bytes and a 2-byte HHmm time.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Classe que decodifica a mensagem systemfile do protocolo TCPIP da YapDigi SM510.02. 
    /// Última Alteração: 31/10/2018.
    /// </summary>
    internal sealed class YapDigiSm51002DecodeSystemFileTcpJob : YapDigiSM51002AbstractDecodeJob
    {
        /// <summary>
        /// Construtor padrão da classe YapDigiSm51002DecodeSystemFileTcpJob;
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="device">Dispositivo.</param>
        public YapDigiSm51002DecodeSystemFileTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Decodifica o processo.
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var file = new YapDigiSystemFile();
            var i = 0;

            try
            {
                byte[] aux1 = new byte[4];

                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.SystemCode = EncodeHelper.BCDToInt(aux1);

                byte skip = bytes[i++];
                skip = bytes[i++];

                // With the two reads above, offsets 4 to 6 are passed over; in the encoder these
                // are the size bytes and the Txn byte.
                i++;

                aux1 = new byte[3];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                string aux2 = EncodeHelper.BCDToString(aux1);

                // Offsets 10 and 11 correspond to the encoder's two filler bytes.
                i++;
                i++;

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                string aux3 = EncodeHelper.BCDToString(aux1);

                string date = aux2 + aux3;

                // The date and time strings are parsed as ddMMyyHHmm with the invariant culture; a
                // mismatch throws and marks the file corrupted.
                file.SystemDateTime = DateTime.ParseExact(date, "ddMMyyHHmm", CultureInfo.InvariantCulture);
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
