namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Angles are stored in steps of 64 (a quarter turn), so a right angle count n maps to n times
    /// 64, e.g. Angle270 is 3 times 64, 192.
    /// </summary>
    public enum YapAngleTypes
    {
        Angle0 = 0,

        Angle90 = 64,

        Angle180 = 128,

        Angle270 = 192,
        Rotate0 = Angle0,
        Rotate90 = Angle90,
        Rotate180 = Angle180,
        Rotate270 = Angle270,
    }
}
