using System;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevicesController;
using Synenia.Driver.YapDigiSMFTPDevice;

namespace Synenia.Tests.SmFtp
{
    /// <summary>
    /// Reaches the FTP scale stand-in (stubs/ftp/start.sh: 127.0.0.1:$FTP_STUB_PORT (2121), homes under
    /// $FTP_STUB_ROOT (/tmp/synenia-ftp)) the way the executor does: the factory builds the device from its
    /// type string; every operation runs between Connect and Disconnect.
    /// </summary>
    internal static class FtpScale
    {
        public const string Ip = "127.0.0.1";
        public static readonly int FtpPort = int.Parse(Environment.GetEnvironmentVariable("FTP_STUB_PORT") ?? "2121");
        public static readonly string Root = Environment.GetEnvironmentVariable("FTP_STUB_ROOT") ?? "/tmp/synenia-ftp";

        public static IDevice Device(string deviceType, YapDeviceConnectionTypes connection, string ip, int port, int ftpPort)
        {
            var factory = new DeviceFactory();
            factory.LoadDevicesFrom(typeof(YapDigiSMFTPDevice).Assembly);
            return factory.GetDevice(deviceType, connection, ip, port, ftpPort);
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
    }
}
