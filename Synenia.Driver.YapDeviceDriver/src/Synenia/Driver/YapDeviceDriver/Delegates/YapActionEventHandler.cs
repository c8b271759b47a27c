namespace Synenia.Driver.YapDeviceDriver.Delegates
{
    /// <summary>
    /// A button action raised by the status window (OnButtonCancel).
    /// </summary>
    public delegate void YapActionEventHandler();
}
