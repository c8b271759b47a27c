/*
 * Carries the per-run state that drivers share: the run id, the listener used for logging, the
 * config and the detected device. It uses this state to write result files and to resolve data
 * paths.
 */
using System.IO;
using Synenia.Driver.Api.Executor.Listeners;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Executor
{
    public class DriverContext
    {
        public string RunId { get; set; }
        public IDeviceTransmissionListener Context { get; }
        public DriverConfig Config { get; }
        public DeviceConfig DeviceConfig { get; set; }

        public DriverContext(DriverConfig config, IDeviceTransmissionListener listener = null)
        {
            // A missing listener is replaced by a NullDeviceTransmissionListener, so Context is
            // never null.
            Context = listener ?? new NullDeviceTransmissionListener();
            Config = config;
        }

        /// <summary>
        /// Copies references, so both contexts share one listener, one config and one device
        /// config, while RunId and DeviceConfig can later be reassigned on each separately.
        /// </summary>
        public DriverContext(DriverContext context)
        {
            RunId = context.RunId;
            Context = context.Context;
            Config = context.Config;
            DeviceConfig = context.DeviceConfig;
        }

        public void SaveResultsFile<T>(T data) where T : ReadUpdateBase
        {
            if (data == null)
            {
                return;
            }

            // Stamps the run id and device onto the result before it is serialized; null data
            // writes nothing.
            data.Id = RunId;
            data.Device = DeviceConfig;

            var file = XmlSerializationHelper.SerializeFile(data, Config.OutputDirectory);
            Context.Info("Result written to {0}", file);
        }

        public string GetAbsolutePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }

            if (Path.IsPathRooted(path))
                return path;

            // With no data directory, a relative path comes back as given; with one, "a.xml" under
            // "data" becomes the two joined by Path.Combine.
            if (string.IsNullOrWhiteSpace(Config.DataDirectory))
                return path;

            return Path.Combine(Config.DataDirectory, path);
        }
    }
}
