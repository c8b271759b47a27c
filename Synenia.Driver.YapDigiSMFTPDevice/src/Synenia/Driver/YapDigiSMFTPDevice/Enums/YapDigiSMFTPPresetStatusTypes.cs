/*
 * Names three preset key states, numbered 0 to 2.
 */
namespace Synenia.Driver.YapDigiSMFTPDevice.Enums
{
    /// <summary>
    /// YapDigiSMFTPのプリセットキーの状態
    /// </summary>
    public enum YapDigiSMFTPPresetStatusTypes
    {
        /// <summary>
        /// PLUKey is 0, the enum's default value.
        /// </summary>
        PLUKey = 0,
        FunctionKey = 1,
        ClerkKey = 2,
    }
}
