/*
 * Parses one comma-separated searching-word record into a YapDigiSearchingWordFile with the word
 * number and one name with its font size. On any exception the file is returned marked corrupted,
 * with the failing position and the exception text.
 */
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SearchingWordDecoding
{
	#region SearchingWordDecodeJob
	internal sealed class SearchingWordDecodeJob : YapDigiDPSAbstractDecodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SearchingWordDecodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override YapDigiAbstractFile ProcessJob(string data)
		{
			YapDigiSearchingWordFile wordFile = new YapDigiSearchingWordFile();
			int index = 0;
			List<string> values = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(data, ',').ToList();
			try
			{
				// Skips the date stamp, the empty file name and MTYPE. The delete flag after the
				// number is skipped as well.
				index++;
				index++;
				index++;
				wordFile.WordNumber = int.Parse(values[index++]);
				index++;
				YapDigiDeviceString word = new YapDigiDeviceString();
				word.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(values[index++]));
				word.Text = values[index++];
				// WordName is set only after both font size and text have been read, so a
				// corrupted file may have none.
				wordFile.WordName = word;
			}
			catch (Exception ex)
			{
				wordFile.IsCorrupted = true;
				wordFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}
			
			return wordFile;
		}
	}
	#endregion
}
