/*
 * Adds a Sleep step to any transmission listener, which logs the delay through the listener's Info
 * and then blocks the current thread.
 */
using System.Threading;
using Synenia.Driver.Api;

namespace Synenia.Driver.Api.Executor
{
    
    public static class DeviceTransmissionListenerExtensions
    {
        public static void Sleep(this IDeviceTransmissionListener listener, int millisecondsTimeout)
        {
            // Zero or negative timeouts return at once, with no log line and no sleep.
            if (millisecondsTimeout > 0)
            {
                listener.Info("Sleeping for {0} ms", millisecondsTimeout);
                Thread.Sleep(millisecondsTimeout);
            }
        }
    }
}
