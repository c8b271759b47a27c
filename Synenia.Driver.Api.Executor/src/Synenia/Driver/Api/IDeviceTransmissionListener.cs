using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.Api.Executor.Jobs;

namespace Synenia.Driver.Api
{
    /// <summary>
    /// 進捗情報を受け取るリスナーインターフェイス
    /// </summary>
    public interface IDeviceTransmissionListener
    {

        /// <summary>
        /// 現在の進捗状況
        /// </summary>
        double CurrentProgress { get; set; }

        /// <summary>
        /// 最大の進捗状況
        /// </summary>
        double MaxProgress { get; set; }

        /// <summary>
        /// デバイスのステータス
        /// </summary>
        Listeners.DeviceStatus DeviceStatus { get; set; }

        /// <summary>
        /// デバッグのログを記述する
        /// </summary>
        /// <param name="exception">例外</param>
        /// <param name="message">メッセージ</param>
        /// <param name="args">パラメータ</param>
        void Debug(System.Exception exception, string message, params object[] args);

        /// <summary>
        /// デバッグのログを記述する
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="args">パラメータ</param>
        void Debug(string message, params object[] args);

        /// <summary>
        /// 警告のログを記述する
        /// </summary>
        /// <param name="exception">例外</param>
        /// <param name="message">メッセージ</param>
        /// <param name="args">パラメータ</param>
        void Warn(System.Exception exception, string message, params object[] args);

        /// <summary>
        /// 警告のログを記述する
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="args">パラメータ</param>
        void Warn(string message, params object[] args);

        /// <summary>
        /// 通知のログを記述する
        /// </summary>
        /// <param name="exception">例外</param>
        /// <param name="message">メッセージ</param>
        /// <param name="args">パラメータ</param>
        void Info(System.Exception exception, string message, params object[] args);

        /// <summary>
        /// 通知のログを記述する
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="args">パラメータ</param>
        void Info(string message, params object[] args);

        /// <summary>
        /// エラーのログを記述する
        /// </summary>
        /// <param name="exception">例外</param>
        /// <param name="message">メッセージ</param>
        /// <param name="args">パラメータ</param>
        void Error(System.Exception exception, string message, params object[] args);

        /// <summary>
        /// エラーのログを記述する
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="args">パラメータ</param>
        void Error(string message, params object[] args);

        /// <summary>
        /// 新たに開始する工程
        /// </summary>
        /// <param name="name">工程名</param>
        void StartStep(string name);

        /// <summary>
        /// 情報伝送が開始することを通知する
        /// </summary>
        void Start();

        /// <summary>
        /// 情報伝送が終了したことを通知する
        /// </summary>
        /// <param name="result">結果</param>
        void End(TransmissionResult result);

        /// <summary>
        /// 指定のオブジェクトのステータスを更新する
        /// </summary>
        /// <param name="item">項目</param>
        /// <param name="status">ステータス</param>
        void UpdateStatus(IDataSetItem item, DeviceDataSetItemStatus status);

        /// <summary>
        /// 指定のオブジェクトのステータスを更新する
        /// </summary>
        /// <typeparam name="T">型</typeparam>
        /// <param name="items">項目</param>
        /// <param name="status">ステータス</param>
        void UpdateStatus<T>(IEnumerable<T> items, DeviceDataSetItemStatus status)
            where T : IDataSetItem;
    }
}
