/*
 * Holds the settings a driver run reads through IDriverConfig, as a plain mutable set of
 * properties that the caller fills in.
 */
namespace Synenia.Driver.Api.Executor
{
    
    public class DriverConfig : IDriverConfig
    {
        
        public bool DryRun { get; set; }

        
        public string Listener { get; set; }

        
        public string ListenerArgs { get; set; }

        
        public string DataDirectory { get; set; }

        
        public string OutputDirectory { get; set; }

        
        /// <summary>
        /// Nullable, so an unset size can be told apart from any explicit value, including zero.
        /// </summary>
        public int? ChunkSize { get; set; }

        
        public bool PqiMode { get; set; }

        public bool ZeroFill { get; set; }

        
        public bool DownloadSpecifications { get; set; }

        
        public string DriverAction { get; set; }

        
        public string Hostname { get; set; }

        public string Output { get; set; }

        public bool SaveCommunicationData { get; set; }

        public string SaveCommunicationDataDirectory { get; set; }

        /// <summary>
        /// Can be filled in by SmftpDeviceModelDetector when both this and FtpPassword are null, so
        /// the config may change during model detection.
        /// </summary>
        public string FtpUsername { get; set; }
        public string FtpPassword { get; set; }

        public string FtpUsername2 { get; set; }
        public string FtpPassword2 { get; set; }

        public string SshUsername { get; set; }
        public string SshPassword { get; set; }

        public int ConnectAttempts { get; set; }
        public int ConnectRetrySleep { get; set; }
        public int TransmitAttempts { get; set; }
        public int TransmitRetrySleep { get; set; }

        public int ChunkSleep { get; set; }

        /// <summary>
        /// Only the retry and chunk-pause values get non-zero defaults: three connect attempts,
        /// three transmit attempts, 15000 between retries and 1000 between chunks. Every other
        /// property keeps its type default of false, null or zero.
        /// </summary>
        public DriverConfig()
        {
            ConnectAttempts = 3;
            ConnectRetrySleep = 15000;
            TransmitAttempts = 3;
            TransmitRetrySleep = 15000;
            ChunkSleep = 1000;
        }
    }
}
