/*
 * Digitizer-specific exception for a failed connection. Each constructor passes its arguments
 * unchanged to YapDeviceConnectionFailedException and adds no state, so a handler that catches the
 * base type also catches this one.
 */
using Synenia.Driver.YapDevice.Exceptions;
using System;
using System.Runtime;

namespace Synenia.Driver.YapDigiDevice.Exceptions
{
	public class YapDigiDeviceConnectionFailedException : YapDeviceConnectionFailedException
	{
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceConnectionFailedException() : base()
		{
		}
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceConnectionFailedException(string deviceName) : base(deviceName)
		{
		}
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceConnectionFailedException(string deviceName, System.Exception innerException) : base(deviceName, innerException)
		{
		}
		/// <summary>
		/// This is the only overload that supplies an explicit message; the other overloads leave
		/// the message to the base constructors.
		/// </summary>
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiDeviceConnectionFailedException(string message, string deviceName, Exception innerException) : base(message, deviceName, innerException)
		{
		}
	}
}
