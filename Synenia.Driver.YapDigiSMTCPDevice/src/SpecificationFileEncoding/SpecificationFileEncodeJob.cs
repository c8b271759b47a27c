/*
 * Encode job for specification files on the SMTCP device, built on the shared encode base;
 * ProcessJob receives the file, the output buffer and the write position by reference, casts the
 * file and records the offset where its record starts.
 */
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SpecificationFileEncoding
{
    internal sealed class SpecificationFileEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        public SpecificationFileEncodeJob(YapDigiAbstractDevice deviceHandler)
            : base(deviceHandler)
        {

        }

        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] buffer, ref int bufferPosition)
        {
            YapDigiSpecificationFile currentFile = file as YapDigiSpecificationFile;

            int startBuffer = bufferPosition;
            
        }
    }
}
