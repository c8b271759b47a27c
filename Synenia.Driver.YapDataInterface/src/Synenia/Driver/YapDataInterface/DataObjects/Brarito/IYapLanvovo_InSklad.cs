/*
 * Flat record of five read-write strings plus a get-only RecordSize. IYapLanvovo_File has no list
 * of this type, though YapLanvovoObjectTypes names PLU_InSklad.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    public interface IYapLanvovo_InSklad
    {
        string Dzial { get; set; }
        string Art { get; set; }
        string EAN { get; set; }
        string Wiersz { get; set; }
        string Sklad { get; set; }
        int RecordSize { get; }
    }
}
