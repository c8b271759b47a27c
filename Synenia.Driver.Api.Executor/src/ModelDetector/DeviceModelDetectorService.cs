/*
 * Detects a device's model by asking a fixed list of detectors in turn. It returns the first
 * non-null answer, or null when no detector recognises the host.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Executor.ModelDetector.Mappers;
using Synenia.Driver.Api.ModelDetector;

namespace Synenia.Driver.Api.Executor.ModelDetector
{
    public class DeviceModelDetectorService : IDeviceModelDetectorService
    {
        private readonly DetectDeviceHelper _detectDeviceHelper = new DetectDeviceHelper();
        private readonly MachineTypeMapper _machineTypeMapper = new MachineTypeMapper();

        /// <summary>
        /// Order matters: the SMFTP detector runs first and may write default FTP credentials into
        /// the passed config, which the caller then keeps after detection.
        /// </summary>
        private readonly List<IDeviceModelDetector> _detectors = new List<IDeviceModelDetector>
        {
            new SmftpDeviceModelDetector(),
            new PcScaleDeviceModelDetector(),
            new EmbededDeviceModelDetector(),
            new DpsDeviceModelDetector()
        };

        public DeviceModelInfo DetectDeviceModel(string hostname, IDriverConfig config)
        {
            foreach (var detector in _detectors)
            {
                var model = detector.DetectDeviceModel(hostname, config);
                if (model != null)
                {
                    return model;
                }
            }

            return null;
        }
    }
}
