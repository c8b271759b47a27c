namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
	using System;
	using System.IO;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiFiles;
	
	
	/// <summary>
	/// Кодирование файла "060_wrk_groupfp.dat".
	/// </summary>
	internal sealed class YapDigiSMFTPEncodeMainGroupCsvJob : YapDigiSMFTPAbstractEncodeJob {
		/// <summary>
		/// 
		/// </summary>
		/// <param name="device"></param>
		public YapDigiSMFTPEncodeMainGroupCsvJob(YapDigiAbstractDevice device) : base(device) {
			//
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="supportedFile"></param>
		/// <param name="dataStream"></param>
		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
			// Файл для обработки.
			YapDigiMainGroupFile _f = (supportedFile as YapDigiMainGroupFile);
			// Файл данных.
			String dataStr = String.Empty;
			// Fields are code, delete flag, department, empty field, quoted name, matching the
			// decoder.
			dataStr += _f.MainGroupCode.ToString() + ",";
			// The delete flag is written as 0 or 1.
			dataStr += Convert.ToByte(_f.FlagForDeleting).ToString() + ",";
			dataStr += _f.LinkedDepartmentCode.ToString() + ",";
			// This empty field keeps the name in the fifth position.
			dataStr += ",";

			int lenght = 16;
			String mgname = _f.MainGroupName.Text;
			// Quotes are doubled for CSV before the length limit is applied.
			mgname = mgname.Replace("\"", "\"\"");
			int strLenght = mgname.Length;
			// The name is cut to 16 characters after doubling; a doubled quote at the limit is
			// dropped whole.
			if (strLenght > lenght) strLenght = lenght;
			if (mgname.Substring(0, strLenght).Split('"').Length % 2 == 0) strLenght--;
			dataStr += "\"";
			for (int i = 0; i < strLenght; i++) {
				dataStr += mgname[i].ToString();
				lenght--;
			}
			// A trailing comma follows the closing quote.
			dataStr += "\",";

			// Записываем в поток.
			StreamWriter sw = new StreamWriter(dataStream, CharacterEncoding);
			sw.WriteLine(dataStr);
			sw.Flush();
		}
	}
}
