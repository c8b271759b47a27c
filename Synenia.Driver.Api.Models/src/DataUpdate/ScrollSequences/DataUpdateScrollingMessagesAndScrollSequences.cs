/*
 * Bundles scrolling messages and scroll sequences, each created empty, into one update.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.ScrollSequences
{
    public class DataUpdateScrollingMessagesAndScrollSequences
    {
        /// <summary>
        /// True if either part reports content; a part set to null counts as empty.
        /// </summary>
        public bool IsNotEmpty => ScrollingMessages?.IsNotEmpty == true || ScrollSequences?.IsNotEmpty == true;

        public DataUpdateScrollingMessages ScrollingMessages { get; set; } = new DataUpdateScrollingMessages();

        public DataUpdateScrollSequences ScrollSequences { get; set; } = new DataUpdateScrollSequences();
    }
}
