namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
	using System;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiFiles;
	
	
	/// <summary>
	/// Декодирование файла "064_wrk_imgp.dat".
	/// </summary>
	internal class YapDigiSMFTPDecodeImageCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
		/// <summary>
		/// Инверсия цветов.
		/// </summary>
		public bool InvertColors {
			get;
			set;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="device"></param>
		public YapDigiSMFTPDecodeImageCsvJob(YapDigiAbstractDevice device) : base(device) {
			//
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="fields"></param>
		/// <returns></returns>
		public override YapDigiAbstractFile ProcessJob(System.String[] fields) {
			// Переменные.
			YapDigiImageFile film = new YapDigiImageFile();
			int i = 0;
			// A record whose second field is "1" is one of the placeholder lines written by the
			// encoder; it is skipped and yields null, not a file.
			if (fields[1] == "1") {
				// Закодированные данные пропускаются.
				return null;
			}
			try {
				// The first field packs two numbers: 1230005 gives ImageNumber 123 and
				// ImageSubNumber 5.
				int n = Int32.Parse(fields[i++]);
				film.ImageNumber    = n / 10000;
				film.ImageSubNumber = n % 10000;
				i++; // flag for deleting
				// Получаем размер изображения.
				int width = Int32.Parse(fields[i++]) * 8;
				// Получаем данные изображения.
				String data = fields[i++];
				// Получаем размер HEX-строки.
				int lenght = data.Length;
				// Преобразовываем HEX-строку в массив.
				byte[] buff = new byte[lenght / 2];
				// Two hex characters make one byte; an odd trailing character is dropped because
				// the buffer holds length / 2 bytes.
				for (int j = 0; j < lenght; j += 2) {
					buff[j / 2] = Convert.ToByte(data.Substring(j, 2), 16);
				}
				// Вычисляем высоту изображения.
				int height = buff.Length / (width / 8);
				// Инвертируем цвета.
				if (InvertColors) {
					for (int j = 0; j < buff.Length; j++) {
						buff[j] = (byte)(255 - buff[j]);
					}
				}
				// Кодируем изображение.
				film.ImageData = EncodeHelper.BytesToBitmap(buff, width, height);
			}
			catch (Exception ex) {
				// A bad field marks the record as corrupted instead of stopping the transfer; i
				// shows how far parsing got.
				film.IsCorrupted   = true;
				film.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return film;
		}
	}
}
