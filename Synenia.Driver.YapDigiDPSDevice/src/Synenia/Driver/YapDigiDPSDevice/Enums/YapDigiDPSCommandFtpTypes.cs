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
        DeleteDataFromDevice,
        // Names the DPS5600 device uses for the same three commands.
        SendData = SendDataToDevice,
        GetData = GetDataFromDevice,
        DeleteRecord = DeleteDataFromDevice,
        // File-name letters of the DPS3600 device: Delete gives the D (data) file, Upload the U
        // (read-back) file, NoManipulation no letter.
        Delete,
        Upload,
        NoManipulation,
        Download
    }
}
