namespace Synenia.Driver.YapDevice.Enums
{
	/// <summary>
	/// Makers of the supported devices.
	/// </summary>
	public enum YapDeviceManufacturers
	{
		Digi,
		DigiTechnology,
		Lanvovo
	}
}
