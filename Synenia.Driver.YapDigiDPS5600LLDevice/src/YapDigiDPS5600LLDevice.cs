/*
 * Configures a DPS5600 device variant that inherits all behavior from the base device class and
 * adds only constructors. Each of the four constructors forwards its connection arguments to the
 * matching base overload. Each then sets the same print settings: 8 by 8 dots, Cp852 text encoding
 * and zero offsets.
 */
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDPS5600Device;

namespace Synenia.Driver.YapDigiDPS5600LLDevice
{
	public class YapDigiDPS5600LLDevice : global::Synenia.Driver.YapDigiDPS5600Device.YapDigiDPS5600Device
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDPS5600LLDevice(string ipAddress, YapDeviceConnectionTypes connectionType)
			: base(ipAddress, connectionType)
		{
			// These assignments run after the base constructor finishes, so they replace any
			// values the base set for this variant.
			base.DotsHorizontal = 8.0;
			base.DotsVertical = 8.0;
			base.EncodingCharacters = YapEncodingTypes.Cp852;
			base.OffsetDotsHorizontal = 0;
			base.OffsetDotsVertical = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDPS5600LLDevice(string ipAddress, int port, YapDeviceConnectionTypes connectionType)
			: base(ipAddress, port, connectionType)
		{
			base.DotsHorizontal = 8.0;
			base.DotsVertical = 8.0;
			base.EncodingCharacters = YapEncodingTypes.Cp852;
			base.OffsetDotsHorizontal = 0;
			base.OffsetDotsVertical = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDPS5600LLDevice(string ipAddress, int port, int ftpPort, YapDeviceConnectionTypes connectionType)
			: base(ipAddress, port, ftpPort, connectionType)
		{
			base.DotsHorizontal = 8.0;
			base.DotsVertical = 8.0;
			base.EncodingCharacters = YapEncodingTypes.Cp852;
			base.OffsetDotsHorizontal = 0;
			base.OffsetDotsVertical = 0;
		}

		/// <summary>
		/// This takes the same arguments as the overload above in a different order, so callers
		/// choose by parameter position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDPS5600LLDevice(string ipAddress, YapDeviceConnectionTypes connectionType, int ftpPort)
			: base(ipAddress, connectionType, ftpPort)
		{
			base.DotsHorizontal = 8.0;
			base.DotsVertical = 8.0;
			base.EncodingCharacters = YapEncodingTypes.Cp852;
			base.OffsetDotsHorizontal = 0;
			base.OffsetDotsVertical = 0;
		}
	}
}
