/*
 * Writes one fixed CSV line to the stream: today's date as yyyyMMdd, an empty field, 0, 1 and
 * false written as 0, each followed by a comma; the passed file is never read. The writer is
 * flushed and left open, since disposing it would also close the caller's stream.
 */
#region Using Directives

using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

#endregion

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600EncodeNutritionSymbolCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        #region Construction

        public YapDigiDPS5600EncodeNutritionSymbolCsvJob(YapDigiAbstractDevice device) : base(device) { }

        #endregion

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            string data = string.Empty;
            data += DateTime.Now.ToString("yyyyMMdd") + ",";
            data += ",";
            data += "0,";
            data += "1,";
            data += Convert.ToByte(false) + ",";

            StreamWriter writer = new StreamWriter(dataStream, CharacterEncoding);
            writer.WriteLine(data);
            writer.Flush();
        }
    }
}
