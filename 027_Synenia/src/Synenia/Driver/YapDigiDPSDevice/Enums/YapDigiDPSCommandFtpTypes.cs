namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    /// <summary>
    /// Unknown is 0, so it is the value of an unset field of this type.
    /// </summary>
    public enum YapDigiDPSCommandFtpTypes
    {
        Unknown,
        SendDataToDevice,
        GetDataFromDevice,
        DeleteDataFromDevice
    }
}
