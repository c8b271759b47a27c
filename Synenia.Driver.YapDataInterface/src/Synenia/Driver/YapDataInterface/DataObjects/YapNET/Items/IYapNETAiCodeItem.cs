/*
 * Describes one AI code data element, with digit count and flag as integers and its preset,
 * source, type and size as strings.
 */
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    public interface IYapNETAiCodeItem
    {
        int DataDigits { get; set; }
        int DataFlag { get; set; }
        string DataPreset { get; set; }
        string DataSource { get; set; }
        string DataType { get; set; }
        string DataSize { get; set; }

    }
}
