/*
 * Gives the SMFTP driver its own exception for unsupported file types, with every constructor
 * passing device name, file type, message or inner exception unchanged to the general device
 * exception it derives from.
 */
using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPDevice.Exceptions {
	public class YapDigiSMFTPFileNotSupportedException : YapDigiDeviceFileNotSupportedException {

		#region Construct

		public YapDigiSMFTPFileNotSupportedException() : base() {
		}

		public YapDigiSMFTPFileNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) {
		}

		public YapDigiSMFTPFileNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) {
		}

		public YapDigiSMFTPFileNotSupportedException(string message, string deviceName, string fileType, Exception innerException) : base(message, deviceName, fileType, innerException) {
		}
	
		#endregion

	}
}
