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
        // Rotation names of the DPS5600 print-format send.
        Obrot0 = Angle0,
        Obrot180 = Angle180,
        Obrot270 = Angle270,
        Obrot90 = Angle90,
        // Rotation names of the DPS5600 print-format send and read.
        Normal = Angle0,
        Angle180PlusAngle90 = 193,
    }
}
