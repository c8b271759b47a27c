using System;

namespace Synenia.Driver.YapDigiDevice.Enums
{
	#region YAP 2 Byte 6th
	/// <summary>
	/// Each flag is one bit of a single status byte, so values stay within 0x01..0x80 and combine
	/// with bitwise OR; a value above 0xFF would not fit the byte it maps to.
	/// </summary>
	[Flags]
	public enum YapPLUStatus2B_6thByte:int
	{
		/// <summary>
		/// AI (02) Packaging Indicator Allow
		/// </summary>
		AI02PackagingIndicatorAllow = 0x01,

		/// <summary>
		/// AI (02) Serial Number Allow
		/// </summary>
		AI02SerialNumberAllow = 0x02,

		/// <summary>
		/// Trace Allow
		/// </summary>
		TraceAllow = 0x04,

		/// <summary>
		/// Ext. Text Allow
		/// </summary>
		ExtTextAllow = 0x08,

		/// <summary>
		/// Batch Date & Warning Period Allow
		///
		/// </summary>
		BatchDateAndWarningPeriodAllow = 0x10,

		/// <summary>
		/// Spare Food Component Allow
		/// </summary>
		SpareFoodComponentAllow = 0x20,

		/// <summary>
		///  Ext. (Ingredient link to 99999999) Allow
		///  </summary>
		ExtendIngrLinkTo99999999Allow = 0x40,

		/// <summary>
		/// Batch Number Allow
		/// </summary>
		BatchNumberAllow = 0x80,

		/// <summary>
		/// Linked texts, long block (sixteen 4-byte numbers)
		/// </summary>
		SetLinkedTexts = ExtTextAllow,

		/// <summary>
		/// Nutrition fields 36 to 54
		/// </summary>
		NutritionFields = SpareFoodComponentAllow
	}


	#endregion


	#region YAP 2 Byte 7th
	/// <summary>
	/// Only bit 0x01 is defined for this byte; other bits have no named meaning here, so ToString
	/// on a value holding them prints the raw number.
	/// </summary>
	[Flags]
	public enum YapPLUStatus2B_7thByte:int
	{
		/// <summary>
		/// AI (91) Reference Number Allow
		/// </summary>
		AI91ReferenceNumberAllow = 0x01,

		/// <summary>
		/// Linked container table
		/// </summary>
		LinkedContainerTable = 0x20
	}
	#endregion


	#region YAP 2 Byte 8th
	/// <summary>
	/// Only bit 0x08 is defined here, so a byte of 0x08 reads as FlexiNutritionAllow while 0x09
	/// prints as the number 9.
	/// </summary>
	[Flags]
	public enum YapPLUStatus2B_8thByte:int
	{
		/// <summary>
		/// Flexi Nutrition Allow
		/// </summary>
		FlexiNutritionAllow = 0x08,

		/// <summary>
		/// Specific (linked) nutrition number
		/// </summary>
		SpecificNutritionNumber = FlexiNutritionAllow
	}
	#endregion


	#region YAP 2 1st Byte
	/// <summary>
	/// YAP 2 1st Byte
	///
	///
	/// </summary>
	[Flags]
	public enum YapPLUStatus2_1stByte:int
	{
		/// <summary>
		/// Label-1 Format Individual
		/// </summary>
		Label1FormatIndividual = 0x01,

		/// <summary>
		/// Label-2 Format (Allow)
		/// </summary>
		Label2FormatAllow = 0x02,

		/// <summary>
		/// Barcode Format Individual
		/// </summary>
		BarcodeFormatIndividual = 0x04,

		/// <summary>
		/// Item Code Allow
		/// </summary>
		ItemCodeAllow = 0x08,

		/// <summary>
		/// Main Group Code (Non 997)
		/// </summary>
		MainGroupCodeNon997 = 0x10,

		/// <summary>
		///  Cost Allow
		///  </summary>
		CostAllow = 0x20,

		/// <summary>
		/// PLU Tare Allow
		/// </summary>
		PLUTareAllow = 0x40,

		/// <summary>
		/// Quantity Allow
		/// </summary>
		QuantityAllow = 0x80,

		/// <summary>
		/// Label-1 format (written with the unit price)
		/// </summary>
		SetPLUUnitPriceInLabel = Label1FormatIndividual,

