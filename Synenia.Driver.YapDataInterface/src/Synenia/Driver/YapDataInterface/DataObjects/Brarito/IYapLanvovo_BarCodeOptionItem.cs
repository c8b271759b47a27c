/*
 * Contract for one barcode option entry made of three read-write strings;
 * IYapLanvovo_Group.BarCodeOptionList holds a list of them.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    public interface IYapLanvovo_BarCodeOptionItem
    {
        string BarCodeMain { get; set; }
        string BarCodeAdditional { get; set; }
        string Prefix { get; set; }
    }
}
