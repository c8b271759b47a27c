/*
 * Defines an abstract encode job that inherits all its behaviour from the TCP encode job base and
 * adds only a constructor.
 */
using System.Text;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Events;
using Synenia.Driver.YapDigiFiles.Encodings;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs.EncodingJobStates;

namespace Synenia.Driver.YapDigiSM51001Device.Jobs {
	using Encoding = YapDigiSMTCPDevice.Jobs.EncodingJobStates.Encoding;

	abstract class YapDigiSM51001AbstractEncodeJob : YapDigiSMTCPAbstractEncodeJob {
		/// <summary>
		/// Protected, so only subclasses can construct it; the device is passed unchanged to the
		/// base constructor.
		/// </summary>
		protected YapDigiSM51001AbstractEncodeJob(YapDigiAbstractDevice device) : base(device) {
		}
	}
}
