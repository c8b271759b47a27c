using System;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Classe que gera a mensagem systemfile do protocolo TCPIP para YapDigi SM510.02. 
    /// Última Alteração: 31/10/2018.
    /// </summary>
    internal sealed class YapDigiSm51002EncodeSystemFileTcpJob : YapDigiSM51002AbstractEncodeJob
    {
        /// <summary>
        /// Construtor padrão da classe YapDigiSm51002EncodeSystemFileTcpJob;
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="device">Dispositivo.</param>
        public YapDigiSm51002EncodeSystemFileTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Gera o processo.
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="supportedFile">Arquivo de saída.</param>
        /// <param name="buffer">Buffer de saída para comunicação.</param>
        /// <param name="i">Índice de posição atual.</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // The cast returns null for any other file type, and the first access to
            // SystemDateTime below would then throw.
            var file = supportedFile as YapDigiSystemFile;
            // The length is counted from this header start, not from the payload.
            var startSizeIndex = i;

            buffer[i++] = 0; //Destino/Origem
            buffer[i++] = 0; //Nº Seqüencia
            buffer[i++] = 0; //Nº Seqüencia
            buffer[i++] = 0xFF; //Tipo de Comando

            // Two bytes are reserved for the length and filled in at the end, once the total size
            // is known.
            var sizeByteAt1 = i;
            i++;
            i++;

            buffer[i++] = 0; //Txn

            // The layout mirrors the system file decoder: Txn, a 3-byte BCD date, two filler
            // bytes, then a 2-byte BCD time.
            var aux = EncodeHelper.StringToBCD(file.SystemDateTime.ToString("ddMMyy"), 3);
            buffer[i++] = aux[0];
            buffer[i++] = aux[1];
            buffer[i++] = aux[2];
            buffer[i++] = 0; //Filler
            buffer[i++] = 0; //Filler
            aux = EncodeHelper.StringToBCD(file.SystemDateTime.ToString("HHmm"), 2);
            buffer[i++] = aux[0];
            buffer[i++] = aux[1];

            // The length covers the whole frame from the start index. Four header bytes, two
            // length bytes, Txn, three date bytes, two fillers and two time bytes make 14, sent
            // big-endian as 00 0E.
            aux = EncodeHelper.IntToHexBigEndian(i - startSizeIndex, 2);
            buffer[sizeByteAt1] = aux[0];
            buffer[sizeByteAt1 + 1] = aux[1];
        }
    }
}
