namespace Synenia.Driver.YapDigiDevice
{
    /// <summary>
    /// Provide specification loader for device.
    /// </summary>
    public interface IDeviceWithSpecifications
    {
        /// <summary>
        /// Load device specification.
        /// </summary>
        void LoadSpecifications();
    }
}
