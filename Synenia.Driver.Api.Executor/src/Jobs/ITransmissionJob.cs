using Synenia.Driver.YapDevice;

namespace Synenia.Driver.Api.Executor.Jobs
{
    /// <summary>
    /// 情報転送処理インターフェイス
    /// </summary>
    internal interface ITransmissionJob
    {
        /// <summary>
        /// 最大の進捗状況
        /// </summary>
        double MaxProgress { get; }
    }
}
