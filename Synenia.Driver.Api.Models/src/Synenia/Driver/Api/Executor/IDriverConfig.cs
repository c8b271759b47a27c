namespace Synenia.Driver.Api.Executor
{
    /// <summary>
    /// Settings for one driver run. Retry and attempt counts pair with their sleep values.
    /// </summary>
    public interface IDriverConfig
    {
        /// <summary>
        /// The hostname or ip of the device.  If this option is given,
        /// the corresponding hostname or ip will take precedence over those
        /// written in the input xml file (i.e. the hostname or ip written
        /// in the input xml files will be ignored).  
        /// </summary>
        string Hostname { get; set; }

        int TransmitRetrySleep { get; set; }

        int TransmitAttempts { get; set; }

        int ConnectRetrySleep { get; set; }

        int ConnectAttempts { get; set; }

        string Output { get; set; }

        string OutputDirectory { get; set; }

        string DataDirectory { get; set; }

        bool DownloadSpecifications { get; set; }

        bool SaveCommunicationData { get; set; }

        string SaveCommunicationDataDirectory { get; set; }

        string DriverAction { get; set; }

        string SshPassword { get; set; }

        string SshUsername { get; set; }

        string FtpPassword { get; set; }

        string FtpUsername { get; set; }

        string FtpPassword2 { get; set; }

        string FtpUsername2 { get; set; }

        /// <summary>
        /// Nullable: no value is distinct from any explicit chunk size.
        /// </summary>
        int? ChunkSize { get; set; }

        int ChunkSleep { get; set; }

        string Listener { get; set; }

        string ListenerArgs { get; set; }

        bool DryRun { get; set; }

        bool ZeroFill { get; set; }

        bool PqiMode { get; set; }
    }
}
