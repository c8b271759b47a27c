/*
 * Digitizer-specific exception for a file type the device does not support, carrying the device
 * name and the file type. Each constructor hands its arguments straight to
 * YapDeviceFileNotSupportedException and adds no state, so code that catches the base type also
 * receives this one.
 */
using Synenia.Driver.YapDevice.Exceptions;
using System;
using System.Runtime;

namespace Synenia.Driver.YapDigiDevice.Exceptions
{
	public class YapDigiDeviceFileNotSupportedException : YapDeviceFileNotSupportedException
	{
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceFileNotSupportedException()
			: base()
		{
		}
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceFileNotSupportedException(string deviceName, string fileType)
			: base(deviceName, fileType)
		{
		}
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceFileNotSupportedException(string deviceName, string fileType, System.Exception innerException)
			: base(deviceName, fileType, innerException)
		{
		}
		/// <summary>
		/// This is the only overload with an explicit message, and the message comes first in the
		/// parameter order.
		/// </summary>
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceFileNotSupportedException(string message, string deviceName, string fileType, System.Exception innerException)
			: base(message, deviceName, fileType, innerException)
		{
		}
	}
}
