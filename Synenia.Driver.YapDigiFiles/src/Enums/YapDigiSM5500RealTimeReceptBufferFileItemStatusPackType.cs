/*
 * Enumerates item pack types; Manual is zero, so it is the default value.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
	public enum YapDigiSM5500RealTimeReceptBufferFileItemStatusPackType
	{
		Manual,
		Prepack,
		Repack
	}
}
