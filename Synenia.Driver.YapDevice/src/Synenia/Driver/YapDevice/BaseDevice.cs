using System;
using System.Collections.Generic;
using System.Text;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDevice
{
    public abstract class BaseDevice : IDevice
    {
        public abstract int FtpActiveModeMinPort { get; set; }
        public abstract int FtpActiveModeMaxPort { get; set; }
        public abstract string FtpActiveModeIPAddress { get; set; }

        public abstract void Dispose();

        public abstract void Connect();

        public abstract void Disconnect();

        public abstract void SendRecord(YapDigiAbstractFile supportedFile);

        public abstract void SendAllRecords(List<YapDigiAbstractFile> supportedFileList);

        public abstract void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType);

        public abstract void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType);

        public abstract YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType);


        public abstract List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType);

        #region IDevice Parameters

        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        /// <value>The name of the device.</value>
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets or sets the type of the device.
        /// </summary>
        /// <value>The type of the device.</value>
        public string DeviceType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the media is linerless.
        /// </summary>
        public bool Linerless { get; set; }

        /// <summary>
        /// Gets or sets the width of the media in inches
        /// </summary>
        public double DotsHorizontal { get; set; }

        /// <summary>
        /// Gets or sets the height of the media in inches
        /// </summary>
        public double DotsVertical { get; set; }

        /// <summary>
        /// Gets or sets the horizontal offset in number of dots.
        /// </summary>
        /// <value>Horizontal offset in number of dots.</value>
        public int OffsetDotsHorizontal { get; set; }
        /// <summary>
        /// Gets or sets the vertical offset in number of dots.
        /// </summary>
        /// <value>Vertical offset in number of dots.</value>
        public int OffsetDotsVertical { get; set; }

        public YapDeviceConnectionTypes ConnectionType { get; protected set; }

        /// <summary>
        /// Gets or sets the encoding characters.
        /// </summary>
        /// <value>The encoding characters.</value>
        public YapEncodingTypes EncodingCharacters { get; set; }

        /// <summary>
        /// Gets the character encoding based on the encoding characters specified.
        /// </summary>
        /// <value>The character encoding.</value>
        public System.Text.Encoding CharacterEncoding
        {
            get
            {
                if (EncodingCharacters == YapEncodingTypes.UTF_8)
                {
                    // Gives UTF-8 without a byte order mark.
                    return new UTF8Encoding(false);
                }

                // Any other value is used as a code page number, so the enum values must be valid
                // code pages or GetEncoding throws.
                return System.Text.Encoding.GetEncoding(
                        (int)EncodingCharacters);
            }
        }

        /// <summary>
        /// Gets or sets the device ID.
        /// </summary>
        /// <value>The ID of the device.</value>
        public int DeviceID { get; set; }




        /// <summary>
        /// Called when connection is made.
        /// </summary>
        protected virtual void OnConnected()
        {

        }

        /// <summary>
        /// Called when the device is disconnected.
        /// </summary>
        protected virtual void OnDisconnected()
        {
            // Each disconnect waits half a second before returning.
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Gets or sets the hostname or IP address of the device.
        /// </summary>
        /// <value>The device IPA ddress.</value>
        public virtual string Hostname { get; set; }
	
		[Obsolete("Use 'Hostname' instead")]
		public virtual string DeviceIPAddress
		{
			get
			{
				return this.Hostname;
			}
			set
			{
				this.Hostname = value;
			}
		}

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets the FTP port.
        /// </summary> 
        /// <value>The FTP port.</value>
        public int FtpPort { get; set; }

        /// <summary>
        /// Gets or sets the FTP username.
        /// </summary>
        /// <value>The FTP username.</value>
        public string FtpUsername { get; set; }

        /// <summary>
        /// Gets or sets the FTP password.
        /// </summary>
        /// <value>The FTP password.</value>
        public string FtpPassword { get; set; }

        /// <summary>
        /// Gets or sets the secondary FTP username for 
        /// devices supporting dual FTP connections
        /// </summary>
        public string FtpUsername2 { get; set; }
        /// <summary>
        /// Gets or sets the secondary FTP password for 
        /// devices supporting dual FTP connections
        /// </summary>
        public string FtpPassword2 { get; set; }

        /// <summary>
        /// Gets or sets the username for SSH connections.
        /// </summary>
        /// <value>The ssh username.</value>
        public string SshUsername { get; set; }

        /// <summary>
        /// Gets or sets the password for SSH connections.
        /// </summary>
        /// <value>The ssh password.</value>
        public string SshPassword { get; set; }

        /// <summary>
        /// Gets a value indicating whether this  is connected.
        /// </summary>
        /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
        public bool Connected { get; protected set; }

        /// <summary>
        /// Gets or sets firmware information
        /// </summary>
        public string Firmware { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the interface is 
        /// in PQI mode.
        /// </summary>
        /// <value><c>true</c> if PQI mode; otherwise, <c>false</c>.</value>
        public bool PqiMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the zero fill mode is activated.
        /// </summary>
        /// <value><c>true</c> if zero fill mode; otherwise, <c>false</c>.</value>
        public bool ZeroFillMode { get; set; }

        #endregion

        #region IMachineDevice Methods
        /// <summary>
        /// Device types without this feature inherit these defaults and throw
        /// YapDeviceMethodNotSupportedException.
        /// </summary>
        public virtual void ClearMemory(TimeSpan? wait = null)
        {
            throw new YapDeviceMethodNotSupportedException();
        }

        public virtual void Reboot(TimeSpan? wait = null)
        {
            throw new YapDeviceMethodNotSupportedException();
        }

        public virtual List<YapDigiMultipleLanguage> GetMultipleLanguages()
        {
            throw new YapDeviceMethodNotSupportedException();
        }

        public virtual void ChangeMultipleLanguages(List<YapDigiMultipleLanguage> config)
        {
            throw new YapDeviceMethodNotSupportedException();
        }

        public virtual List<YapDigiCharSizes> GetFontTypes(int dpi)
        {
            throw new YapDeviceMethodNotSupportedException();
        }

        public virtual void ChangeFontTypes(List<YapDigiCharSizes> config, int dpi)
        {
            throw new YapDeviceMethodNotSupportedException();
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether to save many 
        /// communication data as files.
        /// </summary>
        /// <value><c>true</c> if save communication data; 
        /// otherwise, <c>false</c>.</value>
        public bool SaveCommunicationData { get; set; }

        public virtual int DPI { get; set; } = 200;

        /// <summary>
        /// Timeouts are in milliseconds: five seconds to connect, twenty to read or write.
        /// </summary>
        public int ConnectionTimeOut { get; set; } = 5000;

        public int ReadTimeOut { get; set; } = 20000;

        public int WriteTimeOut { get; set; } = 20000;

        /// <summary>
        /// Gets or sets if we should send Chunked Encoded Jobs
        /// </summary>
        public bool SendChunked { get; set; } = true;
    
        /// <summary>
        /// Each device gets its own Logger, and nothing is logged until a handler is set.
        /// </summary>
        public Logger Log { get; } = new Logger();

        public DeviceSpecificationCollection Specifications { get; set; } = new DeviceSpecificationCollection();

        /// <summary>
        /// Gets or sets the communication data directory.
        /// </summary>
        /// <value>The communication data directory.</value>
        public string SaveCommunicationDirectory { get; set; } = "Dump";
    }
}
