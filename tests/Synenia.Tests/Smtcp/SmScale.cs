using System;
using System.Net.Sockets;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevicesController;
using Synenia.Driver.YapDigiSMTCPDevice;

namespace Synenia.Tests.Smtcp
{
    /// <summary>
    /// Reaches the SM scale emulator (stubs/scale-tcp, started by its start.sh) the way the executor
    /// does: the factory builds the device from its type string with no port, so the port is 2000 + the
    /// last octet; every operation runs between Connect and Disconnect.
    /// </summary>
    internal static class SmScale
    {
        public static IDevice Device(string deviceType, string ip)
        {
            var factory = new DeviceFactory();
            factory.LoadDevicesFrom(typeof(YapDigiSMTCPDevice).Assembly);
            return factory.GetDevice(deviceType, YapDeviceConnectionTypes.Tcp, ip, -1, -1);
        }

        public static T Run<T>(IDevice device, Func<IDevice, T> job)
        {
            device.Connect();
            try
            {
                return job(device);
            }
            finally
            {
                device.Disconnect();
            }
        }

        public static void Run(IDevice device, Action<IDevice> job)
        {
            Run<object>(device, d => { job(d); return null; });
        }

        /// <summary>
        /// Puts a record into the scale's own store, as its sales would (totals files are written by the scale,
        /// not by the driver): a write frame F1 with the file code.
        /// </summary>
        public static void Store(string ip, byte fileCode, byte[] record)
        {
            using (var client = new TcpClient(ip, 2000 + int.Parse(ip.Split('.')[3])))
            {
                var stream = client.GetStream();
                var frame = new byte[record.Length + 2];
                frame[0] = 0xF1;
                frame[1] = fileCode;
                Array.Copy(record, 0, frame, 2, record.Length);
                stream.Write(frame, 0, frame.Length);
                if (stream.ReadByte() != 0x06)
                {
                    throw new InvalidOperationException("scale refused the record");
                }
            }
        }
    }
}
