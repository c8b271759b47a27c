using DataTransfer;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapDateTime;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPluTexts;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlayList;
using Synenia.Driver.YapDeviceDriver.YapRaports.YapRTPlayList;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapBarcode;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapAiCode;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapFlexiBarcode;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapAdvertisement;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapSecondName;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Synenia.YapLog;
using Synenia.YapTools;

namespace DataFileExchange
{
	/// <summary>
	/// Dispatches reading and writing of device data files to the matching handlers.
	/// </summary>
	internal class DataFileProcessor : DataTransferBase
    {
        /// <summary>
        /// Data file type.
        /// </summary>
        private YapDataFileTypes fileType;

        /// <summary>
        /// File name.
        /// </summary>
        private string fileName;

        /// <summary>
        /// List of device configurations.
        /// </summary>
        private List<string> deviceConfigs;

        /// <summary>
        /// Log controller.
        /// </summary>
        private YapLogController logController;

        /// <summary>
        /// Args to import / export.
        /// </summary>
        private YapArgs yapArgs;

        /// <summary>
        /// Breed list write.
        /// </summary>
        private Synenia.Driver.TextFontFileProcessors.ITextAndFontFileProcessor breedController;

        /// <summary>
        /// Origin category list write.
        /// </summary>
        private Synenia.Driver.TextFontFileBridges.ITextAndFontFileBridge originCategoryHandler;

        /// <summary>
        /// Country list write.
        /// </summary>
        private Synenia.Driver.TextFontFileConverters.ITextAndFontFileConverter countryListHandler;

        /// <summary>
        /// Cutting hall list write.
        /// </summary>
        private Synenia.Driver.TextFontFileAccessors.ITextAndFontFileAccessor cuttingHallHandler;

        /// <summary>
        /// Datetime write.
        /// </summary>
        private Synenia.Driver.YapDeviceDriver.YapDataObject.YapDateTime.IYapDateTimeController dateTimeController;

        /// <summary>
        /// Image read/write.
        /// </summary>
        private Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage.IYapImageController imageController;

        /// <summary>
        /// Species list write.
        /// </summary>
        private Synenia.Driver.TextFontFileHandlers.ITextAndFontFileHandler speciesHandler;

        /// <summary>
        /// Traceability write.
        /// </summary>
        private Synenia.Driver.FileReaderWriterContracts.IFileReaderWriter traceabilityDriver;

        /// <summary>
        /// Password list write.
        /// </summary>
        private Synenia.Driver.FileReaderWriters.IDataFileReaderWriter passwordListWriter;

        /// <summary>
        /// PLU read/write.
        /// </summary>
        private PluFileDriver.PluFileHandler pluHandler;

        /// <summary>
        /// PLU texts read/write.
        /// </summary>
        private Synenia.Driver.YapDeviceDriver.YapDataObject.YapPluTexts.IYapPluTextsController pluTextsController;

        /// <summary>
        /// Preset keys read/write.
        /// </summary>
        private Synenia.Driver.DataFileReaderWriters.IDataFileReadWriter presetKeyHandler;

        /// <summary>
        /// Label list read/write.
        /// </summary>
        private LabelListIo.LabelListHandler labelListHandler;

        /// <summary>
        /// Receipt report read.
        /// </summary>
        private Reports.IDataFileReader receiptReportReader;

        /// <summary>
        /// Shop name write.
        /// </summary>
        private Synenia.Driver.FileWriterReaders.IFileWriterReader shopNameHandler;

        /// <summary>
        /// Slaughterhouse list write.
        /// </summary>
        private Synenia.Driver.TextFontFileAdapters.ITextAndFontFileAdapter slaughterhouseListFile;

        /// <summary>
        /// Text list write.
        /// </summary>
        private TextListExport.TextListProcessor textListProcessor;

        /// <summary>
        /// Origin list write.
        /// </summary>
        private Synenia.Driver.TextFontFileReaders.ITextAndFontFileReader originListFile;

        /// <summary>
        /// Play list write.
        /// </summary>
        private Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlayList.IYapPlayListController playListController;

        /// <summary>
        /// Play list report read.
        /// </summary>
        private Synenia.Driver.YapDeviceDriver.YapRaports.YapRTPlayList.IYapRTPlayListController rtPlayListController;

		#region YapData

