namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
	using System;
	using System.Drawing;
	using System.IO;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiFiles;
	
	
	/// <summary>
	/// Кодирование файла "064_wrk_imgp.dat".
	/// </summary>
	internal class YapDigiSMFTPEncodeImageCsvJob : YapDigiSMFTPAbstractEncodeJob {
		/// <summary>
		/// Инверсия цветов.
		/// </summary>
		public bool InvertColors {
			get;
			set;
		} = true;
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="device"></param>
		public YapDigiSMFTPEncodeImageCsvJob(YapDigiAbstractDevice device) : base(device) {
			//
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="supportedFile"></param>
		/// <param name="dataStream"></param>
		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
			// Файл для обработки.
			YapDigiImageFile _f = (supportedFile as YapDigiImageFile);
			// Файл данных.
			String dataStr = String.Empty;
			// Запись закодированных данных.
			// 100 штук изображений для группы.
			for (int i = 0; i < 100; i++) {
				// One hundred placeholder lines, flagged 1, come before the data, numbered
				// ImageNumber * 10000 + 0 to 99.
				dataStr += ((_f.ImageNumber * 10000) + i).ToString() + ",1,,\r\n";
			}
			// Запись несжатых данных.
			dataStr += ((_f.ImageNumber * 10000) + _f.ImageSubNumber).ToString() + ",";
			// Флаг на удаление.
			dataStr += Convert.ToByte(_f.FlagForDeleting).ToString() + ",";
			// Битнасть.
			byte bitness = 0;
			// Данные в формате Hex-строки.
			byte[] bytes = new byte[1] { 0 };
			// With no image the data is a single zero byte and the bitness stays 0.
			if (_f.ImageData != null) {
				// Перевод данных в нужный формат.
				bytes = EncodeHelper.BitmapToBytes((Bitmap) _f.ImageData.Clone(), out bitness, InvertColors);
			}
			dataStr += bitness.ToString() + ",";
			// Номер строки.
			int charNumber = 0;
			// Оставшаяся длина массива.
			int buffLeaveLength = bytes.Length;
			// Кол - во байт, которые нужно скопировать для разбиения на строкаи.
			int copyLenght = 2016;
			// Смещение в массиве для разбиения на строки.
			int bufOffset = 0;
			// определяем, нужно ли разбивать изображение на строки.
			if (buffLeaveLength > 2016) {
				// Offset only tells the first chunk apart: it stays on the header line, while
				// later chunks open their own line.
				int offset = 0;
				// Массив для выполняемой строки.
				byte[] execArray = null;
				// Количество бит в выполняемой строке.
				byte bits = 0;
				do {
					if (offset == 0) {
						offset++;
						// Приводим  битность из строки состояния.
						bits = bitness;
						// Chunks are cut to whole multiples of the bitness, so a chunk never
						// splits a group; with bitness 48, 2016 stays 2016, with bitness 50 it
						// becomes 2000. A bitness of 0 here would throw.
						copyLenght = (copyLenght / bits) * bits;
						execArray  = new byte[copyLenght];
						// Копируем первую строку в массив.
						Array.Copy(bytes, bufOffset, execArray, 0, copyLenght);
						// Увеличиваем смещение для следующей выборки.
						bufOffset += copyLenght;
						// Производим уменьшение оставшегося массива.
						buffLeaveLength -= copyLenght;
						// Кодируем данные в строку.
						String hexString = BitConverter.ToString(execArray);
						// Убираем разделители.
						dataStr += hexString.Replace("-", String.Empty);
					}
					else {
						// Копируем следующую строку в массив.
						copyLenght = (copyLenght / bits) * bits;
						// Later lines also round down, so the last chunk may leave a remainder
						// shorter than bits that is never written.
						execArray  = new byte[copyLenght];
						Array.Copy(bytes, bufOffset, execArray, 0, copyLenght);
						// Создайм строку.
						dataStr +=
							"\r\n" +
							((_f.ImageNumber * 10000) + charNumber).ToString() + "," +
							Convert.ToByte(_f.FlagForDeleting).ToString() + "," +
							bitness.ToString() + ",";
						// Увеличиваем смещение для следующей выборки.
						bufOffset += copyLenght;
						// Производим уменьшение оставшегося массива.
						buffLeaveLength -= copyLenght;
						// Кодируем данные в строку.
						String hexString = BitConverter.ToString(execArray);
						// Убираем разделители.
						dataStr += hexString.Replace("-", String.Empty);
					}
					// The next chunk is the full 2016 while more than that remains, otherwise the
					// rest; zero ends the loop.
					if (buffLeaveLength > 2016) {
						copyLenght = 2016;
					}
					else {
						copyLenght = buffLeaveLength;
					}
					// Continuation lines are numbered ImageNumber * 10000 + 1, 2, ..., by the
					// chunk count.
					charNumber++;
				} while (copyLenght > 0);
			}
			else {
				// Data of up to 2016 bytes goes on the header line as one hex string.
				String hexString = BitConverter.ToString(bytes);
				dataStr += hexString.Replace("-", String.Empty);
			}
			// Записываем в поток.
			StreamWriter sw = new StreamWriter(dataStream, CharacterEncoding);
			sw.WriteLine(dataStr);
			sw.Flush();
		}
	}
}
