namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
	/// <summary>
	/// デバイス情報
	/// .NET
	/// </summary>
    public interface IYapNETDevice
    {
		/// <summary>
		/// デバイス名称
		/// </summary>
		/// <remarks>
		/// []内はDevice Class
		/// </remarks>
		/// <example>
		/// "YSP-4000 [CL]"
		/// </example>
        string Name { get; set; }
		/// <summary>
		/// デバイスID
		/// </summary>
        string DeviceID { get; set; }
		/// <summary>
		/// 製造者
		/// </summary>
        string Manufacturer { get; set; }
		/// <summary>
		/// 型番
		/// </summary>
        string Model { get; set; }
		/// <summary>
		/// デバイスファームウェア
		/// </summary>
        string Firmware { get; set; }
		/// <summary>
		/// IPインターフェース
		/// </summary>
        string Interface { get; set; }
		/// <summary>
		/// IPアドレス
		/// </summary>
		/// <example>
		/// 203.0.113.2
		/// </example>
        string IP { get; set; }
		/// <summary>
		/// FTPデータ接続の下限ポート
		/// </summary>
        string FTPDataPortMIN { get; set; }
		/// <summary>
		/// FTPデータ接続の上限ポート
		/// </summary>
        string FTPDataPortMAX { get; set; }
		/// <summary>
		/// FTPコマンド接続の受付ポート
		/// </summary>
        string FTPCommandPort { get; set; }
		/// <summary>
		/// 自動アドレス選択を行うか
		/// </summary>
        bool FtpActiveModeIPAddressAutoMode { get; set; }
		/// <summary>
		/// FTP能動モードで使用するIPアドレス
		/// </summary>
        string FtpActiveModeIPAddress { get; set; }
		/// <summary>
		/// グローバルIPアドレス取得URL
		/// </summary>
        string FtpActiveModeGetExternalIPAddressUrl { get; set; }
		/// <summary>
		/// TCPポート番号
		/// </summary>
        string TCPPort { get; set; }
		/// <summary>
		/// 読出しタイムアウト時間(秒)
		/// </summary>
        int ReadTimeout { get; set; }
		/// <summary>
		/// 書込みタイムアウト時間(秒)
		/// </summary>
        int WriteTimeout { get; set; }
		/// <summary>
		/// 接続タイムアウト時間(秒)
		/// </summary>
		int ConnectionTimeout { get; set; }
        /// <summary>
        /// GUID
        /// </summary>
        string GUID { get; set; }
        /// <summary>
        /// DPIを取得する(可能な機種のみ)
        /// </summary>
        int DPI { get; set; }
		/// <summary>
		/// 行を削除するか(RJ-4030のみ)
		/// </summary>
		bool DeleteBlankLine { get; set; }
	}
}