		/// <summary>
		/// Label-2 format number
		/// </summary>
		SecondLabelNbr = Label2FormatAllow,

		/// <summary>
		/// Barcode format number
		/// </summary>
		BarcodeFormatNbr = BarcodeFormatIndividual,

		/// <summary>
		/// Barcode (item code) data
		/// </summary>
		BarcodeData = ItemCodeAllow,

		/// <summary>
		/// Main group code
		/// </summary>
		MainGroupCode = MainGroupCodeNon997,

		/// <summary>
		/// Cost price
		/// </summary>
		SetPLUCostPriceInLabel = CostAllow,

		/// <summary>
		/// PLU tare
		/// </summary>
		PLUTareInUnits = PLUTareAllow,

		/// <summary>
		/// Quantity
		/// </summary>
		SetQuantityInLabel = QuantityAllow
	}
	#endregion


	#region YAP 2 2nd Byte
	/// <summary>
	/// YAP 2 2nd Byte
	///
	/// </summary>
	[Flags]
	public enum YapPLUStatus2_2ndByte:int
	{
		/// <summary>
		/// Quantity Symbol Allow
		/// </summary>
		QuantitySymbolAllow = 0x01,

		/// <summary>
		/// Special Message # (Hash) Allow
		/// </summary>
		SpecialMessageHashAllow = 0x02,

		/// <summary>
		/// Ingredient # (Hash) Allow
		/// </summary>
		IngredientHashAllow = 0x04,

		/// <summary>
		/// Discount Allow
		/// </summary>
		DiscountAllow = 0x08,

		/// <summary>
		/// Nutrition (with Nutri data)
		/// </summary>
		NutritionWithNutriData = 0x10,

		/// <summary>
		/// Commodity Allow
		/// </summary>
		CommodityAllow = 0x20,

		/// <summary>
		/// Special Message Allow
		/// </summary>
		SpecialMessageAllow = 0x40,

		/// <summary>
		///  Ingredient Allow
		///  </summary>
		IngredientAllow = 0x80,

		/// <summary>
		/// Quantity symbol
		/// </summary>
		QuantitySymbolType = QuantitySymbolAllow,

		/// <summary>
		/// Linked special message number
		/// </summary>
		LinkedSpecialMessage = SpecialMessageHashAllow,

		/// <summary>
		/// Linked ingredient number
		/// </summary>
		LinkedIngredient = IngredientHashAllow,

		/// <summary>
		/// Discount block
		/// </summary>
		UsingDiscountSystem = DiscountAllow,

		/// <summary>
		/// Nutrition data
		/// </summary>
		SpecificNutritionNumber = NutritionWithNutriData,

		/// <summary>
		/// Commodity (article name) texts
		/// </summary>
		ArticleNameInCommunication = CommodityAllow,

		/// <summary>
		/// Special message texts
		/// </summary>
		SpecialMessagesInCommunication = SpecialMessageAllow,

		/// <summary>
		/// Ingredient texts
		/// </summary>
		IngredientsInCommunication = IngredientAllow
	}
	#endregion


	#region YAP 2 3rd Byte
	/// <summary>
	/// YAP 2 3rd Byte
	///
	///
	/// </summary>
	[Flags]
	public enum YapPLUStatus2_3rdByte:int
	{
		/// <summary>
		/// Sell By Date Allow
		/// </summary>
		SellByDateAllow = 0x01,

		/// <summary>
		/// Sell By Time Allow
		/// </summary>
		SellByTimeAllow = 0x02,

		/// <summary>
		/// Used By Date Allow
		/// </summary>
		UsedByDateAllow = 0x04,

		/// <summary>
		/// Packed Date Allow
		/// </summary>
		PackedDateAllow = 0x08,

		/// <summary>
		/// Packed Time Allow
		/// </summary>
		PackedTimeAllow = 0x10,

		/// <summary>
		/// Place Number Allow
		/// </summary>
		PlaceNumberAllow = 0x20,

		/// <summary>
		/// Image Number Allow
		/// </summary>
		ImageNumberAllow = 0x40,

		/// <summary>
		///  YAP 1.PLU Status B field and YAP 2.PLU Status 2B field Allow
		///  </summary>
		PLUStatusbAndPLUStatus2BAllow = 0x80,

		/// <summary>
		/// Sell by date
		/// </summary>
		SetSellByDateInLabel = SellByDateAllow,

