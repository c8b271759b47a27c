/*
 * Decodes a specification record into a YapDigiSpecificationFile: a 4-byte specification number,
 * four passed-over bytes, then 800 one-byte values. Each value becomes a YapDigiSpecificationField
 * numbered 0 to 799 in read order. A short input marks the file corrupted and keeps the fields
 * added before the failure.
 */
using System;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Classe que decodifica a mensagem specification do protocolo TCPIP da YapDigi SM510.02. 
    /// Última Alteração: 31/10/2018.
    /// </summary>
    internal sealed class YapDigiSm51002DecodeSpecificationTcpJob : YapDigiSM51002AbstractDecodeJob
    {
        /// <summary>
        /// Construtor padrão da classe YapDigiSm51002DecodeSpecificationTcpJob;
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="device">Dispositivo.</param>
        public YapDigiSm51002DecodeSpecificationTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Decodifica o processo.
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var file = new YapDigiSpecificationFile();
            YapDigiSpecificationField field;
            var i = 0;

            try
            {
                byte[] aux1 = new byte[4];

                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                file.SpecificationNumber = EncodeHelper.BCDToInt(aux1);

                byte skip = bytes[i++];
                skip = bytes[i++];

                // Together with the two reads above, this skips offsets 4 to 7, so field j is read
                // from offset 8 + j and the input needs at least 808 bytes.
                i += 2;

                for (int j = 0; j < 800; j++)
                {
                    field = new YapDigiSpecificationField();
                    field.SpecificationNumber = j;

                    // Fields 0, 7, 24 and 25 keep the raw byte value. Every other field passes its
                    // single byte through BCDToInt, so the same byte can yield different values
                    // depending on its position.
                    switch (j)
                    {
                        case 0:
                            field.SpecificationValue = bytes[i++];
                            break;
                        case 7:
                            field.SpecificationValue = bytes[i++];
                            break;
                        case 24:
                            field.SpecificationValue = bytes[i++];
                            break;
                        case 25:
                            field.SpecificationValue = bytes[i++];
                            break;
                        default:
                            field.SpecificationValue = (ulong)EncodeHelper.BCDToInt(new byte[] { bytes[i++] });
                            break;
                    }

                    file.SpecificationFields.Add(field);
                }
            }
            catch (Exception ex)
            {
                // Fields already added to SpecificationFields stay in the list when the file is
                // marked corrupted, so a truncated record yields fewer than 800 fields.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
