/*
 * Turns a YapNET data file into a list of cutting-hall device files. BuildTextList walks the
 * cutting-hall list of every traceability item into a text-and-font list. ConvertToTextAndFont
 * caches that list in texts, and WriteAccess rebuilds it on each call. Write dispatches on the
 * file type given to the constructor, and only YapNET reaches WriteAccess, which appends one
 * numbered YapDigiCuttingHallFile per text to the caller's list. Failures inside the generation
 * switch go to the shared errors list instead of being thrown, while Read throws for any file
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using TextListUtilities;

using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.TextFontFileAccessors;

namespace CuttingHallLists
{
	partial class CuttingHallFileHandler : ITextAndFontFileAccessor
	{
		#region Private variables ==========================================
		/// <summary>
		/// Cached text list: null until ConvertToTextAndFont or WriteAccess fills it, and replaced
		/// on every WriteAccess call.
		/// </summary>
		private List<IYapDataTextAndFont> texts;
		private YapDataFileTypes fileType;
		/// <summary>
		/// Supplied by the caller; this class only appends messages to it.
		/// </summary>
		private List<string> errors;
		private string sourceName;
		private YapLogController logController;
		private YapArgs args;
		#endregion
		#region Public variables ===========================================

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile dataFile) 
		{ 
   // Built only on the first call, so later calls return the same list even if a different
   // dataFile is passed.
   if (texts == null) texts = BuildTextList(dataFile); 
   return texts; 
  }
		#endregion
		#region Constructors ===============================================
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CuttingHallFileHandler(YapLogController logController, string sourceName, YapDataFileTypes fileType,  
    List<string> errors,
    YapArgs args)
		{	
			// domyślne zmienne
			texts = null;
			this.fileType = 0;
			this.sourceName = String.Empty;


			// ustawiamy zmienne
			this.logController = logController;
			this.sourceName = sourceName;
			this.fileType = fileType;
			this.errors = errors;
			this.args = args;
		}
		#endregion
		#region Public methods =============================================
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Read(System.Collections.Hashtable table, IYapDataObjectFile dataFile)
		{
			// The switch has only a default branch, so every call throws with the file type in the
			// message.
			switch (fileType)
			{
				default:
					throw new Exception("Nieznany typ obiektu: " + fileType.ToString() + ".");
			}

			logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Lista miejsc rozbioru odczytana.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Write(List<YapDigiAbstractFile> files, IYapDataObjectFile dataFile)
		{
			logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Generowanie ubojni miejsc rozbioru.");

			// Any other file type leaves files untouched, but the log lines below are still
			// written.
			switch (fileType)
			{
				case YapDataFileTypes.YapNET:
					WriteAccess(files, dataFile);
					break;
			}

			// files.Count counts the whole list, including entries present before the call: with 2
			// existing entries and 3 halls added it logs 5.
			logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Odczytano " + files.Count + " pozycji.");
			logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Lista miejsc rozbioru wygenerowana.");
		}
		#endregion
		#region Private methods ============================================
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<IYapDataTextAndFont> BuildTextList(IYapDataObjectFile dataFile)
		{
			List<IYapDataTextAndFont> result = new List<IYapDataTextAndFont>();

			int index = -1;

			foreach (IYapNETTraceabilityItem e in ((IYapNET_File)dataFile).TraceabilityList)
			{
				foreach (IYapNETCuttingHallsItem z in e.CuttingHallsList)
				{
					index = TextListHelper.FindOrAddText(result, z.CuttingHall);
				}
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteAccess(List<YapDigiAbstractFile> files, IYapDataObjectFile dataFile)
		{
			// Runs outside the try, so an exception here, such as a failed cast to IYapNET_File,
			// propagates out of Write instead of landing in errors.
			texts = BuildTextList(dataFile);

			YapDigiCuttingHallFile hallFile = null;
			string itemName = "";

			try
			{
				switch (dataFile.Type)
				{
					// Only this data type is handled; any other type throws into the catch below,
					// so nothing is added and one error is recorded.
					case YapDataTypes.MiejscaRozbioru:
					{
						int number = 1;

						foreach(IYapDataTextAndFont e in texts)
						{
							hallFile = new YapDigiCuttingHallFile();
							// Enum.Parse throws when the font string names no YapFontSizeTypes
							// member; the catch then records the error, and halls added before
							// that stay in files.
							hallFile.CuttingHallName 		= new YapDigiDeviceString(e.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), e.Font));
							// Numbers run from 1 in list order: three texts get 1, 2 and 3.
							hallFile.CuttingHallNumber 	= number;
							hallFile.LinkedCuttingHallCountry 	= TextListHelper.FindOrAddText(texts, e);

							files.Add(hallFile);

							number++;
						}
					}
					break;
					default:
						throw new Exception("Nieznany typ danych dla generowania danych dla miejsc rozbioru: " + dataFile.Type);
				}
			}
			catch (Exception ex)
			{
				errors.Add("Błąd generowania listy miejsc rozbioru: (" + fileType.ToString() + "):(" + itemName + "): " + ex.Message);
			}
		}
		#endregion
	}
}
