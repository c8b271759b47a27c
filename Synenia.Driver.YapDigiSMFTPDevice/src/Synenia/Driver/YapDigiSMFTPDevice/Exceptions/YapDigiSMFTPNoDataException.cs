/*
 * Gives the SMFTP driver its own no-data exception, with every constructor passing its arguments
 * unchanged to the general device no-data exception, so handlers catching the general type also
 * catch it.
 */
using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPDevice.Exceptions {
	public class YapDigiSMFTPNoDataException : YapDigiDeviceNoDataException {

		#region Construct

		public YapDigiSMFTPNoDataException() : base() {
		}

		public YapDigiSMFTPNoDataException(string deviceName, string fileType) : base(deviceName, fileType) {
		}

		/// <summary>
		/// The recordNumber overloads let the error name the record that had no data.
		/// </summary>
		public YapDigiSMFTPNoDataException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) {
		}

		public YapDigiSMFTPNoDataException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) {
		}

		public YapDigiSMFTPNoDataException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) {
		}
	
		#endregion

	}
}
