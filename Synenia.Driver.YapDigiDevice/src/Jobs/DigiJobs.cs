/*
 * Declares the decode and encode job contracts. T is covariant for decoding and contravariant for
 * encoding, so a decoder of a derived file type can stand in for a decoder of YapDigiAbstractFile,
 * and an encoder of YapDigiAbstractFile can stand in for an encoder of a derived type.
 */
using System.IO;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDevice.Jobs
{
    public interface IDecodeJob<out T> where T : YapDigiAbstractFile
    {
        T ProcessJob(byte[] bytes);
        T ProcessJob(Stream dataStream);
        T ProcessJob(string dataString);
    }

    public interface IEncodeJob<in T> where T : YapDigiAbstractFile
    {
        void ProcessJob(T supportedFile, ref byte[] buffer, ref int i);
        void ProcessJob(T supportedFile, ref string dataString);
        void ProcessJob(T supportedFile, Stream dataStream);
    }
}
