/*
 * One PLU entry: a long ReferenceCode, an int PLUCode, and Name and Price held as strings.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    public interface IYapPelroRo_PLU
    {
        long ReferenceCode { get; set; }
        int PLUCode { get; set; }
        string Name { get; set; }
        string Price { get; set; }
    }
}
