/*
 * Writes a host message file to the device stream as a single line that holds only the message
 * text, encoded with the job's CharacterEncoding.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs.HostMessage
{
    sealed class YapDigiDps5600EncodeHostMessageCsvJob : YapDigiDPS5600AbstractEncodeJob
    {

        public YapDigiDps5600EncodeHostMessageCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiHostMessageFile file = supportedFile as YapDigiHostMessageFile;

            string dataRow = string.Empty;
            dataRow += file.Message;

            StreamWriter writer = new StreamWriter(dataStream, CharacterEncoding);
            // WriteLine ends the row with the writer's newline. Flush pushes the text into
            // dataStream, and because the writer is not disposed, the stream stays open for its
            // owner.
            writer.WriteLine(dataRow);
            writer.Flush();
        }
    }
}
