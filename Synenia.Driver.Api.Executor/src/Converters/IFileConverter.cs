namespace Synenia.Driver.Api.Executor.Converters
{
    /// <summary>
    /// ファイル形式をデータオブジェクトに変換するコンバータ
    /// </summary>
    /// <typeparam name="TSource">変換するファイル形式</typeparam>
    /// <typeparam name="TDest">変換後のデータ型</typeparam>
    public interface IFileConverter<in TSource, out TDest>
    {
        /// <summary>
        /// 指定のファイル形式からデータオブジェクトに変換する
        /// </summary>
        /// <param name="source">変換対象のファイル</param>
        /// <returns>データオブジェクト</returns>
        TDest Convert(TSource source);
    }
}
