/*
 * Enumerates three hash type choices for the security code.
 */
namespace Synenia.Driver.YapDevice.Security.Enums
{
	public enum YapHashTypes
	{
		/// <summary>
		/// With no explicit values, these get 0, 1 and 2 in order.
		/// </summary>
		SHA1, MD5, XOR
	}
}
