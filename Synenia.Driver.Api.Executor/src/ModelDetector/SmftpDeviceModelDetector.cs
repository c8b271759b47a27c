/*
 * Recognises an SMFTP device by logging in over FTP with the configured or default credentials,
 * downloading SCD0UALL.CSV into memory and reading its last row. Cell 24 of that row is mapped to
 * both the device type and the model. Cells 21 and 23 decide whether an SM120 is reported as
 * SM120LL.
 */
using System.Collections.Generic;
using System.IO;
using Synenia.Driver.Api.Executor.ModelDetector.Mappers;
using Synenia.Driver.Api.ModelDetector;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapFtpClient;
using Synenia.Driver.YapFtpClient.Enums;
using Synenia.Driver.YapFtpClient.Exceptions;
namespace Synenia.Driver.Api.Executor.ModelDetector
{
    public class SmftpDeviceModelDetector : IDeviceModelDetector
    {
        private MachineTypeMapper _machineTypeMapper = new MachineTypeMapper();

        public DeviceModelInfo DetectDeviceModel(string hostname, IDriverConfig config)
        {
            var deviceModelInfo = new DeviceModelInfo();

            // Only when neither username nor password is configured are default credentials
            // written back into the shared config.
            if (config.FtpUsername == null &&
                config.FtpPassword == null)
            {
                config.FtpUsername = "admin";
                config.FtpPassword = "FTP_PASSWORD_PLACEHOLDER";
            }

            // FtpMode is set explicitly to Default here, which the other FTP detectors do not do.
            var ftpClient = new YapNetFtpClient(hostname, 0, config.FtpUsername, config.FtpPassword)
            {
                FtpMode = YapFtpModes.Default
            };

            try
            {
                ftpClient.Connect();
            }
            catch
            {
                // A failed connection or login returns null so the service tries the next
                // detector, and any credentials written above stay in the config.
                return null;
            }

            var memoryStream = new MemoryStream();
            var filename = "SCD0UALL.CSV";
            var records = new List<string>();
            string[] cells = null;
            try
            {
                ftpClient.GetData(memoryStream, filename);
                using (var reader = new StreamReader(memoryStream))
                {
                    string line;
                    // Each row overwrites cells, so only the last line counts.
                    while ((line = reader.ReadLine()) != null)
                    {
                        cells = CsvHelper.ParseRow(line, ',').ToArray();
                    }
                }
            }
            catch
            {
                return null;
            }

            ftpClient.Disconnect();

            // At least 25 cells are needed so that index 24 exists; an empty file also returns
            // null.
            if (cells == null || cells.Length <= 24)
            {
                return null;
            }

            var deviceModel = cells[24];

            deviceModelInfo.DeviceType = _machineTypeMapper.Map(deviceModel);
            deviceModelInfo.DeviceModel = _machineTypeMapper.Map(deviceModel);

            // Cells 21 and 23 must both differ from the text "0", and the mapped type must be
            // exactly "SM120". For example, "1" in cell 21, "2" in cell 23 and SM120 give SM120LL
            // in both fields, while a "0" in either cell leaves SM120.
            if (cells[21] != "0" && cells[23] != "0" && deviceModelInfo.DeviceType == "SM120")
            {
                deviceModelInfo.DeviceType = deviceModelInfo.DeviceType + "LL";
                deviceModelInfo.DeviceModel = deviceModelInfo.DeviceModel + "LL";
            }

            return deviceModelInfo;
        }
    }
}
