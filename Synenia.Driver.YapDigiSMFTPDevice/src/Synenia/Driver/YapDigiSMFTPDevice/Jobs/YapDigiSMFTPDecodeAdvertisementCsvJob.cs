/*
 * Converts between advertisement CSV records and YapDigiAdvertisementFile objects. The decoder
 * reads an already split record by index. It takes the advertisement number, skips two fields, and
 * adds at most one display string with its font size, converted through the base class's
 * GetFontSize. Any exception marks the returned file as corrupted. The encoder builds one line per
 * display string, or a single short line when the file is flagged for deleting, and writes it to
 * the given stream with the base class's CharacterEncoding.
 */
using System;
using System.IO;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapFtpClient;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class YapDigiSMFTPDecodeAdvertisementCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
	{
		public YapDigiSMFTPDecodeAdvertisementCsvJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(string[] fields)
		{
			var file = new YapDigiAdvertisementFile();
			var i = 0;

			try
			{
				file.AdvertisementNumber = int.Parse(fields[i++]);
				i++; // Flag
				i++; // Number of advertisement
				for (var j = 0; j < 1; ++j)
				{
					// Tests the text field one ahead of i, so an empty text skips both the font
					// size and the text without parsing the size.
					if (fields[i + 1] != string.Empty)
					{
						var displayString = new YapDigiDeviceString();
						displayString.FontSize =
							GetFontSize(
								(YapDigiSMFTPFontSizeTypes) int.Parse(fields[i++]));
						displayString.Text = fields[i++];
						file.AdvertisementNames.Add(displayString);
					}
					else
					{
						i += 2;
					}
				}
				;
			}
			catch (Exception e)
			{
				file.IsCorrupted = true;
				// Every read runs i++ before the parse, so the recorded index is one past the
				// failing field; a bad first field reports i: 1.
				file.CorruptedInfo = "i: " + i + " - " + e;
			}

			return file;
		}
	}

	internal sealed class YapDigiSMFTPEncodeAdvertisementCsvJob : YapDigiSMFTPAbstractEncodeJob
	{
		public YapDigiSMFTPEncodeAdvertisementCsvJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
		{
			// A file of any other type gives null here, and the first member access throws.
			var file = supportedFile as YapDigiAdvertisementFile;
			var strBuf = string.Empty;
			var numberOfAdvertisementCounter = 1;

			if (!file.FlagForDeleting)
			{
				for (var i = 0; i < file.AdvertisementNames.Count; ++i)
				{
					strBuf = strBuf + file.AdvertisementNumber + ",";
					strBuf = strBuf + numberOfAdvertisementCounter++ + ",";
					// Convert.ToByte gives 0 or 1, and the increment turns 1 into 2; in this
					// branch FlagForDeleting is false, so 0 is written.
					var deleteFlag = Convert.ToByte(file.FlagForDeleting);
					if (deleteFlag > 0)
						deleteFlag++;
					strBuf = strBuf + deleteFlag + ",";

					const int maxChar = 100;
					var displayString = file.AdvertisementNames[i];
					// Quotes are doubled before truncation, so the limit counts escaped characters
					// and a cut never splits a doubled quote.
					var text = displayString.Text.Replace("\"", "\"\"");
					var textLenght = text.Length;
					if (textLenght > maxChar)
						textLenght = maxChar;
					// An odd number of quote characters in the cut prefix gives an even Split
					// count, which means the cut fell inside a doubled quote, so one more
					// character is dropped. Example: with a limit of 3, ab"" cuts to ab" and then
					// to ab.
					if (text.Substring(0, textLenght).Split('"').Length % 2 == 0) textLenght--;
					strBuf = strBuf + (int) GetFontSize(displayString.FontSize) + ",";

					strBuf += '"';

					var charCounter = 0;
					while (charCounter < textLenght)
					{
						strBuf += text[charCounter];
						++charCounter;
					}
					;

					strBuf += "\",";

					// Records are joined with CRLF, and WriteLine adds the newline after the last
					// one.
					if (i + 1 < file.AdvertisementNames.Count)
					{
						strBuf += "\r\n";
					}
				}
			}
			else
			{
				// A delete record carries only the number, counter 1 and the flag, which is always
				// 2 here.
				strBuf = strBuf + file.AdvertisementNumber + ",";
				strBuf = strBuf + numberOfAdvertisementCounter++ + ",";
				var deleteFlag = Convert.ToByte(file.FlagForDeleting);
				if (deleteFlag > 0)
					deleteFlag++;
				strBuf += deleteFlag;
			}

			// The writer is flushed but not disposed, so dataStream stays open for the caller.
			var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
			streamWriter.WriteLine(strBuf);
			streamWriter.Flush();
		}
	}
}