		/// <summary>
		/// Sell by time
		/// </summary>
		SetSellByTimeInLabel = SellByTimeAllow,

		/// <summary>
		/// Used by date
		/// </summary>
		SetUsedByDateInLabel = UsedByDateAllow,

		/// <summary>
		/// Packed date
		/// </summary>
		SetPackedDateInLabel = PackedDateAllow,

		/// <summary>
		/// Packed time
		/// </summary>
		SetPackedTimeInLabel = PackedTimeAllow,

		/// <summary>
		/// Production place number
		/// </summary>
		SetProductionPlaceNumberInLabel = PlaceNumberAllow,

		/// <summary>
		/// Image numbers
		/// </summary>
		SetImageNumbersInLabel = ImageNumberAllow,

		/// <summary>
		/// Status B and status 2B block
		/// </summary>
		SetPrintDateInLabel = PLUStatusbAndPLUStatus2BAllow
	}
	#endregion


	#region YAP 1 B 1st Byte
	/// <summary>
	/// YAP 1 B 1st Byte
	///
	///
	/// </summary>
	[Flags]
	public enum YapPLUStatusB_1stByte:int
	{
		/// <summary>
		/// Coupled/PLU Quantity Copy Allow
		/// </summary>
		CoupledPLUQuantityCopyAllow = 0x01,

		/// <summary>
		/// Negative PLU Allow
		/// </summary>
		NegativePLUAllow = 0x02,

		/// <summary>
		/// PLU Price Change Inhibit
		/// </summary>
		PLUPriceChangeInhibit = 0x04,

		/// <summary>
		/// Print Weight Inhibit
		/// </summary>
		PrintWeightInhibit = 0x08,

		/// <summary>
		/// Print Unit Price Inhibit
		/// </summary>
		PrintUnitPriceInhibit = 0x10,

		/// <summary>
		///  Print Total Price Inhibit
		///  </summary>
		PrintTotalPriceInhibit = 0x20,

		/// <summary>
		/// Print Gross WT Prpotional Tare Allow
		/// </summary>
		PrintGrossWTPropotionalTareAllow = 0x40,

		/// <summary>
		/// Update Flag Updated
		/// </summary>
		UpdateFlagUpdated = 0x80
	}
	#endregion


	#region YAP 1 B 2nd Byte
	/// <summary>
	/// YAP 1 B 2nd Byte
	///
	///
	/// </summary>
	[Flags]
	public enum YapPLUStatusB_2ndByte:int
	{
		/// <summary>
		/// Special Sale Not Allowed
		/// </summary>
		SpecialSaleNotAllowed = 0x01,

		/// <summary>
		/// Price Change Not Alled
		/// </summary>
		PriceChangeNotAlled = 0x02,

		/// <summary>
		/// Customer Discount Allowed
		/// </summary>
		CustomerDiscountAllowed = 0x04,

		/// <summary>
		/// Exempted from Points
		/// </summary>
		ExemptedFromPoints = 0x08,

		/// <summary>
		/// Not Sellable
		/// </summary>
		NotSellable = 0x10,

		/// <summary>
		/// Not Discount-able
		/// </summary>
		NotDiscountable = 0x20,

		/// <summary>
		/// Auto Reg of Coupled PLU
		/// </summary>
		AutoRegOfCouplePLU = 0x40,

		/// <summary>
		/// Free Item
		/// </summary>
		FreeItem = 0x80
	}
	#endregion


	#region YAP 1 1st Byte
	/// <summary>
	/// YAP 1 1st Byte
	///
	/// </summary>
	[Flags]
	public enum YapPLUStatus_1stByte:int
	{
		/// <summary>
		/// Unit Non Weighing
		/// </summary>
		UnitNonWeighing = 0x01,

		/// <summary>
		/// Unit Price 2nd
		/// </summary>
		UnitPrice2nd = 0x02,

		/// <summary>
		/// Sell-By Date Allow
		/// </summary>
		SellByDateAllow = 0x04,

		/// <summary>
		/// Used-By Date Allow
		/// </summary>
		UsedByDateAllow = 0x08,

		/// <summary>
		/// Packed Date Allow
		/// </summary>
		PackedDateAllow = 0x10,

		/// <summary>
		/// Sell-By Time Allow
		/// </summary>
		SellByTimeAllow = 0x20,

