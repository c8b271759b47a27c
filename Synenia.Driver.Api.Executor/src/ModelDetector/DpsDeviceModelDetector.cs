/*
 * Recognises a DPS device by logging in to its FTP server anonymously, downloading SPC0UALL.BIN
 * into memory and reading it as comma-separated rows. The third cell of the last row is parsed as
 * a DpsMachineCategory. The enum name becomes the model, and its mapped machine type becomes the
 * device type.
 */
using System.Collections.Generic;
using System.IO;
using Synenia.Driver.Api.Executor.ModelDetector.Enums;
using Synenia.Driver.Api.Executor.ModelDetector.Mappers;
using Synenia.Driver.Api.ModelDetector;
using Synenia.Driver.YapDigiDevice.Utils;
using Synenia.Driver.YapFtpClient;

namespace Synenia.Driver.Api.Executor.ModelDetector
{
    public class DpsDeviceModelDetector : IDeviceModelDetector

    {
        private MachineTypeMapper _machineTypeMapper = new MachineTypeMapper();
        public DeviceModelInfo DetectDeviceModel(string hostname, IDriverConfig config)
        {
            var model = new DeviceModelInfo();

            var ftpClient = new YapNetFtpClient(hostname, 0, "anonymous", string.Empty);

            try
            {
                ftpClient.Connect();
            }
            catch
            {
                // A failed connect returns null, so the service moves on to the next detector.
                return null;
            }

            var memoryStream = new MemoryStream();
            var filename = "SPC0UALL.BIN";
            var records = new List<string>();
            string[] cells = null;
            try
            {
                ftpClient.GetData(memoryStream, filename);
                using (var reader = new StreamReader(memoryStream))
                {
                    string line;
                    // Each row overwrites cells, so only the last line of the file is used.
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

            int category;
            // Returns null when the file was empty, when the last row has fewer than three cells,
            // or when its third cell is not an integer.
            if (cells == null || cells.Length <= 2 || !int.TryParse(cells[2], out category))
            {
                return null;
            }

            var deviceModel = (DpsMachineCategory) category;
            // An integer with no matching enum member still casts, and its ToString then gives the
            // number itself.
            model.DeviceModel = deviceModel.ToString();
            model.DeviceType = _machineTypeMapper.Map(deviceModel).ToString();

            return model;
        }
    }
}
