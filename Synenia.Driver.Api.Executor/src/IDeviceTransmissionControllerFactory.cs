namespace Synenia.Driver.Api.Executor
{
    /// <summary>
    /// IDeviceTransmissionControllerの生成を
    /// 行うファクトリインターフェイス
    /// </summary>
    public interface IDeviceTransmissionControllerFactory
    {
        /// <summary>
        /// 指定された機種に対応したIDeviceTransmissionController
        /// インスタンスを生成できるかどうか返す
        /// </summary>
        /// <param name="deviceType">機種</param>
        /// <returns>true:成功 false:失敗</returns>
        bool CanHandleDevice(string deviceType);

        /// <summary>
        /// IDeviceTransmissionController
        /// インスタンスを生成して返す
        /// </summary>
        /// <param name="listner">リスナー</param>
        /// <returns>IDeviceTransmissionControllerインスタンス</returns>
        IDeviceTransmissionController Create(IDeviceTransmissionListener listner);
    }

    /// <summary>
    /// IDeviceTransmissionControllerの生成を行うファクトリインターフェイス
    /// </summary>
    /// <typeparam name="T">IDeviceTransmissionControllerから派生した型</typeparam>
    public interface IDeviceTransmissionControllerFactory<T> : IDeviceTransmissionControllerFactory
        where T : IDeviceTransmissionController
    {
        /// <summary>
        /// IDeviceTransmissionControllerインスタンスを生成する
        /// </summary>
        /// <param name="listner">リスナー</param>
        /// <returns>IDeviceTransmissionControllerまたはその派生インスタンス</returns>
        new T Create(IDeviceTransmissionListener listner);
    }
}
