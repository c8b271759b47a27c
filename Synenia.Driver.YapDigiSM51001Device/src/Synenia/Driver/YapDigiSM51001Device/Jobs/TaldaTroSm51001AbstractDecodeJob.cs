/*
 * Base for the SM51001 decode jobs; it adds nothing to the TCP decode base except passing the
 * device through.
 */
using Synenia.Driver.TaldaTroDevice;
using Synenia.Driver.TaldaTroSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM51001Device.Jobs
{
	abstract class TaldaTroSM51001AbstractDecodeJob : TaldaTroSMTCPAbstractDecodeJob
	{
		#region constructor
		protected TaldaTroSM51001AbstractDecodeJob(TaldaTroAbstractDevice device) : base(device) { }
		#endregion constructor
	}
}
