/*
 * Abstract base for the decode jobs below; it only forwards the device to
 * YapDigiSMTCPAbstractDecodeJob and adds no members.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace PluJobBases
{
    abstract class AbstractFileParser: YapDigiSMTCPAbstractDecodeJob
    {
        public AbstractFileParser(YapDigiAbstractDevice device)
            : base(device)
        {
        }
    }
}
