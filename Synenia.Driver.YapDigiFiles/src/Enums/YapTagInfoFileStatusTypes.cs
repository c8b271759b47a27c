using System;
namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Set file status
	/// Can OR flags together
	/// </summary>
	[Flags]
	public enum YapTagInfoFileStatusTypes
	{
		/// <summary>
		/// Key locked
		/// </summary>
		OutOfService = 128,
		/// <summary>
		/// Single bit like the other members, so it can be ORed with them; the values skip 32, 2
		/// and 1.
		/// </summary>
		ChecksumVerification = 64,
		/// <summary>
		/// All Item Menu Key
		/// </summary>
		Enabled = 16,
		/// <summary>
		/// Enable all item search
		/// </summary>
		EnableHiTouch = 8,
		HiTouchAutoInit = 4
	}
}
