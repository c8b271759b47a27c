/*
 * Gives the SMFTP driver its own exception for unsupported methods, with every constructor passing
 * device name, file type, message or inner exception unchanged to the general device exception it
 * derives from.
 */
using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPDevice.Exceptions {
	public class YapDigiSMFTPMethodNotSupportedException : YapDigiDeviceMethodNotSupportedException {

		#region Construct

		public YapDigiSMFTPMethodNotSupportedException() : base() {
		}

		public YapDigiSMFTPMethodNotSupportedException(string deviceName, string fileType) : base(deviceName, fileType) {
		}

		public YapDigiSMFTPMethodNotSupportedException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) {
		}

		public YapDigiSMFTPMethodNotSupportedException(string message, string deviceName, string fileType, Exception innerException) : base(message, deviceName, fileType, innerException) {
		}
	
		#endregion

	}
}
