/*
 * Pairs a country with a cutting hall, each as text with font, plus a country ID.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    public interface IYapNETCuttingHallsItem
    {
        IYapDataTextAndFont Country { get; set; }
        int CountryID { get; set; }
        IYapDataTextAndFont CuttingHall { get; set; }
    }
}
