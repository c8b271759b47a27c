namespace Formaty2.App.Services
{
    /// <summary>
    /// One scale of the reports settings grid. Dpi is kept as text, like DeviceType.
    /// </summary>
    public class Device
    {
        public string IpAddress { get; set; }

        public string Dpi { get; set; }

        public string Type { get; set; }
    }
}
