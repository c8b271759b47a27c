namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
	using System;
	using System.IO;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiFiles;
	using Synenia.Driver.YapDigiFiles.CustomDataTypes;
	
	
	/// <summary>
	/// Кодирование файла "063_wrk_referfp.dat".
	/// </summary>
	internal sealed class YapDigiSMFTPEncodeIngredientCsvJob : YapDigiSMFTPAbstractEncodeJob {
		/// <summary>
		/// 
		/// </summary>
		/// <param name="device"></param>
		public YapDigiSMFTPEncodeIngredientCsvJob(YapDigiAbstractDevice device) : base(device) {
			//
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="supportedFile"></param>
		/// <param name="dataStream"></param>
		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
			// Файл для обработки.
			YapDigiIngredientFile ingredientFile = (supportedFile as YapDigiIngredientFile);
			// Файл данных.
			String dataStr = String.Empty;
			// Количество строк на ингредиент.
			int lineNumber = 1;
			// Хранение и расчет длины строки.
			if (ingredientFile.FlagForDeleting == false) {
				// 1 штук строки на ингредиент.
				for (int i = 0; i < ingredientFile.IngredientNames.Count; i++) {
					// Запись строки.
					dataStr += ingredientFile.IngredientNumber.ToString() + ",";
					// Line numbers start at 1 and follow the order of IngredientNames.
					dataStr += (lineNumber++).ToString() + ",";
					byte flagForDeleting = Convert.ToByte(ingredientFile.FlagForDeleting);
					// A delete flag of true is written as 2, not 1.
					if (flagForDeleting > 0) flagForDeleting++;
					dataStr += flagForDeleting.ToString() + ",";
					// Размер шрифта и данные.
					int lenght = 100;
					YapDigiDeviceString devStr = ingredientFile.IngredientNames[i];
					// Quotes are doubled for CSV in a copy, so the Text of the stored string is
					// left as it is.
					string text = devStr.Text.Replace("\"", "\"\"");
					int strLenght = text.Length;
					// At most 100 characters are written, counted after quote doubling; a
					// doubled quote is never cut in half.
					if (strLenght > lenght) strLenght = lenght;
					if (text.Substring(0, strLenght).Split('"').Length % 2 == 0) strLenght--;
					dataStr += ((int) this.GetFontSize(devStr.FontSize)).ToString() + ",";
					dataStr += "\"";
					for (int j = 0; j < strLenght; j++) {
						dataStr += text[j].ToString();
						lenght--;
					}
					dataStr += "\",";
					// No line break goes after the last line; WriteLine ends the record.
					if (i + 1 < ingredientFile.IngredientNames.Count) dataStr += "\r\n";
				}
			}
			else {
				// Запись строки.
				dataStr += ingredientFile.IngredientNumber.ToString() + ",";
				// A record marked for deletion is written as a single line without a font or text.
				dataStr += (lineNumber++).ToString() + ",";
				byte flagForDeleting = Convert.ToByte(ingredientFile.FlagForDeleting);
				if (flagForDeleting > 0) flagForDeleting++;
				dataStr += flagForDeleting.ToString();
			}
			// Записываем в поток.
			StreamWriter sw = new StreamWriter(dataStream, CharacterEncoding);
			// The encoding comes from the base class and applies to the whole record.
			sw.WriteLine(dataStr);
			sw.Flush();
		}
	}
}
