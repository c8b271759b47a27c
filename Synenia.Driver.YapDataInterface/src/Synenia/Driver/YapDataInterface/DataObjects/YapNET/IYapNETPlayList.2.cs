/*
 * Numbered playlist entry with file names, Delay and Name. Its start and end times are strings,
 * unlike the DateTime fields of the Brarito and SM_ETH screen items.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETPlayList
    {
        string EndDateTime { get; set; }
        int FileNumber { get; set; }
        string HtmlFile { get; set; }
        int PlaylistNumber { get; set; }
        string StartDateTime { get; set; }
        string VideoFile { get; set; }

        int Delay { get; set; }
        string Name { get; set; }
    }
}