		/// <summary>
		/// Packed Time Allow
		/// </summary>
		PackedTimeAllow = 0x40,

		/// <summary>
		/// RTC Packed Time Key-entry
		/// </summary>
		RTCPackedTimeKeyEntry = 0x80,

		/// <summary>
		/// Not weighed (unit item)
		/// </summary>
		PLUNotWeightManaged = UnitNonWeighing,

		/// <summary>
		/// Sell-by date
		/// </summary>
		SellByDate = SellByDateAllow,

		/// <summary>
		/// Used-by date
		/// </summary>
		SetUsedByDateInLabel = UsedByDateAllow,

		/// <summary>
		/// Packed date
		/// </summary>
		SetPackedDateInLabel = PackedDateAllow,

		/// <summary>
		/// Sell-by time
		/// </summary>
		SellByTime = SellByTimeAllow,

		/// <summary>
		/// Packed time
		/// </summary>
		PackedTime = PackedTimeAllow,

		/// <summary>
		/// Packed time given
		/// </summary>
		SetPackedTimeInLabel = RTCPackedTimeKeyEntry
	}
	#endregion


	#region YAP 1 2nd Byte
	/// <summary>
	/// YAP 1 2nd Byte
	///
	/// </summary>
	[Flags]
	public enum YapPLUStatus_2ndByte:int
	{
		/// <summary>
		/// RTC Sell-By Time Key-entry
		/// </summary>
		RTCSellByTimeKeyEntry = 0x01,

		/// <summary>
		/// Price Based Per Unit 100G(100mL)
		/// </summary>
		PriceBasedPerUnit100G = 0x02,

		/// <summary>
		/// Unit Price Based       (For non-weighing by-count item)
		/// </summary>
		UnitPriceBasedForNonWeighByCountItem = 0x02,

		/// <summary>
		/// Force Shelf-Life Allow
		/// </summary>
		ForceShelfLifeAllow = 0x04,

		/// <summary>
		/// Nutrition Print Allow
		/// </summary>
		NutritionPrintAllow = 0x08,

		/// <summary>
		/// Unit Price Override Allow
		/// </summary>
		UnitPriceOverrideAllow = 0x10,

		/// <summary>
		/// Sell-By Date Source Pakced Date
		/// </summary>
		SellByDateSourcePakcedDate = 0x20,

		/// <summary>
		/// Security Tag Issue Condition This PLU
		/// </summary>
		SecurityTagIssueConditionThisPLU = 0x40,

		/// <summary>
		/// Append PLU Data Allow
		/// </summary>
		AppendPLUDataAllow = 0x80,

		/// <summary>
		/// Sell-by time given
		/// </summary>
		SellByTimeSet = RTCSellByTimeKeyEntry,

		/// <summary>
		/// Nutrition information
		/// </summary>
		NutrionInformation = NutritionPrintAllow,

		/// <summary>
		/// Sell-by date given
		/// </summary>
		SellByDateSet = SellByDateSourcePakcedDate
	}
	#endregion


	#region YAP 1 Print Format Byte
	/// <summary>
	/// YAP 1 Print Format Byte
	///
	///
	/// </summary>
	[Flags]
	public enum YapPrintFormatStatus_2ndByte:int
	{
		/// <summary>
		/// Invert Printing Yes
		/// </summary>
		InvertPrintingYes = 0x01,

		/// <summary>
		/// Average Size
		/// </summary>
		AverageSize = 0x02,

		/// <summary>
		/// Maximum Size
		/// </summary>
		MaximumSize = 0x04,

		/// <summary>
		/// Fields Allocation All Fields
		/// </summary>
		FieldsAllocationAllFields = 0x08,

		/// <summary>
		/// Label text print
		/// </summary>
		LabelTextPrint = 0x10,

		/// <summary>
		/// Barcode print (field slots up to 135)
		/// </summary>
		BarCodePrint = AverageSize,

		/// <summary>
		/// Graphic print (field slots up to 154)
		/// </summary>
		GraphicPrint = MaximumSize,

		/// <summary>
		/// File K label details present (field slots up to 135)
		/// </summary>
		FileKLabelDetailsNotNull = BarCodePrint,

		/// <summary>
		/// File L label details present (field slots up to 154)
		/// </summary>
		FileLLabelDetailsNotNull = GraphicPrint
	}
	#endregion


