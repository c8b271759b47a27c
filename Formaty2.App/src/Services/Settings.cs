using System.Collections.ObjectModel;

namespace Formaty2.App.Services
{
    /// <summary>
    /// Stored program settings: the licence key and the reports service's settings.
    /// </summary>
    public class Settings
    {
        public string Key { get; set; }

        public string OutputDirectory { get; set; }

        public ObservableCollection<Device> Devices { get; set; } = new ObservableCollection<Device>();

        public bool GetReports { get; set; }

        /// <summary>
        /// Time of day as TimeSpan text, e.g. "02:00:00".
        /// </summary>
        public string ReportsTime { get; set; }

        /// <summary>
        /// Address of the licence server the licence manager asks whether a licence was revoked.
        /// </summary>
        public string LicenceServerUrl { get; set; } = GetSettingsService.DefaultLicenceServerUrl;
    }
}
