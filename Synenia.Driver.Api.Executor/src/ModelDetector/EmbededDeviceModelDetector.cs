/*
 * Recognises an embedded device by opening a TCP connection, sending a fixed six-byte request and
 * reading one reply. Two bytes of the reply are cast to the model and main-board enums. These give
 * the model name and, through MachineTypeMapper, the device type.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Synenia.Driver.Api.Executor.ModelDetector.Mappers;
using Synenia.Driver.Api.ModelDetector;
using Synenia.Driver.YapDigiFiles.Enums;


namespace Synenia.Driver.Api.Executor.ModelDetector
{
    public class EmbededDeviceModelDetector : IDeviceModelDetector
    {
        MachineTypeMapper _machineTypeMapper = new MachineTypeMapper();

        public DeviceModelInfo DetectDeviceModel(string hostname, IDriverConfig config)
        {
            var deviceModelInfo = new DeviceModelInfo();

            // The hostname must be a dotted IPv4 literal, because the port is its last octet plus
            // 2000; a host ending in .15 is reached on port 2015.
            var ipAddress = IPAddress.Parse(hostname);
            var port = int.Parse(hostname.Split('.')[3]) + 2000;

            var endPoint = new IPEndPoint(ipAddress, port);
            // Five-second send and receive timeouts limit how long a silent host can hold up
            // detection.
            var socket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
            {
                ReceiveTimeout = 5000,
                SendTimeout = 5000
            };

            try
            {
                socket.Connect(endPoint);
            }
            catch
            {
                return null;
            }

            byte[] sendCommand = { 0xf7, 0x4f, 0x00, 0x00, 0x00, 0x00 };
            var receiveBuffer = new byte[8192];
            int receiveSize;
            var response = new List<byte>();

            socket.Send(sendCommand);
            // Only a single Receive call is made, so the reply has to arrive within one read of up
            // to 8192 bytes.
            receiveSize = socket.Receive(receiveBuffer);
            socket.Close();

            var receivedData = new byte[receiveSize];
            System.Array.Copy(receiveBuffer, receivedData, receiveSize);
            response.AddRange(receivedData);

            // At least 149 bytes are needed so that offset 148 exists, and with it offset 85.
            if (response.Count <= 148)
            {
                return null;
            }

            var machineName = (YapModelTypes)response[148];
            var boardName = (YapMainBoardTypes)response[85];

            deviceModelInfo.DeviceModel = machineName.ToString();
            deviceModelInfo.DeviceType = _machineTypeMapper.Map(machineName, boardName).ToString();

            return deviceModelInfo;
        }
    }
}
