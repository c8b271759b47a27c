/*
 * Recognises a PC-scale device by logging in over FTP and copying /opt/pcscale/pcscale.ver to a
 * file beside the running assembly. It then parses the file's lines with DetectDeviceHelper.
 */
using System.IO;
using System.Reflection;
using Synenia.Driver.Api.ModelDetector;
using Synenia.Driver.YapFtpClient;

namespace Synenia.Driver.Api.Executor.ModelDetector
{
    public class PcScaleDeviceModelDetector : IDeviceModelDetector
    {
        private DetectDeviceHelper _detectDeviceHelper = new DetectDeviceHelper();

        public DeviceModelInfo DetectDeviceModel(string hostname, IDriverConfig config)
        {
            var model = new DeviceModelInfo();

            var ftpClient = new YapNetFtpClient(hostname, 0, "root", "FTP_PASSWORD_PLACEHOLDER");

            try
            {
                ftpClient.Connect();
            }
            catch
            {
                return null;
            }

            try
            {
                var remoteFilePath = "/opt/pcscale/pcscale.ver";
                var localTempFilePath =
                    Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "pcscale.ver");
                // Any copy left from an earlier run is removed first, so stale content is not
                // parsed; File.Delete does nothing when the file is absent.
                File.Delete(localTempFilePath);
                ftpClient.GetData(localTempFilePath, remoteFilePath);
                var lines = File.ReadAllLines(localTempFilePath);

                // The result is a DeviceModelInfoPcScale returned as the base type; any failure
                // while copying or parsing yields null.
                model = _detectDeviceHelper.Mapper(lines);
            }
            catch
            {
                return null;
            }

            ftpClient.Disconnect();

            return model;
        }
    }
}
