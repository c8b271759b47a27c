/*
 * One Execute overload takes a DataUpdate and returns nothing; the other takes a DataRead and
 * returns a DataUpdate. Both also take an IP address string.
 */
namespace Synenia.Driver.Api
{
    using Models.DataRead;
    using Models.DataUpdate;
    public interface IDeviceTransmissionController
    {
        void Execute(DataUpdate data, string currentIpAddress);

        DataUpdate Execute(DataRead data, string currentIpAddress);
    }

    /// <summary>
    /// Two result codes, Success (0) and Error (1), with Successful and Failed as aliases.
    /// </summary>
    public enum TransmissionResult
    {
        Success,
        Error,
        Successful = Success,
        Failed = Error,
    }
}
