using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects
{
    /// <summary>
    /// One data package of any input format: its format, the command and the data type it holds.
    /// </summary>
    public interface IYapDataObjectFile
    {
        YapDataFileTypes DaneInterface { get; set; }
        YapDataActionTypes Polecenie { get; set; }
        YapDataTypes Type { get; set; }
    }
}