		/// <summary>
		/// Barcode write.
		/// </summary>
		private Synenia.Driver.YapDeviceDriver.YapDataObject.YapBarcode.IYapBarcodeController barcodeController;

		/// <summary>
		/// AI write.
		/// </summary>
		private Synenia.Driver.YapDeviceDriver.YapDataObject.YapAiCode.IYapAICodeController aiCodeController;

		/// <summary>
		/// FlexiCode write.
		/// </summary>
		private Synenia.Driver.YapDeviceDriver.YapDataObject.YapFlexiBarcode.IYapFlexiBarcodeController flexiBarcodeController;

		#endregion YapData

		/// <summary>
		/// Advertisement write.
		/// </summary>
		private Synenia.Driver.YapDeviceDriver.YapDataObject.YapAdvertisement.IYapAdvertisementController advertisementController;

        /// <summary>
        /// Second name write.
        /// </summary>
        private Synenia.Driver.YapDeviceDriver.YapDataObject.YapSecondName.IYapSecondNameController secondNameController;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="log">Log instance</param>
        /// <param name="file">File name</param>
        /// <param name="typ">File type</param>
        /// <param name="args">List of device configurations</param>
        /// <param name="args2">Some args</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataFileProcessor(YapLogController log, string file, YapDataFileTypes typ, List<string> args, YapArgs args2)
        {
            // Every handler starts out null and is built only on first use by its Ensure method,
            // so a processor that handles one data type never builds the others.
            fileType = YapDataFileTypes.Unknown;
            fileName = string.Empty;
            breedController = null;
            originCategoryHandler = null;
            countryListHandler = null;
            cuttingHallHandler = null;
            dateTimeController = null;
            imageController = null;
            speciesHandler = null;
            traceabilityDriver = null;
            passwordListWriter = null;
            pluHandler = null;
            pluTextsController = null;
            presetKeyHandler = null;
            labelListHandler = null;
            receiptReportReader = null;
            shopNameHandler = null;
            slaughterhouseListFile = null;
            textListProcessor = null;
            originListFile = null;
            playListController = null;
            rtPlayListController = null;
            barcodeController = null;
            aiCodeController = null;
            flexiBarcodeController = null;
            advertisementController = null;
            secondNameController = null;

            // Copy args.
            logController = log;
            // The file name, file type, device configurations and args stored here are passed
            // unchanged to every handler these Ensure methods build. They are only set in this
            // constructor. A handler built earlier keeps whatever it received, so to use another
            // file or type, create a new processor.
            fileName = file;
            fileType = typ;
            // The list is stored by reference, not copied. Handlers built later receive the same
            // list object the caller passed in.
            deviceConfigs = args;
            yapArgs = args2;
        }

