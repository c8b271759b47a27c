/*
 * Gives the SMFTP driver its own delete-error exception, with every constructor passing its
 * arguments unchanged to the general device delete exception, so handlers catching the general
 * type also catch it.
 */
using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPDevice.Exceptions {
	public class YapDigiSMFTPDeleteErrorException : YapDigiDeviceDeleteErrorException {

		#region Construct

		public YapDigiSMFTPDeleteErrorException() : base() {
		}

		public YapDigiSMFTPDeleteErrorException(string deviceName, string fileType) : base(deviceName, fileType) {
		}

		/// <summary>
		/// This overload and the two below it carry a record number, so the error can name the
		/// record that failed to delete.
		/// </summary>
		public YapDigiSMFTPDeleteErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) {
		}

		public YapDigiSMFTPDeleteErrorException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) {
		}

		public YapDigiSMFTPDeleteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) {
		}

		public YapDigiSMFTPDeleteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) {
		}
	
		#endregion

	}
}
