/*
 * Supported data file formats, YapNET among them; Unknown is zero.
 */
namespace Synenia.Driver.YapDataInterface.Enums
{
    public enum YapDataFileTypes { Unknown, YapNET, SM_ETH, Brarito_DigiScales_V1, Brarito_InScalesInSklad_V1, Brarito_DigiScales_V2, PelroRo_V1 };
}
