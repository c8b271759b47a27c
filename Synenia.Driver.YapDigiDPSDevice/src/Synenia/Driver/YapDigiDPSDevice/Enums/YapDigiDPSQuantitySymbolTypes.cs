/*
 * Quantity symbols are stored as character codes; for example, KG is '8', which is 56. NoSymbol is
 * zero.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    public enum YapDigiDPSQuantitySymbolTypes
    {
        NoSymbol = 0,
        PCS = '3',
        FOR = '4',
        KG = '8',
        LB = '7',
        G = '9',
        OZ = ':',
        Meter = '<'
    }
}
