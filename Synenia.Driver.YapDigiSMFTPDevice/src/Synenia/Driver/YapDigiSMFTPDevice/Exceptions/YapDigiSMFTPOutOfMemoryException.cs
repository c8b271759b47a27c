/*
 * Gives the SMFTP driver its own out-of-memory exception, with every constructor passing its
 * arguments unchanged to the general device exception. Apart from the parameterless one, each
 * constructor needs either a record number or an inner exception besides device name and file
 * type.
 */
using System;
using Synenia.Driver.YapDigiDevice.Exceptions;

namespace Synenia.Driver.YapDigiSMFTPDevice.Exceptions {
	public class YapDigiSMFTPOutOfMemoryException : YapDigiDeviceOutOfMemoryException {

		#region Construct

		public YapDigiSMFTPOutOfMemoryException() : base() {
		}

		public YapDigiSMFTPOutOfMemoryException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber) {
		}

		public YapDigiSMFTPOutOfMemoryException(string deviceName, string fileType, Exception innerException) : base(deviceName, fileType, innerException) {
		}

		public YapDigiSMFTPOutOfMemoryException(string deviceName, string fileType, int recordNumber, Exception innerException) : base(deviceName, fileType, recordNumber, innerException) {
		}

		public YapDigiSMFTPOutOfMemoryException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException) {
		}
	
		#endregion

	}
}
