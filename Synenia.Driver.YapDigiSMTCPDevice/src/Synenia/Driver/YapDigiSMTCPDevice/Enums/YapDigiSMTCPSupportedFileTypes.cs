namespace Synenia.Driver.YapDigiSMTCPDevice.Enums
{
	/// <summary>
	/// File types of the SM-TCP scale; the value is the file-type byte sent after the command byte. The codes are those of the SM5100 family (YapDigiSM51002SupportedFileTypes); SystemFile, DiagnosticFile, TotalReceiptBufferFile, FlexiBarcodeFile and TaxFile have no code in the sources and use free values.
	/// </summary>
	public enum YapDigiSMTCPSupportedFileTypes
	{
		Unknown = 0,
		DepartmentFile = 32,
		ProductionPlaceFile = 57,
		ShopNameFile = 61,
		ScrollingMessageFile = 63,
		TextFile = 56,
		PresetKeyFile = 65,
		PLUFile = 37,
		MainGroupFile = 35,
		IngredientFile = 58,
		SpecialMessageFile = 59,
		AdvertisementFile = 60,
		LogoFile = 54,
		ImageFile = 55,
		ScrollSequenceFile = 64,
		PrintFormatFile = 52,
		ScaleDataFile = 79,
		SpecificationFile = 45,
		PasswordFile = 77,
		AllergenFile = 178,
		ClerkFile = 68,
		SlaughterhouseFile = 84,
		CountryFile = 85,
		CuttingHallFile = 86,
		TraceabilityFile = 87,
		TraceabilityKindFile = 16,
		TraceabilityCategoryFile = 17,
		TraceabilityBreedFile = 18,
		TrayFile = 9,
		PLUTransactionFile = 46,
		PLUTotalFile = 38,
		ClerkTotalFile = 69,
		DepartmentTotalFile = 33,
		MainGroupTotalFile = 36,
		SystemFile = 10,
		DiagnosticFile = 11,
		TotalReceiptBufferFile = 12,
		FlexiBarcodeFile = 13,
		TaxFile = 14
	}
}
