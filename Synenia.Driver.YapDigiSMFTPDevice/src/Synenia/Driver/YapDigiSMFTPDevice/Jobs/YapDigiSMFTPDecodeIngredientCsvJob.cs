namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
	using System;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiFiles;
	using Synenia.Driver.YapDigiSMFTPDevice.Enums;
	
	
	/// <summary>
	/// Декодирование файла "063_wrk_referfp.dat".
	/// </summary>
	internal sealed class YapDigiSMFTPDecodeIngredientCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
		/// <summary>
		/// 
		/// </summary>
		/// <param name="device"></param>
		public YapDigiSMFTPDecodeIngredientCsvJob(YapDigiAbstractDevice device) : base(device) {
			//
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="fields"></param>
		/// <returns></returns>
		public override YapDigiAbstractFile ProcessJob(System.String[] fields) {
			// Переменные.
			YapDigiIngredientFile ingredient = new YapDigiIngredientFile();
			int i = 0;
			try {
				// Fields are number, line number, delete flag, font size, text; only one text line
				// is read per record.
				ingredient.IngredientNumber = Int32.Parse(fields[i++]);
				i++; // line no.
				i++; // flag for deleting
				// 1 штук строки на ингредиент.
				for (int j = 0; j < 1; j++) {
					// Размер шрифта и данные (только не пустые строки).
					if (fields[i + 1] != String.Empty) {
						// A text line is added only when its text is not empty; the font field is
						// then parsed.
						Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString s = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
						s.FontSize = this.GetFontSize((YapDigiSMFTPFontSizeTypes) Int32.Parse(fields[i++]));
						s.Text = fields[i++];
						ingredient.IngredientNames.Add(s);
					}
					else {
						// An empty text skips both the font size and the text fields.
						i += 2;
					}
				}
			}
			catch (Exception ex) {
				// A parse error or a missing field marks the ingredient as corrupted and keeps
				// whatever was read.
				ingredient.IsCorrupted   = true;
				ingredient.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return ingredient;
		}
	}
}
