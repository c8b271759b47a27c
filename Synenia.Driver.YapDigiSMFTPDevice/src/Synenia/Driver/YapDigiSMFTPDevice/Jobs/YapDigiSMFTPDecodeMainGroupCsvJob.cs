namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
	using System;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiFiles;
	
	
	/// <summary>
	/// Декодирование файла "060_wrk_groupfp.dat".
	/// </summary>
	internal sealed class YapDigiSMFTPDecodeMainGroupCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
		/// <summary>
		/// 
		/// </summary>
		/// <param name="device"></param>
		public YapDigiSMFTPDecodeMainGroupCsvJob(YapDigiAbstractDevice device) : base(device) {
			//
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="fields"></param>
		/// <returns></returns>
		public override YapDigiAbstractFile ProcessJob(System.String[] fields) {
			// Переменные.
			YapDigiMainGroupFile group = new YapDigiMainGroupFile();
			// i marks the field reached if parsing fails.
			int i = 0;
			try {
				group.MainGroupCode = Int32.Parse(fields[i++]);
				i++; // Флаг на удаление
				// Получаем привязку к отделу      
				group.LinkedDepartmentCode = Int32.Parse(fields[i++]);
				// The field after the department code is skipped; the encoder writes it empty.
				i++;
				// Получаем название группы.
				group.MainGroupName.Text = fields[i++];
			}
			catch (Exception ex) {
				// A bad code or a missing name field marks the group as corrupted.
				group.IsCorrupted   = true;
				group.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return group;
		}
	}
}
