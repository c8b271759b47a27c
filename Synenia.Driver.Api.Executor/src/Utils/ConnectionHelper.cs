/*
 * Ties a device connection to a using block: Connected connects first and Dispose disconnects. If
 * Connect throws, no helper is created and Disconnect is not called.
 */
using System;
using Synenia.Driver.YapDevice;

namespace Synenia.Driver.Api.Executor.Utils
{
    class ConnectionHelper : IDisposable
    {
        private IDevice _device;

        private ConnectionHelper(IDevice device)
        {
            _device = device;
        }

        public void Dispose()
        {
            _device.Disconnect();
        }

        public static ConnectionHelper Connected(IDevice device)
        {
            device.Connect();
            return new ConnectionHelper(device);
        }
    }
}
