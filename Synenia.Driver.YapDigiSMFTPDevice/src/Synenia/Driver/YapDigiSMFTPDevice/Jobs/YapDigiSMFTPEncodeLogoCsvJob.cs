namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
	using System;
	using System.Drawing;
	using System.IO;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiFiles;
	
	
	/// <summary>
	/// Кодирование файла "125_wrk_logofp.dat".
	/// </summary>
	internal sealed class YapDigiSMFTPEncodeLogoCsvJob : YapDigiSMFTPAbstractEncodeJob {
		/// <summary>
		/// 
		/// </summary>
		/// <param name="device"></param>
		public YapDigiSMFTPEncodeLogoCsvJob(YapDigiAbstractDevice device) : base(device) {
			//
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="supportedFile"></param>
		/// <param name="dataStream"></param>
		public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
			// Файл для обработки.
			YapDigiLogoFile _f = (supportedFile as YapDigiLogoFile);
			// Файл данных.
			String dataStr = String.Empty;
			// Fields are number, delete flag, then hex data with no bitness field, unlike images.
			dataStr += _f.LogoNumber.ToString() + ",";
			dataStr += Convert.ToByte(_f.FlagForDeleting).ToString() + ",";

			// Данные в формате Hex-строки.
			byte bitness;
			// LogoData must not be null, since it is cloned without a check; inversion is always
			// on, matching the decoder.
			byte[] bytes = EncodeHelper.BitmapToBytes((Bitmap) _f.LogoData.Clone(), out bitness, true);

			// BitConverter puts dashes between bytes; they are removed to leave plain hex.
			String hexString = BitConverter.ToString(bytes);
			dataStr += hexString.Replace("-", String.Empty);

			// Записываем в поток.
			StreamWriter sw = new StreamWriter(dataStream, CharacterEncoding);
			sw.WriteLine(dataStr);
			sw.Flush();
		}
	}
}
