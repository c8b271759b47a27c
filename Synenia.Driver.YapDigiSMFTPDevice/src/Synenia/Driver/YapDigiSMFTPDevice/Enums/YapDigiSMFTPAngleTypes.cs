namespace Synenia.Driver.YapDigiSMFTPDevice.Enums
{
    /// <summary>
    /// YapDigiSMFTPの印字角度
    /// </summary>
    public enum YapDigiSMFTPAngleTypes
    {
        /// <summary>
        /// Each step is a quarter turn, so the value times 90 gives degrees. For example, Angle270
        /// is 3.
        /// </summary>
        Angle0 = 0,
        Angle90 = 1,
        Angle180 = 2,
        Angle270 = 3,
    }
}
