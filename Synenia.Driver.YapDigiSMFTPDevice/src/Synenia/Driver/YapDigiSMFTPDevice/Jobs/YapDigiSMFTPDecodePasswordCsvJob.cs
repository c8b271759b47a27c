/*
 * Decodes one password record into a YapDigiPasswordFile, reading the code and then eight mode
 * passwords by position. If any column fails to parse, the partly filled file is returned marked
 * as corrupted.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class YapDigiSMFTPDecodePasswordCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
	{
		public YapDigiSMFTPDecodePasswordCsvJob(YapDigiAbstractDevice device) : base(device) { }

		public override YapDigiAbstractFile ProcessJob(string[] fields)
		{
			YapDigiPasswordFile supportedFile = new YapDigiPasswordFile();

			int index = 0;
			try
			{
				supportedFile.PasswordCode = int.Parse(fields[index++]);
				// Skips the column that YapDigiSMFTPEncodePasswordCsvJob fills with the delete
				// flag.
				index++;
				supportedFile.XModePassword = int.Parse(fields[index++]);
				supportedFile.SModePassword = int.Parse(fields[index++]);
				supportedFile.ZModePassword = int.Parse(fields[index++]);
				supportedFile.PModePassword = int.Parse(fields[index++]);
				supportedFile.UModePassword = int.Parse(fields[index++]);
				supportedFile.RModePassword = int.Parse(fields[index++]);
				supportedFile.RModeFunctionPassword = int.Parse(fields[index++]);
				supportedFile.SModeFunctionPassword = int.Parse(fields[index++]);
			}
			catch (System.Exception ex)
			{
				// The index is already one past the column that failed, because of the postfix
				// increment.
				supportedFile.IsCorrupted = true;
				supportedFile.CorruptedInfo = "i: " + index + " - " + ex.ToString();
			}

			return supportedFile;
		}
	}
}