	#region YapTcpCommandTypes
	/// <summary>
	/// Command codes are whole byte values, not flags, so they are compared for equality and never
	/// combined; they all lie in 0xF0..0xF7.
	/// </summary>
	public enum YapTcpCommandTypes:int
	{
		/// <summary>
		/// Reads one record, as opposed to ReadAllRecords (0xF7), which is not the next value after
		/// DeleteRecord.
		/// </summary>
		ReadRecord = 0xF0,

		WriteRecord = 0xF1,

		/// <summary>
		/// Unlike DeleteRecord (0xF3), this removes every record, so sending 0xF2 where 0xF3 was
		/// meant clears the whole table.
		/// </summary>
		DeleteAllRecords = 0xF2,

		DeleteRecord = 0xF3,

		/// <summary>
		/// The gap after 0xF3 means a code of 0xF4..0xF6 maps to no member and Enum.IsDefined
		/// returns false for it.
		/// </summary>
		ReadAllRecords = 0xF7
	}

	/// <summary>
	/// Reply codes are single byte values checked for equality; 0x06 stands alone while every error
	/// lies in 0xE0..0xE3, so a range test on 0xE0..0xE3 picks out the errors.
	/// </summary>
	public enum YapTcpResponseTypes:int
	{
		/// <summary>
		/// The only success reply; any other byte, including one not listed here, is not a success.
		/// </summary>
		NoError = 0x06,

		/// <summary>
		/// Sent back for a failed read, while writes and deletes share one code (0xE1), so a caller
		/// must know which command it sent to tell them apart.
		/// </summary>
		ReadError = 0xE0,

		WriteOrDeleteError = 0xE1,

		/// <summary>
		/// A separate code from ReadError, so an absent record can be handled apart from a failed
		/// read.
		/// </summary>
		NoDataError = 0xE2,

		OutOfMemoryError = 0xE3
	}
	#endregion


	#region YAP 2 B 1st to 5th Byte
	/// <summary>
	/// YAP 2 B 1st Byte
	/// </summary>
	[Flags]
	public enum YapPLUStatus2B_1stByte:int
	{
		/// <summary>
		/// PLU discount days
		/// </summary>
		SetPLUDiscountDays = 0x20
	}

	/// <summary>
	/// YAP 2 B 2nd Byte
	/// </summary>
	[Flags]
	public enum YapPLUStatus2B_2ndByte:int
	{
		/// <summary>
		/// Linked customer message (beef labelling)
		/// </summary>
		SetLinkedCustomerMessage = 0x02,

		/// <summary>
		/// Linked text customer message (traceability number)
		/// </summary>
		SetLinkedTextCustomerMessage = 0x04,

		/// <summary>
		/// Linked percentage tare
		/// </summary>
		LinkedPercentageTare = 0x10
	}

	/// <summary>
	/// YAP 2 B 3rd Byte
	/// </summary>
	[Flags]
	public enum YapPLUStatus2B_3rdByte:int
	{
		/// <summary>
		/// Multi barcode 1
		/// </summary>
		SetMultiBarcode1 = 0x02,

		/// <summary>
		/// Multi barcode 2
		/// </summary>
		SetMultiBarcode2 = 0x04,

		/// <summary>
		/// Storage temperature first limit
		/// </summary>
		StorageTemperatureFirstLimit = 0x20,

		/// <summary>
		/// Storage temperature second limit
		/// </summary>
		StorageTemperatureSecondLimit = 0x40
	}

	/// <summary>
	/// YAP 2 B 4th Byte
	/// </summary>
	[Flags]
	public enum YapPLUStatus2B_4thByte:int
	{
		/// <summary>
		/// Linked texts, short block (five 1-byte numbers)
		/// </summary>
		SetLinkedTexts = 0x01
	}

	/// <summary>
	/// YAP 2 B 5th Byte
	/// </summary>
	[Flags]
	public enum YapPLUStatus2B_5thByte:int
	{
	}
	#endregion


	#region YAP 1 Print Format 1st Byte
	/// <summary>
	/// YAP 1 Print Format 1st Byte
	/// </summary>
	[Flags]
	public enum YapPrintFormatStatus_1stByte:int
	{
		/// <summary>
		/// Operation settings 2-2
		/// </summary>
		OperationSettings_2_2 = 0x01
	}
	#endregion

}
