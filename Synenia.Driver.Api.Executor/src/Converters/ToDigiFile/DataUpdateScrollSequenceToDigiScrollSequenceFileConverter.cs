/*
 * Builds a scroll sequence file that carries the sequence number and one scroll text per source
 * line, in source order. Each text copies the group, scroll, display and speed settings, and the
 * source message goes into the File field. Unlike the converters that handle deletion, this one
 * reads no deletion flag.
 */
using Synenia.Driver.Api.Models.DataUpdate.ScrollSequences;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateScrollSequenceToDigiScrollSequenceFileConverter : IFileConverter<DataUpdateScrollSequence, YapDigiScrollSequenceFile>
    {
        public YapDigiScrollSequenceFile Convert(DataUpdateScrollSequence source)
        {
            var target = new YapDigiScrollSequenceFile
            {
                ScrollSequenceNumber = source.Number
            };

            foreach (var line in source.ScrollTexts)
            {
                var item = new YapDigiScrollText();

                item.MessageGroup = line.MessageGroup;
                item.Scroll = line.Scroll;
                item.Display = line.Display;
                item.Speed = line.Speed;
                item.File = line.Message;
                target.ScrollTexts.Add(item);
            }

            return target;
        }
    }
}
