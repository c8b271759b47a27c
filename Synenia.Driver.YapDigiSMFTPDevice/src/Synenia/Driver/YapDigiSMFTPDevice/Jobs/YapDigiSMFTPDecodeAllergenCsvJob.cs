/*
 * Maps allergen CSV records to YapDigiAllergenFile and back. Decoding reads the number, skips the
 * flag, then reads the text and font style by position, marking the file corrupted on any
 * exception. Encoding writes the number, the delete flag, the quoted text of at most 100 escaped
 * characters and the font style code as one line.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class YapDigiSMFTPDecodeAllergenCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
	{
		public YapDigiSMFTPDecodeAllergenCsvJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(string[] fields)
		{
			var file = new YapDigiAllergenFile();
			var i = 0;

			try
			{
				file.AllergenNumber = int.Parse(fields[i++]);
				i++; // Flag
				file.OriginalText = fields[i++];
				// The integer is cast to the device enum first and then converted by the base
				// class's GetFontStyleType.
				file.FontStyle = GetFontStyleType((YapDigiSMFTPFontStyleTypes) int.Parse(fields[i++]));
			}
			catch (Exception e)
			{
				file.IsCorrupted = true;
				file.CorruptedInfo = "i: " + i + " - " + e;
			}

			return file;
		}
	}

	internal sealed class YapDigiSMFTPEncodeAllergenCsvJob : YapDigiSMFTPAbstractEncodeJob
	{
		public YapDigiSMFTPEncodeAllergenCsvJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
		{
			var file = supportedFile as YapDigiAllergenFile;
			var strBuf = string.Empty;
			strBuf = strBuf + file.AllergenNumber + ",";
			// Written as 0 or 1, unlike the advertisement record, which turns a set flag into 2.
			strBuf = strBuf + Convert.ToByte(file.FlagForDeleting) + ",";

			const int maxChar = 100;
			var originalText = file.OriginalText.Replace("\"", "\"\"");
			var textLenght = originalText.Length;
			if (textLenght > maxChar)
				textLenght = maxChar;
			// Same quote-parity trim as for advertisements: an odd quote count in the prefix means
			// a doubled quote was cut in half.
			if (originalText.Substring(0, textLenght).Split('"').Length % 2 == 0) textLenght--;

			strBuf += '"';

			var i = 0;
			while (i < textLenght)
			{
				strBuf += originalText[i];
				++i;
			}
			;

			strBuf += "\",";

			// No trailing comma follows this last field.
			strBuf += (int) GetFontStyleType(file.FontStyle);

			var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
			streamWriter.WriteLine(strBuf);
			streamWriter.Flush();
		}
	}
}
