/*
 * Decodes one PLU transaction record into a YapDigiPLUTransactionFile, reading fixed-width fields
 * from offset 0. The record ends with a variable-length item name. Its 57-byte fixed part covers
 * the transaction and PLU numbers, prices, weight, quantity, a date and time, a traceability code,
 * the scale number, the before and after prices and a 7-byte item code. Then come a font-size
 * byte, a length byte n and n text bytes. Errors are caught and recorded on the returned file.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Classe que decodifica a mensagem plutransaction do protocolo TCPIP da YapDigi SM510.02. 
    /// Última Alteração: 31/10/2018.
    /// </summary>
    internal sealed class YapDigiSm51002DecodePluTransactionTcpJob : YapDigiSM51002AbstractDecodeJob
    {
        /// <summary>
        /// Construtor padrão da classe YapDigiSm51002DecodePluTransactionTcpJob;
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="device">Dispositivo.</param>
        public YapDigiSm51002DecodePluTransactionTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Decodifica o processo.
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var file = new YapDigiPLUTransactionFile();
            var i = 0;

            try
            {
                byte[] aux1 = new byte[4];

                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                // Offsets 0 to 3 hold the transaction number; offsets 4 and 5 are then passed
                // over, so the PLU number comes from offsets 6 to 9.
                file.TransactionNumber = EncodeHelper.BCDToInt(aux1);

                byte skip = bytes[i++];
                skip = bytes[i++];

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];

                file.PluNumber = EncodeHelper.BCDToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];

                // Money fields here go through BCDToDouble without the division by 100 used in the
                // totals decoder.
                file.UnitPrice = EncodeHelper.BCDToDouble(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];

                file.Weight = EncodeHelper.BCDToInt(aux1);

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];

                // Quantity at offsets 18 and 19 is read as big-endian binary, while the
                // neighbouring weight and price fields use the BCD helpers.
                file.Quantity = EncodeHelper.HexBigEndianToInt(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];

                file.TotalPrice = EncodeHelper.BCDToDouble(aux1);

                aux1 = new byte[3];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                string date = EncodeHelper.BCDToString(aux1);

                try
                {
                    var dt = DateTime.Parse(date);
                }
                catch
                {

                }

                aux1 = new byte[2];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                string hoursMinutes = EncodeHelper.BCDToString(aux1);
                // The 3-byte date from offsets 24 to 26 and the 2-byte time from offsets 27 and 28
                // are joined into ddMMyyHHmm. Here a parse failure is not caught locally, so it
                // marks the whole file corrupted and stops decoding.
                file.DateTime = DateTime.ParseExact(date + hoursMinutes, "ddMMyyHHmm", CultureInfo.InvariantCulture);

                aux1 = new byte[5];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];
                aux1[4] = bytes[i++];

                file.TraceabilityCode = EncodeHelper.BCDToString(aux1);

                // After the traceability code at offsets 29 to 33, offsets 34 to 38 are passed
                // over, so the scale number is the raw byte at offset 39.
                i += 5;

                file.ScaleNumber = bytes[i++];

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];

                file.BeforePrice = EncodeHelper.BCDToDouble(aux1);

                aux1 = new byte[4];
                aux1[0] = bytes[i++];
                aux1[1] = bytes[i++];
                aux1[2] = bytes[i++];
                aux1[3] = bytes[i++];

                file.AfterPrice = EncodeHelper.BCDToDouble(aux1);

                string _aux;

                aux1 = new byte[7];

                for (int j = 0; j < 7; j++)
                {
                    aux1[j] = bytes[i++];
                }

                _aux = EncodeHelper.HexLittleEndianToString(aux1);
                // The item code at offsets 48 to 54 has NUL characters removed after conversion,
                // so padding does not appear in ItemCode.
                file.ItemCode = _aux.Replace("\0", string.Empty);

                var YapDigiDeviceStringAux = new YapDigiDeviceString();
                _aux = string.Empty;
                // Offset 55 is cast to the font-size enum and mapped through the base class's
                // GetFontSize.
                YapDigiDeviceStringAux.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[i++]);
                // Offset 56 holds the name length n (0 to 255); the next n bytes are decoded with
                // the device's CharacterEncoding, so the record is 57 + n bytes long.
                byte aux5 = bytes[i++];
                aux1 = new byte[aux5];

                for (int j = 0; j < aux5; j++)
                {
                    aux1[j] = bytes[i++];
                }

                _aux = EncodeHelper.BytesToString(aux1, CharacterEncoding);
                YapDigiDeviceStringAux.Text = _aux;

                file.ItemName = YapDigiDeviceStringAux;
            }
            catch (Exception ex)
            {
                // As in the other decoders, the reported i is already one past a byte whose read
                // failed.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
