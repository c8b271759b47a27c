/*
 * Device states Unknown (0, the default), Online and Offline, with two aliases.
 */
namespace Synenia.Driver.Api.Listeners
{
    public enum DeviceStatus
    {
        Unknown,

        Online,

        Offline,

        Connected = Online,

        ConnectionFailed = Offline
    }
}
