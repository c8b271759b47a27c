namespace Synenia.Driver.YapDigiDPS3600Device.Enums
{
    /// <summary>
    /// Font sizes of the DPS3600, with the codes of the other DPS scales.
    /// </summary>
    public enum YapDigiDPS3600FontSizeTypes
    {
        S1 = 11,
        S2 = 12,
        S3 = 13,
        S4 = 15,
        S5 = 16,
        M1 = 17,
        M2 = 18,
        M3 = 19,
        M4 = 22
    }
}
