/*
 * Gives the SMFTP driver its own connection-failure exception, with every constructor passing its
 * arguments unchanged to the general device exception, so handlers that catch the general type
 * also catch this one.
 */
using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPDevice.Exceptions {
	public class YapDigiSMFTPConnectionFailedException : YapDigiDeviceConnectionFailedException {

		#region Construct

		public YapDigiSMFTPConnectionFailedException() : base() {
		}

		public YapDigiSMFTPConnectionFailedException(string deviceName) : base(deviceName) {
		}

		public YapDigiSMFTPConnectionFailedException(string deviceName, Exception innerException) : base(deviceName, innerException) {
		}

		public YapDigiSMFTPConnectionFailedException(string message, string deviceName, Exception innerException) : base(message, deviceName, innerException) {
		}
	
		#endregion

	}
}
