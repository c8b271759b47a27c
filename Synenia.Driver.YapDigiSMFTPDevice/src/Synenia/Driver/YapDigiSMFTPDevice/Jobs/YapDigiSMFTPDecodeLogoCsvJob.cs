namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
	using System;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiFiles;
	
	
	/// <summary>
	/// Декодирование файла "125_wrk_logofp.dat".
	/// </summary>
	internal sealed class YapDigiSMFTPDecodeLogoCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
		/// <summary>
		/// 
		/// </summary>
		/// <param name="device"></param>
		public YapDigiSMFTPDecodeLogoCsvJob(YapDigiAbstractDevice device) : base(device) {
			//
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="fields"></param>
		/// <returns></returns>
		public override YapDigiAbstractFile ProcessJob(System.String[] fields) {
			// Переменные.
			YapDigiLogoFile logo = new YapDigiLogoFile();
			// Fields are number, delete flag, hex image data.
			int i = 0;
			try {
				logo.LogoNumber = Int32.Parse(fields[i++]);
				i++; // flag for deleting
				// Получаем данные бита.
				String data = fields[i++];
				// Получаем размер HEX-строки.
				int lenght  = data.Length;
				// Преобразовываем HEX-строку в массив.
				byte[] buff = new byte[lenght / 2];
				for (int t = 0; t < lenght; t += 2) {
					// Pairs of hex characters become bytes; a bad pair throws and marks the logo
					// as corrupted.
					buff[t / 2] = Convert.ToByte(data.Substring(t, 2), 16);
				}
				// Вычисляем высоту изображения.
				int height = buff.Length / 16;
				// Инвертируем цвета.
				for (int t = 0; t < buff.Length; t++) {
					// Colours are always inverted, matching the encoder, which always passes true.
					buff[t] = (byte)(255 - buff[t]);
				}
				// Кодируем изображение.
				logo.LogoData = EncodeHelper.BytesToBitmap(buff, 128, height);
			}
			catch (Exception ex) {
				// A damaged logo keeps its number, if that was read, and is marked with the
				// failing index.
				logo.IsCorrupted   = true;
				logo.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return logo;
		}
	}
}
