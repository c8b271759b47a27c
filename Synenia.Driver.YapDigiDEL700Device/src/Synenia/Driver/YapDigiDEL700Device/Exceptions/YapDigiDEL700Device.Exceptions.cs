/*
 * Declares DEL700 exception types, one for each failure kind of the generic device layer: missing
 * data, memory exhaustion, unsupported file or method, read, write and delete errors, and failed
 * connections. Each class derives from the matching YapDigiDevice exception and adds no state or
 * behavior. Every constructor passes its arguments unchanged to the base constructor with the same
 * parameter list. The overload sets differ between classes, so a caller can supply a record number
 * or an inner exception only in the combinations that class offers.
 */
using System;
using Synenia.Driver.YapDigiDevice.Exceptions;
using System.Runtime.CompilerServices;
namespace Synenia.Driver.YapDigiDEL700Device.Exceptions
{
	/// <summary>
	/// Raised when no data is found. It can carry a record number or an inner exception, but only
	/// its widest overload, which also requires a message, takes both at once.
	/// </summary>
	public class YapDigiDEL700NoDataException : YapDigiDeviceNoDataException
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining this constructor into its caller; every
		/// constructor in this file has the same attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700NoDataException() :
			base() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700NoDataException(string deviceName, string fileType) :
			base(deviceName, fileType) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700NoDataException(string deviceName, string fileType, int recordNumber) :
			base(deviceName, fileType, recordNumber) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700NoDataException(string deviceName, string fileType, Exception innerException) :
			base(deviceName, fileType, innerException) { }

		/// <summary>
		/// This is the only NoData overload that takes a record number and an inner exception
		/// together, so a caller needing both must also pass an explicit message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700NoDataException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) :
			base(message, deviceName, fileType, recordNumber, innerException) { }
	}

	/// <summary>
	/// Memory-exhaustion variant. It has no (deviceName, fileType) overload, so apart from the
	/// parameterless constructor, every overload needs a record number or an inner exception
	/// alongside the device and file names.
	/// </summary>
	public class YapDigiDEL700OutOfMemoryException : YapDigiDeviceOutOfMemoryException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700OutOfMemoryException() :
			base() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700OutOfMemoryException(string deviceName, string fileType, int recordNumber) :
			base(deviceName, fileType, recordNumber) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700OutOfMemoryException(string deviceName, string fileType, Exception innerException) :
			base(deviceName, fileType, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700OutOfMemoryException(string deviceName, string fileType, int recordNumber, Exception innerException) :
			base(deviceName, fileType, recordNumber, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700OutOfMemoryException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) :
			base(message, deviceName, fileType, recordNumber, innerException) { }
	}

	/// <summary>
	/// Unsupported-file variant. None of its four constructors takes a record number; they carry
	/// only the device name, the file type and, optionally, an inner exception and a message.
	/// </summary>
	public class YapDigiDEL700FileNotSupportedException : YapDigiDeviceFileNotSupportedException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700FileNotSupportedException() :
			base() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700FileNotSupportedException(string deviceName, string fileType) :
			base(deviceName, fileType) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700FileNotSupportedException(string deviceName, string fileType, Exception innerException) :
			base(deviceName, fileType, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700FileNotSupportedException(string message, string deviceName, string fileType, Exception innerException) :
			base(message, deviceName, fileType, innerException) { }
	}

	/// <summary>
	/// Unsupported-method variant, with the same four constructor shapes as the unsupported-file
	/// type and no record number.
	/// </summary>
	public class YapDigiDEL700MethodNotSupportedException : YapDigiDeviceMethodNotSupportedException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700MethodNotSupportedException() :
			base() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700MethodNotSupportedException(string deviceName, string fileType) :
			base(deviceName, fileType) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700MethodNotSupportedException(string deviceName, string fileType, Exception innerException) :
			base(deviceName, fileType, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700MethodNotSupportedException(string message, string deviceName, string fileType, Exception innerException) :
			base(message, deviceName, fileType, innerException) { }
	}

	/// <summary>
	/// Read-error variant with six constructors: parameterless, then device name and file type
	/// alone, with a record number, with an inner exception, with both, or with both plus a
	/// message.
	/// </summary>
	public class YapDigiDEL700ReadErrorException : YapDigiDeviceReadErrorException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ReadErrorException() :
			base() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ReadErrorException(string deviceName, string fileType) :
			base(deviceName, fileType) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ReadErrorException(string deviceName, string fileType, int recordNumber) :
			base(deviceName, fileType, recordNumber) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ReadErrorException(string deviceName, string fileType, Exception innerException) :
			base(deviceName, fileType, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ReadErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) :
			base(deviceName, fileType, recordNumber, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ReadErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) :
			base(message, deviceName, fileType, recordNumber, innerException) { }
	}

	/// <summary>
	/// Write-error variant. Like the memory type, it has no (deviceName, fileType) overload, so
	/// apart from the parameterless constructor, a record number or an inner exception is always
	/// supplied.
	/// </summary>
	public class YapDigiDEL700WriteErrorException : YapDigiDeviceWriteErrorException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700WriteErrorException() :
			base() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700WriteErrorException(string deviceName, string fileType, int recordNumber) :
			base(deviceName, fileType, recordNumber) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700WriteErrorException(string deviceName, string fileType, Exception innerException) :
			base(deviceName, fileType, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700WriteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) :
			base(deviceName, fileType, recordNumber, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700WriteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) :
			base(message, deviceName, fileType, recordNumber, innerException) { }
	}

	/// <summary>
	/// Delete-error variant, with the same six constructor shapes as the read-error type.
	/// </summary>
	public class YapDigiDEL700DeleteErrorException : YapDigiDeviceDeleteErrorException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700DeleteErrorException() :
			base() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700DeleteErrorException(string deviceName, string fileType) :
			base(deviceName, fileType) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700DeleteErrorException(string deviceName, string fileType, int recordNumber) :
			base(deviceName, fileType, recordNumber) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700DeleteErrorException(string deviceName, string fileType, Exception innerException) :
			base(deviceName, fileType, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700DeleteErrorException(string deviceName, string fileType, int recordNumber, Exception innerException) :
			base(deviceName, fileType, recordNumber, innerException) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700DeleteErrorException(string message, string deviceName, string fileType, int recordNumber, Exception innerException) :
			base(message, deviceName, fileType, recordNumber, innerException) { }
	}

	/// <summary>
	/// Connection-failure variant. Its constructors carry only a device name, with no file type or
	/// record number, and optionally an inner exception and a message.
	/// </summary>
	public class YapDigiDEL700ConnectionFailedException : YapDigiDeviceConnectionFailedException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ConnectionFailedException() :
			base() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ConnectionFailedException(string deviceName) :
			base(deviceName) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ConnectionFailedException(string deviceName, Exception innerException) :
			base(deviceName, innerException) { }

		/// <summary>
		/// The message comes before deviceName here, as in the widest constructor of every class in
		/// this file, so swapping the two strings still compiles but mislabels them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700ConnectionFailedException(string message, string deviceName, Exception innerException) :
			base(message, deviceName, innerException) { }
	}
}
