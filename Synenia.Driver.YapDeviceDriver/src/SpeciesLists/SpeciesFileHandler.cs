/*
 * Turns a YapNET data file into a list of species device files. BuildTextList takes the Kind of
 * every traceability item and wraps it in a text-and-font object with font "S1". It hands each
 * object to TextListHelper.FindOrAddText. ConvertToTextAndFont caches the resulting list in texts,
 * and WriteAccess rebuilds it on each call. Write runs WriteAccess only for YapNET, which emits
 * one numbered YapDigiTraceabilityKindFile per text into the caller's list. Errors in the
 * generation switch are recorded in the shared errors list, while Read throws for any file type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using TextListUtilities;
using Synenia.Driver.TextFontFileHandlers;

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

namespace SpeciesLists
{
	partial class SpeciesFileHandler : ITextAndFontFileHandler
	{
		#region Private variables ==========================================
		private YapDataFileTypes fileType;
		private List<string> errors;
		private string sourceName;
		private YapLogController logController;
		private YapArgs args;
		/// <summary>
		/// Cached text list: null until ConvertToTextAndFont or WriteAccess fills it, and
		/// overwritten on every WriteAccess call.
		/// </summary>
		private List<IYapDataTextAndFont> texts;
		#endregion
		#region Public variables ===========================================
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile dataFile) 
		{  
   // Built once; later calls ignore dataFile and return the cached list.
   if (texts == null) texts = BuildTextList(dataFile);
   return texts; 
  }
		#endregion
		#region Constructors ===============================================
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpeciesFileHandler(YapLogController logController, string sourceName, YapDataFileTypes fileType,  
    List<string> errors,
    YapArgs args)
		{
			// domyślne zmienne
			this.fileType = 0;
			this.sourceName = String.Empty;
			texts = null;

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
			// Only a default branch exists, so every call throws.
			switch (fileType)
			{
				default:
					throw new Exception("Nieznany typ obiektu: " + fileType.ToString() + ".");
			}

			logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Lista gatunków odczytana.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Write(List<YapDigiAbstractFile> files, IYapDataObjectFile dataFile)
		{
			logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Generowanie listy gatunków.");

			// Other file types add nothing, but both log lines below still run.
			switch (fileType)
			{
				case YapDataFileTypes.YapNET:
					WriteAccess(files, dataFile);
					break;
			}

			// Reports the total size of files, not just the species added by this call.
			logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Odczytano " + files.Count + " pozycji.");
			logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, sourceName, "", "", "Lista gatunków wygenerowana.");
		}
		#endregion
		#region Private methods ============================================
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteAccess(List<YapDigiAbstractFile> files, IYapDataObjectFile dataFile)
		{
			// Outside the try, so a failed cast or a failure in the data interface propagates to
			// the caller instead of being added to errors.
			texts = BuildTextList(dataFile);

			YapDigiTraceabilityKindFile kindFile = null;
			String itemName = "";

			try
			{
				switch (dataFile.Type)
				{
					// Any other data type throws into the catch, so no species files are added and
					// a single error is recorded.
					case YapDataTypes.Gatunek:
					{
						int number = 1;

						foreach(IYapDataTextAndFont e in texts)
						{
							kindFile = new YapDigiTraceabilityKindFile();
							// Enum.Parse throws if the font string is not a YapFontSizeTypes name;
							// the error is caught below, and kinds already added stay in files.
							kindFile.KindName 	= new YapDigiDeviceString(e.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), e.Font));
							// Sequential from 1 in list order, so the third text gets number 3.
							kindFile.KindNumber	= number;

							files.Add(kindFile);

							number++;
						}
					}
					break;
					default:
						throw new Exception("Nieznany typ danych dla generowania danych dla gatunków: " + dataFile.Type);
				}
			}
			catch (Exception ex)
			{
				errors.Add("Błąd generowania listy gatunków: (" + fileType.ToString() + "):(" + itemName + "): " + ex.Message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<IYapDataTextAndFont> BuildTextList(IYapDataObjectFile dataFile)
		{
			List<IYapDataTextAndFont> result = new List<IYapDataTextAndFont>();

			int index = -1;

			// A new controller is created on each build from the stored args and is used here only
			// to create the text objects.
			YapDataInterfaceController dataInterface = new YapDataInterfaceController(args);

			foreach (IYapNETTraceabilityItem e in ((IYapNET_File)dataFile).TraceabilityList)
			{
				IYapDataTextAndFont textAndFont = (IYapDataTextAndFont)dataInterface.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);
				// Every species gets the same font, so the Enum.Parse in WriteAccess succeeds only
				// if "S1" is a YapFontSizeTypes member.
				textAndFont.Font = "S1";
				textAndFont.Text = e.Kind;
				// TextListHelper decides whether a repeated Kind adds a second entry to result.
				index = TextListHelper.FindOrAddText(result, textAndFont);
			}

			return result;
		}
		#endregion
	}
}
