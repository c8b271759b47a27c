/*
 * Extends the base model info with the fields that DetectDeviceHelper.Mapper reads from a PC-scale
 * version file. All of them are raw strings and stay null when their key is absent.
 */
using Synenia.Driver.Api.ModelDetector;

namespace Synenia.Driver.Api.Executor.ModelDetector
{
    public class DeviceModelInfoPcScale : DeviceModelInfo
    {
        public string PcScaleVersion { get; set; }
        public string QtVersion { get; set; }
        public string QtType { get; set; }
        /// <summary>
        /// Set from the first date line; PatchDate takes any later one.
        /// </summary>
        public string SetupDate { get; set; }
        public string SetupTime { get; set; }
        public string PatchDate { get; set; }
        public string PatchTime { get; set; }
        public string Platform { get; set; }
        public string Cpu { get; set; }
        public string Distribution { get; set; }
        public string Archos { get; set; }
        public string Product { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseVersion { get; set; }
    }
}
