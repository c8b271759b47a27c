/*
 * Decoding base for the DEL700 device: both ProcessJob overloads turn raw input into text using
 * the code page in the device's EncodingCharacters setting. They then pass that text to
 * ProcessJob(string) and return its result.
 */
using System.IO;
using System.Text;
using Synenia.Driver.YapDevice;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;


namespace Synenia.Driver.YapDigiDEL700Device.Jobs
{
	public abstract class YapDigiDEL700AbstractDecodeJob : YapDigiAbstractDecodeJob
	{
		/// <summary>
		/// Creates and initializes a new instance of YapDigiDEL700AbstractDecodeJob
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700AbstractDecodeJob(YapDigiAbstractDevice device) :
			base(device)
		{
		}

		/// <summary>
		/// Processes the job.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			// GetString decodes every byte with the device code page. Unlike the stream overload,
			// it does not check for a byte order mark, so any marker bytes end up in the string as
			// characters.
			return ProcessJob(Encoding.GetEncoding((int)((YapAbstractDevice)Device).EncodingCharacters).GetString(bytes));
		}

		/// <summary>
		/// Processes the job.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override YapDigiAbstractFile ProcessJob(Stream dataStream)
		{
			// This StreamReader constructor checks for a byte order mark, and a mark overrides the
			// device encoding. The reader is not disposed, so dataStream stays open for the
			// caller.
			StreamReader sr = new StreamReader(dataStream, Encoding.GetEncoding((int)((YapAbstractDevice)Device).EncodingCharacters));
			return ProcessJob(sr.ReadToEnd());
		}
	}
}
