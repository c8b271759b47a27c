/*
 * Loads and saves one Settings object as XML with XmlSerializer. Each setter reads the stored
 * settings, changes only its own fields and writes the whole object back, so values set by the
 * other setter are kept. When the file can't be read, that write starts from defaults. Load errors
 * are logged and give a new Settings; save errors are logged and return false.
 */
using NLog;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;

namespace Formaty2.App.Services
{
    /// <summary>
    /// Reads and writes the settings file settings.xml in the program's data folder
    /// (%PROGRAMDATA%/Synenia/Formaty2). A missing or unreadable file gives the defaults.
    /// </summary>
    public class GetSettingsService
    {
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Also the initial value of Settings.LicenceServerUrl, which XmlSerializer leaves in place
        /// when the file has no such element.
        /// </summary>
        public const string DefaultLicenceServerUrl = "http://127.0.0.1:18015/";

        /// <summary>
        /// An empty path means the default settings file.
        /// </summary>
        public Settings GetSettings(string path)
        {
            var file = GetSettingsFile(path);
            try
            {
                if (File.Exists(file))
                {
                    using (var fs = File.OpenRead(file))
                    {
                        var settings = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(fs);
                        // Keeps Devices non-null for callers even if deserialization set it to
                        // null.
                        settings.Devices = settings.Devices ?? new ObservableCollection<Device>();
                        return settings;
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Failed to load settings: {0}", file);
            }

            return new Settings();
        }

        public bool SetReportsSettings(TimeSpan reportsTime, string outputDirectory, ObservableCollection<Device> devices, bool getReports)
        {
            var settings = GetSettings("");
            // Stored as TimeSpan text: 2 hours gives "02:00:00", and 1 day and 2 hours gives
            // "1.02:00:00".
            settings.ReportsTime = reportsTime.ToString();
            settings.OutputDirectory = outputDirectory;
            settings.Devices = devices;
            settings.GetReports = getReports;
            return Save(settings);
        }

        public void SetLicenceKey(string key)
        {
            var settings = GetSettings("");
            settings.Key = key;
            Save(settings);
        }

        private bool Save(Settings settings)
        {
            var file = GetSettingsFile("");
            try
            {
                // Creates the data folder on the first save; when the folder exists, this does
                // nothing.
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (var fs = File.Create(file))
                {
                    new XmlSerializer(typeof(Settings)).Serialize(fs, settings);
                }
                return true;
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Failed to save settings: {0}", file);
                return false;
            }
        }

        private static string GetSettingsFile(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                return path;
            }

            // An undefined PROGRAMDATA stays as the literal text %PROGRAMDATA%, which GetFullPath
            // then resolves under the current directory.
            var appdata = Path.GetFullPath(Environment.ExpandEnvironmentVariables("%PROGRAMDATA%/Synenia/Formaty2"));
            return Path.Combine(appdata, "settings.xml");
        }
    }
}
