/*
 * Base classes for jobs that turn raw bytes, a stream or a string into a YapDigiAbstractFile
 * subtype, each tied to one device through DigiJob. The non-generic DigiDecodeJob fixes the result
 * type to YapDigiAbstractFile.
 */
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDevice.Jobs
{
    public abstract class DigiDecodeJob<T> : DigiJob, IDecodeJob<T> where T : YapDigiAbstractFile
    {
        public abstract T ProcessJob(byte[] bytes);
        public abstract T ProcessJob(System.IO.Stream dataStream);
        public abstract T ProcessJob(string dataString);
        protected DigiDecodeJob(YapDigiAbstractDevice device) : base(device)
        { }
    }

    public abstract class DigiDecodeJob : DigiDecodeJob<YapDigiAbstractFile>
    { protected DigiDecodeJob(YapDigiAbstractDevice device) : base(device) { }}
}
