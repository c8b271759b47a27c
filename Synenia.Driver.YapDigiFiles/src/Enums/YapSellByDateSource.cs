namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Sell By Date type
	/// </summary>
	public enum YapSellByDateSource
	{
		/// <summary>
		/// Date from device
		/// </summary>
		RtcDate,
		/// <summary>
		/// Date entered during item init
		/// </summary>
		PackedDate
		,
		/// <summary>
		/// Relative to the device date
		/// </summary>
		Relative = RtcDate,
		/// <summary>
		/// An absolute date given with the item
		/// </summary>
		Absolute = PackedDate,
		Item = PackedDate
	}
}
