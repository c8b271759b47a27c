/*
 * A text string paired with a Font string, both read-write.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects
{
    public interface IYapDataTextAndFont
    {
        string Font { get; set; }
        string Text { get; set; }
    }
}
