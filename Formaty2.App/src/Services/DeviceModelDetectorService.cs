using Synenia.Driver.Api.Executor;
using Synenia.Driver.Api.ModelDetector;

namespace Formaty2.App.Services
{
    /// <summary>
    /// Detects the scale model by running the driver program (--action DetectDeviceType).
    /// </summary>
    public class DeviceModelDetectorService
    {
        public DeviceModelInfo DetectDeviceModel(string hostname)
        {
            var config = new SyncConfig { DriverExecutablePath = DriverSubprocessHelper.GetDriverExecutablePath() };
            return new SubprocessDeviceModelDetectorService(config).DetectDeviceModel(hostname, null);
        }
    }
}
