using Synenia.Driver.Api.ModelDetector;

namespace Synenia.Driver.Api.Executor.ModelDetector
{
    /// <summary>
    /// 機器種別判別インターフェイス
    /// </summary>
    public interface IDeviceModelDetector
    {
        /// <summary>
        /// 機器種別を判別する
        /// </summary>
        /// <param name="hostname">ホスト名</param>
        /// <param name="config">設定情報</param>
        /// <returns>機器種別情報</returns>
        DeviceModelInfo DetectDeviceModel(string hostname, IDriverConfig config);
    }
}
