using Synenia.Driver.YapDevice;

namespace Synenia.Driver.Api.Executor.Jobs
{
    /// <summary>
    /// 情報転送処理インターフェイス
    /// </summary>
    /// <typeparam name="T">転送するデータ型</typeparam>
    internal interface ITransmissionReceiveJob<in T> : ITransmissionJob
    {
        /// <summary>
        /// 情報転送を実施する
        /// </summary>
        void Execute(IDevice device, T output);
    }
}
