namespace Synenia.Driver.YapDevice.Enums
{
	/// <summary>
	/// How a device is reached. Devices open only Tcp and Ftp, so every other name is another name
	/// of one of them: Sokol (socket) and Ethernet name the TCP link of the SM scales, LAN the FTP
	/// link of the SMFTP and DPS scales (006). The executor (021) gives USB as the default of the
	/// SM families and Serial as the default of DPS, SMFTP and RM5800, which talk TCP and FTP.
	/// </summary>
	public enum YapDeviceConnectionTypes
	{
		Tcp = 0,
		Ftp = 1,
		TCP = Tcp,
		Sokol = Tcp,
		Ethernet = Tcp,
		USB = Tcp,
		LAN = Ftp,
		Serial = Ftp
	}
}
