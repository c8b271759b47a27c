/*
 * Contract for a step that takes a file plus a buffer and a position, with both buffer and
 * position passed by reference.
 */
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	public interface IPartialJob
	{
		void Process(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i);
	}
}
