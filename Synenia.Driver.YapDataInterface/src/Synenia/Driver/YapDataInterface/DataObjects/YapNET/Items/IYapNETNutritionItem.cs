/*
 * Describes one nutrition value: a field key, a custom name, a quantity with its unit symbol, and
 * a percentage.
 */
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    public interface IYapNETNutritionItem
    {
        YapNutritionFieldNames Key { get; set; }
        string CustomName { get; set; }

        double Percentage { get; set; }
        double Quantity { get; set; }
        YapNutritionUnitSymbolTypes QuantityUnit { get; set; }
    }
}
