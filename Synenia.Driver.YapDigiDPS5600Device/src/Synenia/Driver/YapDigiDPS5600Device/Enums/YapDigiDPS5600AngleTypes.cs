namespace Synenia.Driver.YapDigiDPS5600Device.Enums
{
    /// <summary>
    /// Field rotation of the DPS5600 label fields, in quarter turns.
    /// </summary>
    public enum YapDigiDPS5600AngleTypes
    {
        Angle0 = 0,
        Angle90 = 1,
        Angle180 = 2,
        Angle270 = 3
    }
}
