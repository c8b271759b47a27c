/*
 * Encodes a YapDigiTraceabilitySupplierFile as a single CSV line on dataStream. The columns are
 * the date, an empty time, TableDrv 0, the number and the deletion flag, then an empty ShortCode,
 * the font-size code, the quoted name of at most 80 characters, and two more empty columns. This
 * is the same positional layout the supplier decode job reads, with the name at index 7. The line
 * is flushed through a StreamWriter in the base class's CharacterEncoding.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeTraceabilitySupplierCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeTraceabilitySupplierCsvJob(
            YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilitySupplierFile supportedMacro = supportedFile as YapDigiTraceabilitySupplierFile;
            string lineToSend = String.Empty;
            // The stamp uses the local date at the moment of encoding.
            lineToSend += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineToSend += ","; // Time
            lineToSend += "0,"; // TableDrv
            lineToSend += supportedMacro.SupplierNumber.ToString() + ",";
            lineToSend += Convert.ToByte(supportedMacro.FlagForDeleting).ToString() + ",";
            // The empty ShortCode column must be kept, or the font-size code and name shift one
            // column left from where the decoder expects them.
            lineToSend += ","; // ShortCode ignored
            lineToSend += ((Int32)GetFontSize(supportedMacro.SupplierName.FontSize)).ToString() + ",";
            int length = 80;
            string supplierName = supportedMacro.SupplierName.Text;
            // Escaping runs before the 80-character cap, so each quote in the name counts twice
            // toward the limit.
            supplierName = supplierName.Replace("\"", "\"\""); // Escape " chars.
            int textLength = supplierName.Length;
            if (textLength > length)
            {
                // A longer name is cut to its first 80 characters rather than rejected.
                textLength = length;
            }
            lineToSend += "\"";
            for (int i = 0; i < textLength; i++)
            {
                lineToSend += supplierName[i].ToString();
                length--;
            }
            lineToSend += "\",";
            // These two empty columns, together with the comma after the name, leave the VatCode
            // and OriginalReference positions present but blank.
            lineToSend += ","; // VatCode ignored
            lineToSend += ","; // OriginalReference ignored

            // The writer is flushed but not disposed, so dataStream stays open for the caller.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(lineToSend);
            streamWriter.Flush();
        }
    }
}
