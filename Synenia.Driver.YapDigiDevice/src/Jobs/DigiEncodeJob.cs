/*
 * Base classes for jobs that write a YapDigiAbstractFile subtype into a byte buffer, a stream or a
 * string, each tied to one device through DigiJob; the non-generic form accepts any
 * YapDigiAbstractFile.
 */
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDevice.Jobs
{
    public abstract class DigiEncodeJob<T> : DigiJob, IEncodeJob<T> where T : YapDigiAbstractFile
    {
        /// <summary>
        /// buffer and i are passed by ref, so an implementation can replace the array and advance
        /// the write position, and the caller sees both.
        /// </summary>
        public abstract void ProcessJob(T supportedFile, ref byte[] buffer, ref int i);
        public abstract void ProcessJob(T supportedFile, System.IO.Stream dataStream);
        public abstract void ProcessJob(T supportedFile, ref string dataString);

        protected DigiEncodeJob(YapDigiAbstractDevice device) : base(device)
        { }
    }

    public abstract class DigiEncodeJob : DigiEncodeJob<YapDigiAbstractFile>
    { protected DigiEncodeJob(YapDigiAbstractDevice device) : base(device) { }}
}
