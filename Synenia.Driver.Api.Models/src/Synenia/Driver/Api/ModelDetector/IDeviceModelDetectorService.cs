/*
 * Returns DeviceModelInfo for a hostname, using the given IDriverConfig.
 */
namespace Synenia.Driver.Api.ModelDetector
{
    using Executor;

    public interface IDeviceModelDetectorService
    {
        DeviceModelInfo DetectDeviceModel(string hostname, IDriverConfig config);
    }
}
