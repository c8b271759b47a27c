/*
 * Encoding base for the DEL700 device: the buffer and string overloads of ProcessJob both run the
 * subclass's stream overload into a MemoryStream. They return its contents either as raw bytes or
 * as text decoded with the device's code page.
 */
using System.IO;
using System.Linq;
using System.Text;
using Synenia.Driver.YapDevice;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;


namespace Synenia.Driver.YapDigiDEL700Device.Jobs
{
	public abstract class YapDigiDEL700AbstractEncodeJob : YapDigiAbstractEncodeJob
	{
		/// <summary>
		/// Creates and initializes a new instance of YapDigiDEL700AbstractEncodeJob
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YapDigiDEL700AbstractEncodeJob(YapDigiAbstractDevice device) :
			base(device)
		{
		}

		/// <summary>
		/// Processes the job.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			MemoryStream ms = new MemoryStream();
			ProcessJob(supportedFile, ms);

			// ToArray copies the whole stream whatever its Position, so the previous buffer is
			// replaced rather than filled, and i is left unchanged.
			buffer = ms.ToArray();
			ms.Close();
		}

		/// <summary>
		/// Processes the job.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref string dataString)
		{
			MemoryStream ms = new MemoryStream();
			ProcessJob(supportedFile, ms);
			// Writing leaves the position at the end of the data; without this rewind, ReadToEnd
			// would return an empty string.
			ms.Position = 0;

			StreamReader sr = new StreamReader(ms, Encoding.GetEncoding((int)((YapAbstractDevice)Device).EncodingCharacters));
			dataString = sr.ReadToEnd();
			ms.Close();
		}
	}
}
