namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
	/// <summary>
	/// プレイリスト情報
	/// .NET
	/// </summary>
    public interface IYapNETPlayList
    {
		/// <summary>
		/// プレイリスト登録要素番号
		/// </summary>
        int PlaylistNumber { get; set; }
		/// <summary>
		/// メディア要素番号
		/// </summary>
        int FileNumber { get; set; }
		/// <summary>
		/// メインファイル
		/// </summary>
        string VideoFile { get; set; }
		/// <summary>
		/// 表示ページ
		/// </summary>
        string HtmlFile { get; set; }
		/// <summary>
		/// 終了日時
		/// </summary>
		string EndDateTime { get; set; }
		/// <summary>
		/// 開始日時
		/// </summary>
        string StartDateTime { get; set; }
		/// <summary>
		/// 変更待ち間隔
		/// </summary>
		int Delay { get; set; }
		/// <summary>
		/// プレイリスト名称
		/// </summary>
		string Name { get; set; }
	}
}
