/*
 * Writes a searching-word file as one comma-separated record. It holds the date stamp, header,
 * word number, delete flag, font size, and the word text in quotes with embedded quotes doubled,
 * ending in a comma.
 */
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace SearchingWordEncoding
{
	#region SearchingWordEncodeJob
	internal sealed class SearchingWordEncodeJob : YapDigiDPSAbstractEncodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SearchingWordEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			YapDigiSearchingWordFile wordFile = file as YapDigiSearchingWordFile;
			int remaining = 24;
			int length;
			string line = string.Empty;
			
			//번호
			line += DateTime.Now.ToString("yyyyMMdd") + ",";
			//파일명
			line += "" + ",";
			//MTYPE
			line += "0" + ",";
			//NO
			line += wordFile.WordNumber + ",";
			//DELETE
			line += Convert.ToByte(wordFile.FlagForDeleting) + ",";
			//FONTSIZE
			line += (int)GetFontSize(wordFile.WordName.FontSize) + ",";
			string text = wordFile.WordName.Text;
			text = text.Replace("\"", "\"\"");
			length = text.Length;
			// Longer text is cut to 24 characters. The cut keeps doubled quote pairs whole.
			if (length > remaining)
			{
				length = remaining;
				// An even split count means the prefix ends on the first quote of a doubled pair,
				// so one character is dropped. For 23 plain characters followed by "", the cut at
				// 24 would otherwise end after the first quote.
				if (text.Substring(0, length).Split('"').Length % 2 == 0)
				{
					length--;
				}
			}
			
			line += "\"";
			for (int charIndex = 0; charIndex < length; charIndex++, remaining--)
			{
				line += text[charIndex];
			}
			
			line += "\",";
			// The device's EncodingCharacters value picks the code page, and Flush writes the
			// buffered line into stream.
			StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
			writer.WriteLine(line);
			writer.Flush();
		}
	}
	#endregion
}
