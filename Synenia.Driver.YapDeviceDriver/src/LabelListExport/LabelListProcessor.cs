/*
 * Dispatches the reading and writing of a label list to a routine chosen by the file type given at
 * construction, and logs around each step. Separately, it caches a list of text-and-font entries
 * built from a YapNET file's traceability items. The partial class keeps shared state for those
 * routines: the logger and its category, the caller's error list, the driver args and the cached
 * text list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Comon.Item;
using Synenia.Driver.YapDataInterface.DataObjects.Komunals;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.Helpers;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface.DataObjects.PML;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using TextListUtilities;

namespace LabelListExport
{
	internal partial class LabelListProcessor
	{
	// Methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<IYapDataTextAndFont> GetTextAndFonts(IYapDataObjectFile dataFile)
		{
			// The list is built only on the first call. Later calls return the cached list even
			// when a different dataFile is passed, since nothing resets textAndFonts.
			if (this.textAndFonts == null)
			{
				this.textAndFonts = this.BuildTextAndFonts(dataFile);
			}
			return this.textAndFonts;
		}
			
		/// <summary>
		/// Casts dataFile to IYapNET_File, so any other file type throws InvalidCastException here.
		/// Each traceability item's SlaughterHouse value goes through TextListHelper.FindOrAddText
		/// into the one result list. An empty TraceabilityList gives an empty list.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private List<IYapDataTextAndFont> BuildTextAndFonts(IYapDataObjectFile dataFile)
		{
			List<IYapDataTextAndFont> retList = new List<IYapDataTextAndFont>();
			foreach (IYapNETTraceabilityItem item in ((IYapNET_File)dataFile).TraceabilityList)
			{
				TextListHelper.FindOrAddText(retList, item.SlaughterHouse);
			}
			return retList;
		}
		

		/// <summary>
		/// Keeps references to the caller's logger, error list and args, so the caller's error list
		/// is the same object held here. The type chosen here fixes which routines ReadList and
		/// WriteList run for the whole life of this instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LabelListProcessor(YapLogController log, string LogCategory, YapDataFileTypes type, List<string> errList, YapArgs driver_args)
		{
			this.fileType = 0;
			this.logCategory = string.Empty;
			this.textAndFonts = null;
			this.logController = log;
			this.logCategory = LogCategory;
			this.fileType = type;
			this.errorsList = errList;
			this.driverArgs = driver_args;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ReadList(Hashtable hash, IYapDataObjectFile dataFile)
		{
			// Selects the reader by the constructor's file type. An unlisted type throws before
			// anything is logged, so the completion message below appears only after a reader
			// returns.
			switch (this.fileType)
			{
			case YapDataFileTypes.NET_Labels:
				this.ReadNetLabelList(hash, dataFile);
				break;
			case YapDataFileTypes.LTT_LanvovoLabelRead:
				this.ReadBraritoLabelList(hash, dataFile);
				break;
			case YapDataFileTypes.LTT_SalesTraceabilityCarcass:
			case YapDataFileTypes.LTT_SalesTraceabilityEtc:
				this.ReadTraceabilityList(hash, dataFile);
				break;
			default:
				throw new Exception(("Nieznany typ obiektu: " + this.fileType.ToString()) + ".");
			}
			this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", "Lista XXX odczytana.");
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteList(List<YapDigiAbstractFile> fileList, IYapDataObjectFile dataFile)
		{
			this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", "Generowanie listy XXX.");
			// Unlike ReadList there is no default branch. An unlisted type adds nothing to
			// fileList and still logs the count and completion messages.
			switch (this.fileType)
			{
				case YapDataFileTypes.NET_Labels:
					this.WriteNetLabelList(fileList, dataFile);
					break;
				case YapDataFileTypes.LTT_LanvovoLabelRead:
					this.WriteBraritoLabelList(fileList, dataFile);
					break;
				case YapDataFileTypes.LTT_SalesTraceabilityCarcass:
				case YapDataFileTypes.LTT_SalesTraceabilityEtc:
					this.WriteTraceabilityList(fileList, dataFile);
					break;
			}
			// The count is the size of fileList after the writer ran, so it includes any entries
			// the caller put in before the call.
			this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", "Odczytano " + fileList.Count + " pozycji.");
			this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", "Lista XXX wygenerowana.");
		}
		

		// Fields
		private YapDataFileTypes fileType;
		private List<string> errorsList;
		private string 
			logCategory;
		 
		private YapLogController logController;

		private YapArgs driverArgs;

		/// <summary>
		/// Null until the first GetTextAndFonts call builds it.
		/// </summary>
		private List<IYapDataTextAndFont> textAndFonts;
	}

	
}
