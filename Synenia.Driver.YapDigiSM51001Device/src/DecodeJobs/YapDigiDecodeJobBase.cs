/*
 * Shared base for the decode jobs below; it only forwards the device to
 * YapDigiSMTCPAbstractDecodeJob.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace DecodeJobs
{
	internal abstract class YapDigiDecodeJobBase : YapDigiSMTCPAbstractDecodeJob
	{
		public YapDigiDecodeJobBase(YapDigiAbstractDevice device) : base(device)
		{
		}
	}
}