        /// <summary>
        /// Reading of data.
        /// </summary>
        /// <param name="typ">Data type</param>
        /// <param name="file">Files to read</param>
        /// <param name="retvar">Returned data object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadByDataType(YapDataTypes typ, Hashtable file, IYapDataObjectFile retvar)
        {
			// Local variables.
			YapDataTypes LocalYapDataType = typ;
			// The hashtable and the result object are passed straight through to the handler. This
			// method neither reads nor checks them, so a null or empty table reaches the handler
			// unchanged.
			Hashtable LocalHashtable = file;
			IYapDataObjectFile LocalIYapDataObjectFile = retvar;

			// Select type.
			switch (LocalYapDataType)
            {
                // Only the seven types in this switch can be read. Any other value, including
                // every write-only type, ends in the default branch and throws.
                case YapDataTypes.RTReceipt:
                    ReadReceiptReport(LocalHashtable, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.RTPlayList:
                    ReadPlayListReport(LocalHashtable, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.PresetKeys:
                    ReadPresetKeys(LocalHashtable, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.Label:
                    ReadLabels(LocalHashtable, LocalIYapDataObjectFile);
                    break;

                // Reading uses ImageList while writing uses Image. Both go to the same image
                // controller, so one instance serves both directions.
                case YapDataTypes.Image:
                    ReadImages(LocalHashtable, LocalIYapDataObjectFile);
                    break;

                // PLU reads and PLU writes share one handler instance, so a read followed by a
                // write on this processor reuses the same object.
                case YapDataTypes.PLU:
                    ReadPlu(LocalHashtable, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.PLUTexts:
                    ReadPluTexts(LocalHashtable, LocalIYapDataObjectFile);
                    break;

                default:
                    // An unsupported type is reported by throwing, not by a return code; this
                    // method has no return value.
                    throw new Exception("Nieznany typ danych (Eksport): " + LocalYapDataType.ToString());
            }
        }

        /// <summary>
        /// Importing/writing data.
        /// </summary>
        /// <param name="typ">Data type</param>
        /// <param name="files">Files to write</param>
        /// <param name="file">Data to write</param>
        /// <param name="lastDev">Device</param>
        /// <returns>Result of the PLU write; 0 otherwise</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int WriteByDataType(YapDataTypes typ, List<YapDigiAbstractFile> files, IYapDataObjectFile file, Synenia.Driver.YapDeviceDriver.IYapDeviceTmp lastDev)
        {
            // Only the PLU branch changes this value. Every other branch leaves it at 0, so 0 does
            // not mean those writes succeeded: their failures can only reach the caller as
            // exceptions.
            int err = 0;

			// Local variables.
			YapDataTypes LocalYapDataType = typ;
			List<YapDigiAbstractFile> LocalListYapDigiAbstractFile = files;
			IYapDataObjectFile LocalIYapDataObjectFile = file;
			Synenia.Driver.YapDeviceDriver.IYapDeviceTmp LocalIYapDeviceTmp = lastDev;

			// Select type.
			switch (LocalYapDataType)
            {
                // The device object is passed on only for PLU and PLU texts. All other writers get
                // just the file list and the data.
                case YapDataTypes.PLU:
                    // Whatever the PLU handler returns becomes the return value of this method
                    // unchanged.
                    err = WritePlu(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile, LocalIYapDeviceTmp);
                    break;

                case YapDataTypes.PLUTexts:
                    // Unlike the PLU branch, this result is not kept, so the method returns 0
                    // after a PLU texts write.
                    WritePluTexts(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile, LocalIYapDeviceTmp);
                    break;

                case YapDataTypes.PresetKeys:
                    WritePresetKeys(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                // This type is rejected here before any handler is built, so nothing is written
                // for it.
                case YapDataTypes.ConfigPrams:
                    throw new Exception("Typ ConfigParams nie jest obsługiwany.");

                case YapDataTypes.ShopName:
                    WriteShopNames(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.Passwords:
                    WritePasswords(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.DateTime:
                    WriteDateTime(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.KeyboardImages:
                    WriteImages(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.Label:
                    WriteLabels(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.Text:
                    WriteTexts(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                // The general Traceability type is rejected. Cattle traceability data must use
                // TraceabilityCattle, which goes to the traceability driver.
                case YapDataTypes.Traceability:
                    throw new Exception("Typ Traceability nie jest obsługiwany.");

                case YapDataTypes.Kraje:
                    WriteCountries(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.MiejscaRozbioru:
                    WriteCuttingHalls(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.MiejscaUboju:
                    WriteSlaughterhouses(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.Rasa:
                    WriteBreeds(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.KategoriaPochodzenia:
                    WriteOriginCategories(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.Gatunek:
                    WriteSpecies(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.TypPochodzenia:
                    WriteOrigins(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.PochodzenieDaneIdentyfikacji:
                    WriteTraceability(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

                case YapDataTypes.PlayList:
                    WritePlayList(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
                    break;

				// The three IntelgentLabel types each go to their own controller: PLU barcodes, AI
				// codes and FlexiCode barcodes. The enum names are used exactly as spelled.
				case YapDataTypes.BarcodeFormat:
					WriteBarcodes(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
					break;

				case YapDataTypes.AiCode:
					WriteAiCodes(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
					break;

				case YapDataTypes.FlexiBarcode:
					WriteFlexiBarcodes(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
					break;

				case YapDataTypes.Advertisement:
					WriteAdvertisements(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
					break;

				case YapDataTypes.SecondName:
					WriteSecondNames(LocalListYapDigiAbstractFile, LocalIYapDataObjectFile);
					break;

                // The message for an unknown type differs from the one in ReadByDataType, so the
                // log shows which direction failed.
                default:
                    throw new Exception("Nieznany typ danych (Import): " + LocalYapDataType.ToString());
            }

            // This is 0 for every type except PLU.
            return err;
        }

		#region Read

		/// <summary>
		/// Tworzy kontroler reklam, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureAdvertisementController()
		{
			// nowe wystąpienie obiektu.
			if (advertisementController == null)
			{
				// Every Ensure method follows the same pattern. The first call builds the handler
				// with the values captured in the constructor, and later calls reuse it. Any state
				// a handler keeps therefore carries over between calls on this processor.
				advertisementController = new AdvertisementDriver.AdvertisementController
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy kontroler dodatkowych nazw, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureSecondNameController()
		{
			// nowe wystąpienie obiektu.
			if (secondNameController == null)
			{
				secondNameController = new SecondNameExport.SecondNameFileController
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy kontroler kodów FlexiCode, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureFlexiBarcodeController()
		{
			// nowe wystąpienie obiektu.
			if (flexiBarcodeController == null)
			{
				flexiBarcodeController = new FlexiBarcodeDriver.FlexiBarcodeController
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy kontroler kodów kreskowych, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureBarcodeController()
		{
			// nowe wystąpienie obiektu.
			if (barcodeController == null)
			{
				barcodeController = new Barcodes.BarcodeFileController
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy kontroler kodów AI, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureAiCodeController()
		{
			// nowe wystąpienie obiektu.
			if (aiCodeController == null)
			{
				aiCodeController = new AiCodeDriver.AiCodeController
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy kontroler listy odtwarzania, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsurePlayListController()
		{
			// nowe wystąpienie obiektu.
			if (playListController == null)
			{
				playListController = new YapPlaylistDriver.PlaylistFileHandler
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę listy ras, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureBreedController()
		{
			// nowe wystąpienie obiektu.
			if (breedController == null)
			{
				breedController = new BreedExport.BreedFileController
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę kategorii pochodzenia, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureOriginCategoryHandler()
		{
			// nowe wystąpienie obiektu.
			if (originCategoryHandler == null)
			{
				originCategoryHandler = new OriginCategoryExport.OriginCategoryListHandler
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę listy krajów, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureCountryListHandler()
		{
			// nowe wystąpienie obiektu.
			if (countryListHandler == null)
			{
				countryListHandler = new CountryListExport.CountryListHandler
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę listy rozbiorni, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureCuttingHallHandler()
		{
			// nowe wystąpienie obiektu.
			if (cuttingHallHandler == null)
			{
				cuttingHallHandler = new CuttingHallLists.CuttingHallFileHandler
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy kontroler daty i czasu, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureDateTimeController()
		{
			// nowe wystąpienie obiektu.
			if (dateTimeController == null)
			{
				// Unlike the other handlers, the date and time writer gets no YapArgs. Settings
				// carried in yapArgs do not reach it.
				dateTimeController = new DateTimeExport.DateTimeFileWriter
					(
					logController,
					fileName,
					fileType,
					deviceConfigs
					);
			}
		}

		/// <summary>
		/// Tworzy kontroler zdjęć, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureImageController()
		{
			// nowe wystąpienie obiektu.
			if (imageController == null)
			{
				// The image controller built here is shared by ReadImages and WriteImages.
				imageController = new ImageListDriver.ImageListController
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę listy gatunków, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureSpeciesHandler()
		{
			// nowe wystąpienie obiektu.
			if (speciesHandler == null)
			{
				speciesHandler = new SpeciesLists.SpeciesFileHandler
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę śladowalności, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureTraceabilityDriver()
		{
			// nowe wystąpienie obiektu.
			if (traceabilityDriver == null)
			{
				traceabilityDriver = new CattleTraceability.TraceabilityFileDriver
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę listy haseł, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsurePasswordListWriter()
		{
			// nowe wystąpienie obiektu.
			if (passwordListWriter == null)
			{
				passwordListWriter = new PasswordLists.PasswordListWriter
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę PLU, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsurePluHandler()
		{
			// nowe wystąpienie obiektu.
			if (pluHandler == null)
			{
				// The PLU handler is typed as PluDriverBase, not as an interface. Its Write takes
				// a device and returns an int, unlike the other writers.
				pluHandler = new PluFileDriver.PluFileHandler
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy kontroler tekstów PLU, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsurePluTextsController()
		{
			// nowe wystąpienie obiektu.
			if (pluTextsController == null)
			{
				// Built once and shared by ReadPluTexts and WritePluTexts.
				pluTextsController = new PluTexts.PluTextsDriver
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę klawiszy szybkiego wyboru, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsurePresetKeyHandler()
		{
			// nowe wystąpienie obiektu.
			if (presetKeyHandler == null)
			{
				// Built once and shared by ReadPresetKeys and WritePresetKeys.
				presetKeyHandler = new PresetKeyListExport.PresetKeyListHandler
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę listy etykiet, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureLabelListHandler()
		{
			// nowe wystąpienie obiektu.
			if (labelListHandler == null)
			{
				// Built once and shared by ReadLabels and WriteLabels.
				labelListHandler = new LabelListIo.LabelListHandler
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Wczytywanie zdjęć.
		/// </summary>
		/// <param name="file">Pliki do odczytania</param>
		/// <param name="retvar">Zwracana zmienna</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadImages(Hashtable file, IYapDataObjectFile retvar)
		{
            // Local variables.
            Hashtable LocalFile = file;
            // The local copies only alias the parameters. The handler gets the same objects the
            // caller passed in.
            IYapDataObjectFile LocalRetVar = retvar;

            // Open reader.
            EnsureImageController();

            // Read files.
            imageController.Read(LocalFile, LocalRetVar);
        }

        /// <summary>
        /// Wczytywanie klawiszy szybkiego wyboru.
        /// </summary>
        /// <param name="file">Pliki do odczytania</param>
        /// <param name="retvar">Zwracana zmienna</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadPresetKeys(Hashtable file, IYapDataObjectFile retvar)
        {
            // Local variables.
            Hashtable LocalFile = file;
            IYapDataObjectFile LocalRetVar = retvar;

            // Open reader.
            EnsurePresetKeyHandler();

            // Read files.
            presetKeyHandler.Read(LocalFile, LocalRetVar);
        }

        /// <summary>
        /// Wczytywanie etykiet.
        /// </summary>
        /// <param name="file">Pliki do odczytania</param>
        /// <param name="retvar">Zwracana zmienna</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadLabels(Hashtable file, IYapDataObjectFile retvar)
        {
            // Local variables.
            Hashtable LocalFile = file;
            IYapDataObjectFile LocalRetVar = retvar;

            // Open reader.
            EnsureLabelListHandler();

            // Read files.
            labelListHandler.Read(LocalFile, LocalRetVar);
        }

        /// <summary>
        /// Wczytywanie raportu paragonów.
        /// </summary>
        /// <param name="file">Pliki do odczytania</param>
        /// <param name="retvar">Zwracana zmienna</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadReceiptReport(Hashtable file, IYapDataObjectFile retvar)
        {
            // Local variables.
            Hashtable LocalFile = file;
            IYapDataObjectFile LocalRetVar = retvar;

            // The reader is created lazily here in the same way; its Ensure method is in the Write
            // region.
            EnsureReceiptReportReader();

            // Read files.
            receiptReportReader.Read(LocalFile, LocalRetVar);
        }

        /// <summary>
        /// Wczytywanie raportu listy odtwarzania.
        /// </summary>
        /// <param name="file">Pliki do odczytania</param>
        /// <param name="retvar">Zwracana zmienna</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadPlayListReport(Hashtable file, IYapDataObjectFile retvar)
        {
            // Local variables.
            Hashtable LocalFile = file;
            IYapDataObjectFile LocalRetVar = retvar;

            // This is the play list report reader stored in rtPlayListController. It is separate
            // from playListController, which WritePlayList uses.
            EnsurePlayListReportReader();

            // Read files.
            rtPlayListController.Read(LocalFile, LocalRetVar);
        }

        /// <summary>
        /// Wczytywanie PLU.
        /// </summary>
        /// <param name="file">Pliki do odczytania</param>
        /// <param name="retvar">Zwracana zmienna</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadPlu(Hashtable file, IYapDataObjectFile retvar)
        {
            // Local variables.
            Hashtable LocalFile = file;
            IYapDataObjectFile LocalRetVar = retvar;

            // This is the same handler instance WritePlu uses.
            EnsurePluHandler();

            // Read files.
            pluHandler.Read(LocalFile, LocalRetVar);
        }

        /// <summary>
        /// Wczytywanie tekstów PLU.
        /// </summary>
        /// <param name="file">Pliki do odczytania</param>
        /// <param name="retvar">Zwracana zmienna</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadPluTexts(Hashtable file, IYapDataObjectFile retvar)
        {
            // Local variables.
            Hashtable LocalFile = file;
            IYapDataObjectFile LocalRetVar = retvar;

            // Open reader.
            EnsurePluTextsController();

            // Read files.
            pluTextsController.Read(LocalFile, LocalRetVar);
        }

		#endregion Read

		#region Write

		/// <summary>
		/// Tworzy czytnik raportu paragonów, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureReceiptReportReader()
		{
			// Not opened.
			if (receiptReportReader == null)
			{
				// The receipt report has a reader only. It has no write case in WriteByDataType.
				receiptReportReader = new ReceiptReports.ReceiptReportReader
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy czytnik raportu listy odtwarzania, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsurePlayListReportReader()
		{
			// Not opened.
			if (rtPlayListController == null)
			{
				// It is stored in rtPlayListController and is only read. Play list writes use a
				// different controller.
				rtPlayListController = new PlayListReports.PlayListReportReader
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę nazwy sklepu, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureShopNameHandler()
		{
			// nowe wystąpienie obiektu.
			if (shopNameHandler == null)
			{
				// Shop names have a write case only; ReadByDataType has no branch for them.
				shopNameHandler = new ShopNameExport.ShopNameFileHandler
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę listy rzeźni, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureSlaughterhouseListFile()
		{
			// nowe wystąpienie obiektu.
			if (slaughterhouseListFile == null)
			{
				slaughterhouseListFile = new TraceabilitySlaughterhouse.SlaughterhouseListFile
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę listy tekstów, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureTextListProcessor()
		{
			// nowe wystąpienie obiektu.
			if (textListProcessor == null)
			{
				// The text list field is typed as TextListAccessor, and this is the value assigned
				// to it.
				textListProcessor = new TextListExport.TextListProcessor
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Tworzy obsługę listy pochodzenia, jeśli jeszcze nie istnieje.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureOriginListFile()
		{
			// nowe wystąpienie obiektu.
			if (originListFile == null)
			{
				originListFile = new TraceabilityOrigin.OriginListFile
					(
					logController,
					fileName,
					fileType,
					deviceConfigs,
					yapArgs
					);
			}
		}

		/// <summary>
		/// Zapisuje listę ras do plików urządzenia.
		/// </summary>
		/// <param name="files">Pliki urządzenia</param>
		/// <param name="file">Dane do zapisania</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteBreeds(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
		{
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            // The write methods below all follow the same order: make sure the handler exists,
            // then write. Skipping the Ensure call would cause a NullReferenceException on the
            // first write for that type.
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureBreedController();

            // Write to device.
            breedController.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje kategorie pochodzenia do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteOriginCategories(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureOriginCategoryHandler();

            // Write to device.
            originCategoryHandler.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje listę krajów do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteCountries(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureCountryListHandler();

            // Write to device.
            countryListHandler.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje listę rozbiorni do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteCuttingHalls(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureCuttingHallHandler();

            // Write to device.
            cuttingHallHandler.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje datę i czas do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteDateTime(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            // The date and time writer was built without yapArgs. Only the file list and the data
            // reach it here.
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureDateTimeController();

            // Write to device.
            dateTimeController.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje zdjęcia do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteImages(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            // The same image controller also serves ReadImages, so a write after a read on this
            // processor reuses that instance.
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureImageController();

            // Write to device.
            imageController.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje listę gatunków do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteSpecies(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureSpeciesHandler();

            // Write to device.
            speciesHandler.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje dane śladowalności do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteTraceability(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            // Only TraceabilityCattle reaches this method. The plain Traceability type throws
            // before it gets here.
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureTraceabilityDriver();

            // Write to device.
            traceabilityDriver.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje listę haseł do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WritePasswords(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsurePasswordListWriter();

            // Write to device.
            passwordListWriter.Write(LocalFiles, LocalFile);
        }

		/// <summary>
		/// Zapisuje PLU do plików urządzenia.
		/// </summary>
		/// <param name="files">Pliki urządzenia</param>
		/// <param name="file">Dane do zapisania</param>
		/// <param name="lastDev">Urządzenie</param>
		/// <returns>Wynik zapisu</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int WritePlu(List<YapDigiAbstractFile> files, IYapDataObjectFile file, Synenia.Driver.YapDeviceDriver.IYapDeviceTmp lastDev)
		{
			// Local variables.
			List<YapDigiAbstractFile> LocalFiles = files;
			// The device is passed through unchanged to the PLU handler.
			IYapDataObjectFile LocalFile = file;
			// The handler's return value is returned as is and becomes the result of
			// WriteByDataType.
			Synenia.Driver.YapDeviceDriver.IYapDeviceTmp LocalIYapDeviceTmp = lastDev;

			// Open writer.
			EnsurePluHandler();

			// Write to device.
			return pluHandler.Write(LocalFiles, LocalFile, LocalIYapDeviceTmp);
		}

		/// <summary>
		/// Zapisuje teksty PLU do plików urządzenia.
		/// </summary>
		/// <param name="files">Pliki urządzenia</param>
		/// <param name="e">Dane do zapisania</param>
		/// <param name="o">Urządzenie</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WritePluTexts(List<YapDigiAbstractFile> files, IYapDataObjectFile e, Synenia.Driver.YapDeviceDriver.IYapDeviceTmp o)
		{
			// Local variables.
			List<YapDigiAbstractFile> LocalFiles = files;
			// The PLU texts controller's Write takes only the files and the data. The device
			// parameter of this method is not passed to it.
			IYapDataObjectFile LocalFile = e;

			// Open writer.
			EnsurePluTextsController();

			// Write to device.
			pluTextsController.Write(LocalFiles, LocalFile);
		}

		/// <summary>
		/// Zapisuje klawisze szybkiego wyboru do plików urządzenia.
		/// </summary>
		/// <param name="files">Pliki urządzenia</param>
		/// <param name="file">Dane do zapisania</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WritePresetKeys(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
		{
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            // Shares the handler with ReadPresetKeys.
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsurePresetKeyHandler();

            // Write to device.
            presetKeyHandler.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje etykiety do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteLabels(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            // Shares the handler with ReadLabels.
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureLabelListHandler();

            // Write to device.
            labelListHandler.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje nazwę sklepu do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteShopNames(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureShopNameHandler();

            // Write to device.
            shopNameHandler.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje listę rzeźni do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteSlaughterhouses(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureSlaughterhouseListFile();

            // Write to device.
            slaughterhouseListFile.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje teksty do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteTexts(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureTextListProcessor();

            // Write to device.
            textListProcessor.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje listę pochodzenia do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteOrigins(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureOriginListFile();

            // Write to device.
            originListFile.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje listę odtwarzania do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WritePlayList(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            // The play list controller's Write takes a third argument, and null is passed for it
            // here.
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsurePlayListController();

            // Write to device.
            playListController.Write(LocalFiles, LocalFile, null);
        }

        /// <summary>
        /// Zapisuje kody AI do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteAiCodes(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureAiCodeController();

            // Write to device.
            aiCodeController.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje kody kreskowe do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteBarcodes(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            // This method handles the IntelgentLabel_PLU data type.
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureBarcodeController();

            // Write to device.
            barcodeController.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje kody FlexiCode do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteFlexiBarcodes(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            // This method handles the IntelgentLabel_Flexi data type.
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureFlexiBarcodeController();

            // Write to device.
            flexiBarcodeController.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje reklamy do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteAdvertisements(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureAdvertisementController();

            // Write to device.
            advertisementController.Write(LocalFiles, LocalFile);
        }

        /// <summary>
        /// Zapisuje dodatkowe nazwy do plików urządzenia.
        /// </summary>
        /// <param name="files">Pliki urządzenia</param>
        /// <param name="file">Dane do zapisania</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteSecondNames(List<YapDigiAbstractFile> files, IYapDataObjectFile file)
        {
            // Local variables.
            List<YapDigiAbstractFile> LocalFiles = files;
            IYapDataObjectFile LocalFile = file;

            // Open writer.
            EnsureSecondNameController();

            // Write to device.
            secondNameController.Write(LocalFiles, LocalFile);
        }

		#endregion Write
	}
}
