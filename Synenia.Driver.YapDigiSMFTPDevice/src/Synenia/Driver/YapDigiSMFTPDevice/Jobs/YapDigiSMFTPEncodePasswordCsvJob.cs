/*
 * Writes a YapDigiPasswordFile as one comma-separated line to the given stream, using the base
 * class CharacterEncoding. The columns follow the order that YapDigiSMFTPDecodePasswordCsvJob
 * reads, with the delete flag in the column the decoder skips.
 */
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class YapDigiSMFTPEncodePasswordCsvJob : YapDigiSMFTPAbstractEncodeJob
	{
		public YapDigiSMFTPEncodePasswordCsvJob(YapDigiAbstractDevice device) : base(device) { }

		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
		{
			// The caller must pass a YapDigiPasswordFile. Any other type gives null here, and the
			// first property access then throws.
			YapDigiPasswordFile supportedEditFile = supportedFile as YapDigiPasswordFile;

			string data = string.Empty;

			data += supportedEditFile.PasswordCode + ",";
			// Convert.ToByte turns the flag into 1 or 0.
			data += System.Convert.ToByte(supportedEditFile.FlagForDeleting) + ",";
			data += supportedEditFile.XModePassword + ",";
			data += supportedEditFile.SModePassword + ",";
			data += supportedEditFile.ZModePassword + ",";
			data += supportedEditFile.PModePassword + ",";
			data += supportedEditFile.UModePassword + ",";
			data += supportedEditFile.RModePassword + ",";
			data += supportedEditFile.RModeFunctionPassword + ",";
			data += supportedEditFile.SModeFunctionPassword + ",";

			// The writer is flushed but not disposed, so the caller's stream stays open and under
			// the caller's control.
			StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
			streamWriter.WriteLine(data);
			streamWriter.Flush();
		}
	}
}
