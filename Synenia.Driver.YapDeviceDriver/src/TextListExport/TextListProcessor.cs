/*
 * Converts text lists between device text files and data-interface objects, choosing the routine
 * from the file type given at construction. Write for the YapNET, SM_ETH and PelroRo_V1 types
 * builds one YapDigiTextFile for each label item named Text1 to Text20, while the Brarito types
 * refuse writing by throwing. ReadAll goes the other way: it turns the text files stored under
 * YapDataTypes.Text in a hashtable into label objects. Those objects come from a data-interface
 * controller that is created lazily, the first time it is needed. Build errors go into the
 * caller's error list rather than being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.YapLog;
using Synenia.YapTools;

namespace TextListExport
{
	internal partial class TextListProcessor : TextListProcessing.TextListProcessorBase
	{
		// Methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TextListProcessor(YapLogController log, string LogCategory, YapDataFileTypes type, List<string> errList, YapArgs driver_args)
		{
			// dataInterfaceController starts null and is created only by
			// EnsureDataInterfaceController, so no controller exists until ReadAll runs.
			this.fileType = 0;
			this.logCategory = string.Empty;
			this.dataInterfaceController = null;
			this.logController = log;
			this.logCategory = LogCategory;
			this.fileType = type;
			this.errorsList = errList;
			this.driverArgs = driver_args;
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Read(Hashtable hash, IYapDataObjectFile dataFile)
		{
			// An unknown file type throws, so the completion message is logged only after one of
			// the readers returns.
			switch (this.fileType)
			{
			case YapDataFileTypes.YapNET:
				this.ReadNetLabelTexts(hash, dataFile);
				break;
			case YapDataFileTypes.Brarito_DigiScales_V1:
			case YapDataFileTypes.Brarito_InScalesInSklad_V1:
			case YapDataFileTypes.Brarito_DigiScales_V2:
				this.ReadBraritoLabelTexts(hash, dataFile);
				break;
			case YapDataFileTypes.SM_ETH:
			case YapDataFileTypes.PelroRo_V1:
				this.ReadTraceabilityTexts(hash, dataFile);
				break;
			default:
				throw new Exception(("Nieznany typ obiektu: " + this.fileType.ToString()) + ".");
			}
			this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", "Lista tekstow odczytana.");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Hashtable ReadAll(Hashtable hash)
		{
			// The result is keyed by each label's Number, which comes from TextNumber.
			// Hashtable.Add throws ArgumentException if two text files share a TextNumber.
			Hashtable retList = new Hashtable();

			List<YapDigiAbstractFile> textFiles = new List<YapDigiAbstractFile>();
			// A hash without a Text entry keeps the empty list, so the result is an empty table
			// rather than an error.
			if (hash.ContainsKey(YapDataTypes.Text))
			{
				textFiles = (List<YapDigiAbstractFile>)hash[YapDataTypes.Text];
			}
			YapDigiTextFile textFile = null;
			IYapDataTextAndFontLabel label = null;
			// Must run before the loop, because the labels and texts below are created through the
			// controller.
			this.EnsureDataInterfaceController();
			// The foreach casts each element to YapDigiTextFile, so any other file kind in the
			// list throws InvalidCastException.
			foreach (YapDigiTextFile abstractFile in textFiles)
			{
				label = (IYapDataTextAndFontLabel)this.dataInterfaceController.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFontLable);
				textFile = abstractFile;
				label.LabelNumber = textFile.TextLabelNumber.ToString();
				label.Number = textFile.TextNumber;
				label.TextList.Clear();
				foreach (YapDigiDeviceString deviceString in textFile.TextNames)
				{
					IYapDataTextAndFont text = (IYapDataTextAndFont)this.dataInterfaceController.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);
					// The font is stored in its string form. BuildTextList later parses such a
					// Font string back with Enum.Parse as a YapFontSizeTypes name.
					text.Font = deviceString.FontSize.ToString();
					text.Text = deviceString.Text;
					label.TextList.Add(text);
				}
				retList.Add(label.Number, label);
			}
			return retList;
		}

		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Write(List<YapDigiAbstractFile> fileList, IYapDataObjectFile dataFile)
		{
			this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", "Generowanie listy tekstów.");
			// There is no default branch, so an unlisted type writes nothing and still logs.
			// BuildTextList catches its own errors, but the exception from RejectTextWrite
			// propagates out of Write and skips both closing log messages.
			switch (this.fileType)
			{
			case YapDataFileTypes.YapNET:
				this.BuildTextList(fileList, dataFile);
				break;
			case YapDataFileTypes.Brarito_DigiScales_V1:
			case YapDataFileTypes.Brarito_InScalesInSklad_V1:
			case YapDataFileTypes.Brarito_DigiScales_V2:
				this.RejectTextWrite(fileList, dataFile);
				break;
			case YapDataFileTypes.SM_ETH:
			case YapDataFileTypes.PelroRo_V1:
				this.BuildTraceabilityTextList(fileList, dataFile);
				break;
			}
			this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", "Odczytano " + fileList.Count + " pozycji.");
			this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logCategory, "", "", "Lista tekstów wygenerowana.");
		}


		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BuildTraceabilityTextList(List<YapDigiAbstractFile> fileList, IYapDataObjectFile dataFile)
		{
			// The traceability types share the same build, because BuildTextList picks the label
			// source from dataFile.DaneInterface and not from fileType.
			this.BuildTextList(fileList, dataFile);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BuildTextList(List<YapDigiAbstractFile> fileList, IYapDataObjectFile dataFile)
		{
			YapDigiTextFile textFile;
			string context = "";
			try
			{
				YapDataTypes dataType = dataFile.Type;
				// Only text data files are accepted. Any other type throws into the catch below,
				// which records the message and adds nothing.
				if (dataType != YapDataTypes.Text)
				{
					throw new Exception("Nieznany typ danych dla generowania listy tekstów: " + dataFile.Type);
				}
				List<IYapNETLabelItem> labelItems = new List<IYapNETLabelItem>();
				// Only the first label of the file is read. For an interface type other than the
				// three listed, labelItems stays empty and no files are added. An empty LabelList
				// makes the index throw into the catch.
				if (dataFile.DaneInterface == YapDataFileTypes.YapNET)
				{
					labelItems = ((IYapNET_File)dataFile).LabelList[0].ItemsList;
				}
				else if (dataFile.DaneInterface == YapDataFileTypes.SM_ETH || dataFile.DaneInterface == YapDataFileTypes.PelroRo_V1)
				{
					labelItems = ((IYapLanvovo_File)dataFile).LabelList[0].ItemsList;
				}
				foreach (IYapNETLabelItem labelItem in labelItems)
				{
					textFile = new YapDigiTextFile();
					int textNumber = -1;
					bool isTextField = false;
					// Enum.Parse throws for a field name that is not a YapFieldNames member, and
					// the catch then ends the whole loop; files already added for earlier items
					// stay in fileList. Valid names other than Text1 to Text20 leave isTextField
					// false and are skipped.
					switch ((YapFieldNames)Enum.Parse(typeof(YapFieldNames), labelItem.FieldName))
					{
					case YapFieldNames.Text1:
						textNumber = 1;
						isTextField = true;
						break;
					case YapFieldNames.Text2:
						textNumber = 2;
						isTextField = true;
						break;
					case YapFieldNames.Text3:
						textNumber = 3;
						isTextField = true;
						break;
					case YapFieldNames.Text4:
						textNumber = 4;
						isTextField = true;
						break;
					case YapFieldNames.Text5:
						textNumber = 5;
						isTextField = true;
						break;
					case YapFieldNames.Text6:
						textNumber = 6;
						isTextField = true;
						break;
					case YapFieldNames.Text7:
						textNumber = 7;
						isTextField = true;
						break;
					case YapFieldNames.Text8:
						textNumber = 8;
						isTextField = true;
						break;
					case YapFieldNames.Text9:
						textNumber = 9;
						isTextField = true;
						break;
					case YapFieldNames.Text10:
						textNumber = 10;
						isTextField = true;
						break;
					case YapFieldNames.Text11:
						textNumber = 11;
						isTextField = true;
						break;
					case YapFieldNames.Text12:
						textNumber = 12;
						isTextField = true;
						break;
					case YapFieldNames.Text13:
						textNumber = 13;
						isTextField = true;
						break;
					case YapFieldNames.Text14:
						textNumber = 14;
						isTextField = true;
						break;
					case YapFieldNames.Text15:
						textNumber = 15;
						isTextField = true;
						break;
					case YapFieldNames.Text16:
						textNumber = 16;
						isTextField = true;
						break;
					case YapFieldNames.Text17:
						textNumber = 17;
						isTextField = true;
						break;
					case YapFieldNames.Text18:
						textNumber = 18;
						isTextField = true;
						break;
					case YapFieldNames.Text19:
						textNumber = 19;
						isTextField = true;
						break;
					case YapFieldNames.Text20:
						textNumber = 20;
						isTextField = true;
						break;
					}
					if (isTextField)
					{
						textFile.TextNumber = textNumber;
						// An item with no texts yields no file, so the TextNumber values in
						// fileList can have gaps. For example, Text1 and Text3 with texts and an
						// empty Text2 give files numbered 1 and 3.
						if (labelItem.TextList.Count > 0)
						{
							foreach (IYapDataTextAndFont item in labelItem.TextList)
							{
								// Entries keep their order. A Font that is not a YapFontSizeTypes
								// name throws and, through the catch, stops all remaining items.
								textFile.TextNames.Add(new YapDigiDeviceString(item.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), item.Font)));
							}
							fileList.Add((textFile));
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are reported through the caller's list rather than rethrown, so Write
				// still reaches its log messages after a failure.
				errorsList.Add("Błąd generowania listy tekstów: (" + this.fileType.ToString() + "):(" + context + "): " + ex.Message);
			}
		}

		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RejectTextWrite(List<YapDigiAbstractFile> fileList, IYapDataObjectFile dataFile)
		{
			// Always throws for every Brarito type, leaving fileList unchanged.
			throw new Exception("Zapis tekstów nie jest dostępny.");
		}

		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void EnsureDataInterfaceController()
		{
			// Creates the controller once from the stored driver args and reuses it in later
			// ReadAll calls.
			if (this.dataInterfaceController == null)
			{
				this.dataInterfaceController = new YapDataInterfaceController(this.driverArgs);
			}
		}

		// Fields
		private YapDataFileTypes fileType;
		private List<string> errorsList;
		private string
			logCategory; 
		 

		private YapLogController logController;

		private YapArgs driverArgs;

		/// <summary>
		/// Null until EnsureDataInterfaceController first runs.
		/// </summary>
		private IYapDataInterfaceController dataInterfaceController;
	}


}
