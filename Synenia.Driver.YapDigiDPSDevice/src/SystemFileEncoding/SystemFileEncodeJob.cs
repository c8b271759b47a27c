/*
 * Writes the file's SystemDateTime as one comma-separated record: date stamp, header, the fixed
 * number 1 and the delete flag, then year, month, day, hour, minute and second.
 */
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace SystemFileEncoding
{
	#region SystemFileEncodeJob
	internal sealed class SystemFileEncodeJob : YapDigiDPSAbstractEncodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SystemFileEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			YapDigiSystemFile systemFile = file as YapDigiSystemFile;
			string line = string.Empty;
			
			//번호
			line += DateTime.Now.ToString("yyyyMMdd") + ",";
			//파일명
			line += "" + ",";
			//MTYPE
			line += "0" + ",";
			//NO
			line += "1" + ",";
			//DELETE
			line += Convert.ToByte(systemFile.FlagForDeleting) + ",";
			// Components are written unpadded, so 09:05:07 becomes 9,5,7. The line ends with a
			// comma after the seconds.
			line += systemFile.SystemDateTime.Year + ",";
			line += systemFile.SystemDateTime.Month + ",";
			line += systemFile.SystemDateTime.Day + ",";
			line += systemFile.SystemDateTime.Hour + ",";
			line += systemFile.SystemDateTime.Minute + ",";
			line += systemFile.SystemDateTime.Second + ",";
			// EncodingCharacters from the device selects the code page, and Flush pushes the line
			// into stream.
			StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
			writer.WriteLine(line);
			writer.Flush();
		}
	}
	#endregion
}
