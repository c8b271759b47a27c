/*
 * Builds a scroll sequence update that holds the sequence number and one scroll text for each
 * source entry, in source order. Each text copies the entry's message group, scroll, display and
 * speed settings.
 */
using Synenia.Driver.Api.Models.DataUpdate.ScrollSequences;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiScrollSequenceFileToDataUpdateScrollSequenceConverter : IFileConverter<YapDigiScrollSequenceFile, DataUpdateScrollSequence>
{
    public DataUpdateScrollSequence Convert (YapDigiScrollSequenceFile source)
    {
        var ret = new DataUpdateScrollSequence();
        ret.Number = source.ScrollSequenceNumber;

        foreach (var item in source.ScrollTexts)
        {
            var scrollText = new DataUpdateScrollText();
            scrollText.MessageGroup = item.MessageGroup;
            scrollText.Scroll = item.Scroll;
            scrollText.Display = item.Display;
            scrollText.Speed = item.Speed;
            // The entry's File value becomes Message as it stands; no scrolling message record is
            // looked up here.
            scrollText.Message = item.File;

            ret.ScrollTexts.Add(scrollText);
        }

        return ret;
    }
}
