namespace Synenia.Driver.YapDevice.Enums
{
	/// <summary>
	/// File kinds the scale can exchange. Members after Unknown take implicit values counting up
	/// from 1, so inserting or reordering a member renumbers every later one. Append new kinds at
	/// the end if values are stored or sent.
	/// </summary>
	public enum YapDeviceSupportedFileTypes
	{
		/// <summary>
		/// Zero is the default for an unset field, so an uninitialised value reads as Unknown.
		/// </summary>
		Unknown = 0,
		DepartmentFile, ProductionPlaceFile, ShopNameFile, ScrollingMessageFile, TextFile, PresetKeyFile,
		PLUFile, MainGroupFile, IngredientFile, SpecialMessageFile, AdvertisementFile, LogoFile,
		ImageFile, ScrollSequenceFile, PrintFormatFile, ScaleDataFile, PasswordFile, AllergenFile,
		ClerkFile, SlaughterhouseFile, CountryFile, CuttingHallFile, TraceabilityFile, TraceabilityKindFile, TraceabilityCategoryFile, 
		TraceabilityBreedFile, EECFile, AICodeFile, BarcodeFormatFile, SearchingWordFile, TraceabilityTypeFile, TrayFile, 
		StorageTemperatureFile, SpecificationFile, PrintFormatFieldFile, TaxFile, PLUTransactionFile, PLU2File, SystemFile, DiagnosticFile,
		PLUTotalFile, ClerkTotalFile, DepartmentTotalFile, MainGroupTotalFile, RTReceiptBufferFile, RTTotalReceiptBufferFile, CustomerFile,
		PrintFormatListFile, NutritionFile, FlexiNutritionPrintFormatFile, PlaylistLogFile, PlaylistFile, PlaylistHeaderFile, PLU3File, NutritionFieldFile,
		NutritionStructureFile, SecondTextFile, ThirdTextFile, TraceabilitySupplierFile, FishingAreaFile, ProductionMethodFile, FishingGearTypeFile,
		FishingSpeciesFile, BarcodeNonAIFormatFile, PrintFormat2File, FlexiBarcodeFile, PrintFormat3File, InfomatFile, SecondNameFile, ImageInfoFile,
		PresetGroupNameFile, ContainerTableFile
	}
}
