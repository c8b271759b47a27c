/*
 * Digitizer-specific exception for a failed delete. It carries the device name and the file type,
 * and optionally a record number and an inner exception. Every constructor forwards its arguments
 * unchanged to the matching YapDeviceDeleteErrorException constructor and adds no state, so
 * handlers written for the base type catch it too.
 */
using Synenia.Driver.YapDevice.Exceptions;
using System;
using System.Runtime;

namespace Synenia.Driver.YapDigiDevice.Exceptions
{
	public class YapDigiDeviceDeleteErrorException : YapDeviceDeleteErrorException
	{
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceDeleteErrorException() : base()
		{
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceDeleteErrorException(string deviceName, string fileType) : base(deviceName, fileType)
		{
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceDeleteErrorException(string deviceName, string fileType, int recordNumber) : base(deviceName, fileType, recordNumber)
		{
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceDeleteErrorException(string deviceName, string fileType, System.Exception innerException) : base(deviceName, fileType, innerException)
		{
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceDeleteErrorException(string deviceName, string fileType, int recordNumber, System.Exception innerException) : base(deviceName, fileType, recordNumber, innerException)
		{
		}

		/// <summary>
		/// This is the only overload that sets the message explicitly; all five arguments reach the
		/// base in the same order. The other overloads differ only in which of record number and
		/// inner exception they supply.
		/// </summary>
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceDeleteErrorException(string message, string deviceName, string fileType, int recordNumber, System.Exception innerException) : base(message, deviceName, fileType, recordNumber, innerException)
		{
		}
	}
}
