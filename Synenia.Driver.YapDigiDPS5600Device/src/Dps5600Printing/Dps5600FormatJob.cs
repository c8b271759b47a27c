/*
 * Turns raw DPS5600 print-format data into the shared YapDigi file model. It decodes the input
 * bytes to text and translates DPS5600-specific enum values into their common YapDigi
 * counterparts. Byte-array and stream input are both decoded with the code page taken from the
 * device's EncodingCharacters setting, then handed to the string overload of ProcessJob, so every
 * input route ends at that one string entry point. The protected To... helpers are stateless
 * lookups: each maps one DPS5600 enum to the YapDigi enum used by the file model and returns a
 * fixed fallback when a value has no case. The class is abstract, so a subclass supplies the rest
 * of the job and can call these helpers while it builds the result.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Dps5600Printing
{
    /// <summary>
    /// Abstract base for DPS5600 format decoding jobs. It cannot be created directly and declares
    /// no fields of its own, so an instance's behaviour depends only on what the base class holds
    /// and on the subclass's overrides. The Device member read by both decoding overloads is
    /// inherited, not declared here.
    /// </summary>
    abstract class Dps5600FormatJob : YapDigiDPSAbstractDecodeJob
    {
        #region Constructors

		/// <summary>
		/// NoInlining on this and every other member stops the JIT from inlining the method, so
		/// each call keeps its own stack frame. The constructor does no setup of its own beyond
		/// passing the device to the base constructor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dps5600FormatJob(YapDigiAbstractDevice device) : base(device)
		{
        }

        #endregion

        #region Methods

		/// <summary>
		/// Decodes the whole byte array in one call and passes the text to the string overload, so
		/// the array must hold the complete job; a partial array yields partial text. GetString
		/// does not look for a byte order mark, so any BOM bytes at the front are decoded as
		/// ordinary characters at the start of the text, unlike the stream overload below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            // EncodingCharacters is cast to Int32 and used as a code page number; for example a
            // value of 65001 decodes the bytes as UTF-8. Encoding.GetEncoding throws if the number
            // names no encoding available on the running platform, and that exception is not
            // caught here.
            return ProcessJob(Encoding.GetEncoding((Int32)Device.EncodingCharacters).GetString(data));
        }

		/// <summary>
		/// Reads the stream from its current position to the end before anything is parsed, so the
		/// whole job is held in memory as one string and the stream is left positioned at its end.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(Stream stream)
        {
            // A StreamReader built with only a stream and an encoding also checks for a byte order
            // mark, and a mark it finds overrides the configured code page. So a UTF-8 BOM wins
            // over a device set to a single-byte code page. The reader is not disposed in this
            // method, so the underlying stream is not closed here.
            StreamReader streamReader = new StreamReader(stream,Encoding.GetEncoding((Int32)Device.EncodingCharacters));
            // The decoded text goes to the same string overload as the byte-array path, so both
            // inputs are handled identically apart from BOM detection.
            return (ProcessJob(streamReader.ReadToEnd()));
        }

		/// <summary>
		/// Translates a DPS5600 field identifier into the field name the YapDigi file model uses.
		/// Many cases pair matching names, but several rename the field, for example Price becomes
		/// Money and LotNumber becomes IdCode. Nothing derives this mapping from names or numeric
		/// values, so each new DPS5600 field needs its own case here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected YapFieldNames ToFieldName(YapDigiDPS5600FieldNames fieldName)
        {
            // Every case returns directly, so there is no fall-through between cases. A value with
            // no case leaves the switch and reaches the fallback at the end, including a number
            // cast to the enum that names no member.
            switch (fieldName)
            {
                #region Commodity information
                // Commodity text fields map one to one by name, except PlaceOfOrigin, which
                // becomes OriginPlace.
                case YapDigiDPS5600FieldNames.CommodityName: return YapFieldNames.CommodityName;
                case YapDigiDPS5600FieldNames.Ingredient: return YapFieldNames.Ingredient;
                case YapDigiDPS5600FieldNames.SpecialMessage: return YapFieldNames.SpecialMessage;
                case YapDigiDPS5600FieldNames.PlaceOfOrigin: return YapFieldNames.OriginPlace;
                case YapDigiDPS5600FieldNames.ShopName: return YapFieldNames.ShopName;
                #endregion
                #region Declerative information
                // Monetary fields use the Money wording on the target side: Price gives Money,
                // UnitPrice gives PricePerUnitQuantity, and the discount and average variants
                // below follow the same pattern.
                case YapDigiDPS5600FieldNames.Price: return YapFieldNames.Money;
                case YapDigiDPS5600FieldNames.Tare: return YapFieldNames.SelectedDescriptionIdCodeAfterWeighing;
                case YapDigiDPS5600FieldNames.Weight: return YapFieldNames.Weight;
                case YapDigiDPS5600FieldNames.Quantity: return YapFieldNames.Quantity;
                case YapDigiDPS5600FieldNames.UnitPrice: return YapFieldNames.PricePerUnitQuantity;
                case YapDigiDPS5600FieldNames.QuantityUnit: return YapFieldNames.QuantityUnit;
                // Dates and times are separate fields on both sides. PackedDate/PackedTime and
                // SellByDate/SellByTime each map to a pair of target fields, while TasteByDate has
                // only a date case here.
                case YapDigiDPS5600FieldNames.PackedDate: return YapFieldNames.PackingDate;
                case YapDigiDPS5600FieldNames.PackedTime: return YapFieldNames.PackingTime;
                case YapDigiDPS5600FieldNames.SellByDate: return YapFieldNames.SellByTimeDate;
                case YapDigiDPS5600FieldNames.SellByTime: return YapFieldNames.SellByTimeTime;
                case YapDigiDPS5600FieldNames.TasteByDate: return YapFieldNames.TasteByTimeDate;
                case YapDigiDPS5600FieldNames.PriceBeforeDiscount: return YapFieldNames.MoneyBeforeDiscount;
                case YapDigiDPS5600FieldNames.UnitPriceBeforeDiscount: return YapFieldNames.PricePerUnitQuantityBeforeDiscount;
                case YapDigiDPS5600FieldNames.AveragePrice: return YapFieldNames.AverageMoney;
                case YapDigiDPS5600FieldNames.DiscountAmount: return YapFieldNames.DiscountMoney;
                case YapDigiDPS5600FieldNames.AverageWeight: return YapFieldNames.AverageWeight;
                // The Secondary fields map to the targets ending in 2, for example SecondaryPrice
                // gives Money2 and not Money.
                case YapDigiDPS5600FieldNames.SecondaryUnitPrice: return YapFieldNames.PricePerUnitQuantity2;
                case YapDigiDPS5600FieldNames.SecondaryPrice:return YapFieldNames.Money2;
                #endregion
                #region Plain text information
                // FixedTextN maps to PrintDataN with the same number for N from 1 to 20, for
                // example FixedText7 gives PrintData7. The twenty PLUText cases that follow keep
                // both name and number.
                case YapDigiDPS5600FieldNames.FixedText1: return YapFieldNames.PrintData1;
                case YapDigiDPS5600FieldNames.FixedText2: return YapFieldNames.PrintData2;
                case YapDigiDPS5600FieldNames.FixedText3: return YapFieldNames.PrintData3;
                case YapDigiDPS5600FieldNames.FixedText4: return YapFieldNames.PrintData4;
                case YapDigiDPS5600FieldNames.FixedText5: return YapFieldNames.PrintData5;
                case YapDigiDPS5600FieldNames.FixedText6: return YapFieldNames.PrintData6;
                case YapDigiDPS5600FieldNames.FixedText7: return YapFieldNames.PrintData7;
                case YapDigiDPS5600FieldNames.FixedText8: return YapFieldNames.PrintData8;
                case YapDigiDPS5600FieldNames.FixedText9: return YapFieldNames.PrintData9;
                case YapDigiDPS5600FieldNames.FixedText10: return YapFieldNames.PrintData10;
                case YapDigiDPS5600FieldNames.FixedText11: return YapFieldNames.PrintData11;
                case YapDigiDPS5600FieldNames.FixedText12: return YapFieldNames.PrintData12;
                case YapDigiDPS5600FieldNames.FixedText13: return YapFieldNames.PrintData13;
                case YapDigiDPS5600FieldNames.FixedText14: return YapFieldNames.PrintData14;
                case YapDigiDPS5600FieldNames.FixedText15: return YapFieldNames.PrintData15;
                case YapDigiDPS5600FieldNames.FixedText16: return YapFieldNames.PrintData16;
                case YapDigiDPS5600FieldNames.FixedText17: return YapFieldNames.PrintData17;
                case YapDigiDPS5600FieldNames.FixedText18: return YapFieldNames.PrintData18;
                case YapDigiDPS5600FieldNames.FixedText19: return YapFieldNames.PrintData19;
                case YapDigiDPS5600FieldNames.FixedText20: return YapFieldNames.PrintData20;
                case YapDigiDPS5600FieldNames.PLUText1: return YapFieldNames.PLUText1;
                case YapDigiDPS5600FieldNames.PLUText2: return YapFieldNames.PLUText2;
                case YapDigiDPS5600FieldNames.PLUText3: return YapFieldNames.PLUText3;
                case YapDigiDPS5600FieldNames.PLUText4: return YapFieldNames.PLUText4;
                case YapDigiDPS5600FieldNames.PLUText5: return YapFieldNames.PLUText5;
                case YapDigiDPS5600FieldNames.PLUText6: return YapFieldNames.PLUText6;
                case YapDigiDPS5600FieldNames.PLUText7: return YapFieldNames.PLUText7;
                case YapDigiDPS5600FieldNames.PLUText8: return YapFieldNames.PLUText8;
                case YapDigiDPS5600FieldNames.PLUText9: return YapFieldNames.PLUText9;
                case YapDigiDPS5600FieldNames.PLUText10: return YapFieldNames.PLUText10;
                case YapDigiDPS5600FieldNames.PLUText11: return YapFieldNames.PLUText11;
                case YapDigiDPS5600FieldNames.PLUText12: return YapFieldNames.PLUText12;
                case YapDigiDPS5600FieldNames.PLUText13: return YapFieldNames.PLUText13;
                case YapDigiDPS5600FieldNames.PLUText14: return YapFieldNames.PLUText14;
                case YapDigiDPS5600FieldNames.PLUText15: return YapFieldNames.PLUText15;
                case YapDigiDPS5600FieldNames.PLUText16: return YapFieldNames.PLUText16;
                case YapDigiDPS5600FieldNames.PLUText17: return YapFieldNames.PLUText17;
                case YapDigiDPS5600FieldNames.PLUText18: return YapFieldNames.PLUText18;
                case YapDigiDPS5600FieldNames.PLUText19: return YapFieldNames.PLUText19;
                case YapDigiDPS5600FieldNames.PLUText20: return YapFieldNames.PLUText20;
                #endregion
                #region Barcode information
                // GTIN keeps its name, but the barcode numbering is shifted by one. Barcode1 maps
                // to BarcodePrintData with no number, and BarcodeN for N from 2 to 5 maps to
                // BarcodePrintData(N-1); for example Barcode4 gives BarcodePrintData3.
                case YapDigiDPS5600FieldNames.GTIN: return YapFieldNames.GTIN;
                case YapDigiDPS5600FieldNames.Barcode1: return YapFieldNames.BarcodePrintData;
                case YapDigiDPS5600FieldNames.Barcode2: return YapFieldNames.BarcodePrintData1;
                case YapDigiDPS5600FieldNames.Barcode3: return YapFieldNames.BarcodePrintData2;
                case YapDigiDPS5600FieldNames.Barcode4: return YapFieldNames.BarcodePrintData3;
                case YapDigiDPS5600FieldNames.Barcode5: return YapFieldNames.BarcodePrintData4;
                #endregion
                #region Box information
                // Box1 to Box10 map to BoxData1 to BoxData10 with the same number. FixedImage1 to
                // FixedImage10 below map in the same way to FixedImagePrintData1 to
                // FixedImagePrintData10.
                case YapDigiDPS5600FieldNames.Box1: return YapFieldNames.BoxData1;
                case YapDigiDPS5600FieldNames.Box2: return YapFieldNames.BoxData2;
                case YapDigiDPS5600FieldNames.Box3: return YapFieldNames.BoxData3;
                case YapDigiDPS5600FieldNames.Box4: return YapFieldNames.BoxData4;
                case YapDigiDPS5600FieldNames.Box5: return YapFieldNames.BoxData5;
                case YapDigiDPS5600FieldNames.Box6: return YapFieldNames.BoxData6;
                case YapDigiDPS5600FieldNames.Box7: return YapFieldNames.BoxData7;
                case YapDigiDPS5600FieldNames.Box8: return YapFieldNames.BoxData8;
                case YapDigiDPS5600FieldNames.Box9: return YapFieldNames.BoxData9;
                case YapDigiDPS5600FieldNames.Box10: return YapFieldNames.BoxData10;
                #endregion
                #region Fixed image information
                case YapDigiDPS5600FieldNames.FixedImage1: return YapFieldNames.FixedImagePrintData1;
                case YapDigiDPS5600FieldNames.FixedImage2: return YapFieldNames.FixedImagePrintData2;
                case YapDigiDPS5600FieldNames.FixedImage3: return YapFieldNames.FixedImagePrintData3;
                case YapDigiDPS5600FieldNames.FixedImage4: return YapFieldNames.FixedImagePrintData4;
                case YapDigiDPS5600FieldNames.FixedImage5: return YapFieldNames.FixedImagePrintData5;
                case YapDigiDPS5600FieldNames.FixedImage6: return YapFieldNames.FixedImagePrintData6;
                case YapDigiDPS5600FieldNames.FixedImage7: return YapFieldNames.FixedImagePrintData7;
                case YapDigiDPS5600FieldNames.FixedImage8: return YapFieldNames.FixedImagePrintData8;
                case YapDigiDPS5600FieldNames.FixedImage9: return YapFieldNames.FixedImagePrintData9;
                case YapDigiDPS5600FieldNames.FixedImage10: return YapFieldNames.FixedImagePrintData10;
                #endregion
                #region Nutrition information
                // Nutrition fields come in two sets of 49 items, Data1 then Data2, for 98 cases in
                // all. Each keeps its item number and set on the target side, for example
                // NutritionItem12Data2 gives NutritionItem12Data2.
                case YapDigiDPS5600FieldNames.NutritionItem1Data1: return YapFieldNames.NutritionItem1Data1;
                case YapDigiDPS5600FieldNames.NutritionItem2Data1: return YapFieldNames.NutritionItem2Data1;
                case YapDigiDPS5600FieldNames.NutritionItem3Data1: return YapFieldNames.NutritionItem3Data1;
                case YapDigiDPS5600FieldNames.NutritionItem4Data1: return YapFieldNames.NutritionItem4Data1;
                case YapDigiDPS5600FieldNames.NutritionItem5Data1: return YapFieldNames.NutritionItem5Data1;
                case YapDigiDPS5600FieldNames.NutritionItem6Data1: return YapFieldNames.NutritionItem6Data1;
                case YapDigiDPS5600FieldNames.NutritionItem7Data1: return YapFieldNames.NutritionItem7Data1;
                case YapDigiDPS5600FieldNames.NutritionItem8Data1: return YapFieldNames.NutritionItem8Data1;
                case YapDigiDPS5600FieldNames.NutritionItem9Data1: return YapFieldNames.NutritionItem9Data1;
                case YapDigiDPS5600FieldNames.NutritionItem10Data1: return YapFieldNames.NutritionItem10Data1;
                case YapDigiDPS5600FieldNames.NutritionItem11Data1: return YapFieldNames.NutritionItem11Data1;
                case YapDigiDPS5600FieldNames.NutritionItem12Data1: return YapFieldNames.NutritionItem12Data1;
                case YapDigiDPS5600FieldNames.NutritionItem13Data1: return YapFieldNames.NutritionItem13Data1;
                case YapDigiDPS5600FieldNames.NutritionItem14Data1: return YapFieldNames.NutritionItem14Data1;
                case YapDigiDPS5600FieldNames.NutritionItem15Data1: return YapFieldNames.NutritionItem15Data1;
                case YapDigiDPS5600FieldNames.NutritionItem16Data1: return YapFieldNames.NutritionItem16Data1;
                case YapDigiDPS5600FieldNames.NutritionItem17Data1: return YapFieldNames.NutritionItem17Data1;
                case YapDigiDPS5600FieldNames.NutritionItem18Data1: return YapFieldNames.NutritionItem18Data1;
                case YapDigiDPS5600FieldNames.NutritionItem19Data1: return YapFieldNames.NutritionItem19Data1;
                case YapDigiDPS5600FieldNames.NutritionItem20Data1: return YapFieldNames.NutritionItem20Data1;
                case YapDigiDPS5600FieldNames.NutritionItem21Data1: return YapFieldNames.NutritionItem21Data1;
                case YapDigiDPS5600FieldNames.NutritionItem22Data1: return YapFieldNames.NutritionItem22Data1;
                case YapDigiDPS5600FieldNames.NutritionItem23Data1: return YapFieldNames.NutritionItem23Data1;
                case YapDigiDPS5600FieldNames.NutritionItem24Data1: return YapFieldNames.NutritionItem24Data1;
                case YapDigiDPS5600FieldNames.NutritionItem25Data1: return YapFieldNames.NutritionItem25Data1;
                case YapDigiDPS5600FieldNames.NutritionItem26Data1: return YapFieldNames.NutritionItem26Data1;
                case YapDigiDPS5600FieldNames.NutritionItem27Data1: return YapFieldNames.NutritionItem27Data1;
                case YapDigiDPS5600FieldNames.NutritionItem28Data1: return YapFieldNames.NutritionItem28Data1;
                case YapDigiDPS5600FieldNames.NutritionItem29Data1: return YapFieldNames.NutritionItem29Data1;
                case YapDigiDPS5600FieldNames.NutritionItem30Data1: return YapFieldNames.NutritionItem30Data1;
                case YapDigiDPS5600FieldNames.NutritionItem31Data1: return YapFieldNames.NutritionItem31Data1;
                case YapDigiDPS5600FieldNames.NutritionItem32Data1: return YapFieldNames.NutritionItem32Data1;
                case YapDigiDPS5600FieldNames.NutritionItem33Data1: return YapFieldNames.NutritionItem33Data1;
                case YapDigiDPS5600FieldNames.NutritionItem34Data1: return YapFieldNames.NutritionItem34Data1;
                case YapDigiDPS5600FieldNames.NutritionItem35Data1: return YapFieldNames.NutritionItem35Data1;
                case YapDigiDPS5600FieldNames.NutritionItem36Data1: return YapFieldNames.NutritionItem36Data1;
                case YapDigiDPS5600FieldNames.NutritionItem37Data1: return YapFieldNames.NutritionItem37Data1;
                case YapDigiDPS5600FieldNames.NutritionItem38Data1: return YapFieldNames.NutritionItem38Data1;
                case YapDigiDPS5600FieldNames.NutritionItem39Data1: return YapFieldNames.NutritionItem39Data1;
                case YapDigiDPS5600FieldNames.NutritionItem40Data1: return YapFieldNames.NutritionItem40Data1;
                case YapDigiDPS5600FieldNames.NutritionItem41Data1: return YapFieldNames.NutritionItem41Data1;
                case YapDigiDPS5600FieldNames.NutritionItem42Data1: return YapFieldNames.NutritionItem42Data1;
                case YapDigiDPS5600FieldNames.NutritionItem43Data1: return YapFieldNames.NutritionItem43Data1;
                case YapDigiDPS5600FieldNames.NutritionItem44Data1: return YapFieldNames.NutritionItem44Data1;
                case YapDigiDPS5600FieldNames.NutritionItem45Data1: return YapFieldNames.NutritionItem45Data1;
                case YapDigiDPS5600FieldNames.NutritionItem46Data1: return YapFieldNames.NutritionItem46Data1;
                case YapDigiDPS5600FieldNames.NutritionItem47Data1: return YapFieldNames.NutritionItem47Data1;
                case YapDigiDPS5600FieldNames.NutritionItem48Data1: return YapFieldNames.NutritionItem48Data1;
                case YapDigiDPS5600FieldNames.NutritionItem49Data1: return YapFieldNames.NutritionItem49Data1;
                // The Data2 set starts here, and its item numbers run again from 1 to 49. The
                // order of cases does not affect the result; only the exact enum member matters.
                case YapDigiDPS5600FieldNames.NutritionItem1Data2: return YapFieldNames.NutritionItem1Data2;
                case YapDigiDPS5600FieldNames.NutritionItem2Data2: return YapFieldNames.NutritionItem2Data2;
                case YapDigiDPS5600FieldNames.NutritionItem3Data2: return YapFieldNames.NutritionItem3Data2;
                case YapDigiDPS5600FieldNames.NutritionItem4Data2: return YapFieldNames.NutritionItem4Data2;
                case YapDigiDPS5600FieldNames.NutritionItem5Data2: return YapFieldNames.NutritionItem5Data2;
                case YapDigiDPS5600FieldNames.NutritionItem6Data2: return YapFieldNames.NutritionItem6Data2;
                case YapDigiDPS5600FieldNames.NutritionItem7Data2: return YapFieldNames.NutritionItem7Data2;
                case YapDigiDPS5600FieldNames.NutritionItem8Data2: return YapFieldNames.NutritionItem8Data2;
                case YapDigiDPS5600FieldNames.NutritionItem9Data2: return YapFieldNames.NutritionItem9Data2;
                case YapDigiDPS5600FieldNames.NutritionItem10Data2: return YapFieldNames.NutritionItem10Data2;
                case YapDigiDPS5600FieldNames.NutritionItem11Data2: return YapFieldNames.NutritionItem11Data2;
                case YapDigiDPS5600FieldNames.NutritionItem12Data2: return YapFieldNames.NutritionItem12Data2;
                case YapDigiDPS5600FieldNames.NutritionItem13Data2: return YapFieldNames.NutritionItem13Data2;
                case YapDigiDPS5600FieldNames.NutritionItem14Data2: return YapFieldNames.NutritionItem14Data2;
                case YapDigiDPS5600FieldNames.NutritionItem15Data2: return YapFieldNames.NutritionItem15Data2;
                case YapDigiDPS5600FieldNames.NutritionItem16Data2: return YapFieldNames.NutritionItem16Data2;
                case YapDigiDPS5600FieldNames.NutritionItem17Data2: return YapFieldNames.NutritionItem17Data2;
                case YapDigiDPS5600FieldNames.NutritionItem18Data2: return YapFieldNames.NutritionItem18Data2;
                case YapDigiDPS5600FieldNames.NutritionItem19Data2: return YapFieldNames.NutritionItem19Data2;
                case YapDigiDPS5600FieldNames.NutritionItem20Data2: return YapFieldNames.NutritionItem20Data2;
                case YapDigiDPS5600FieldNames.NutritionItem21Data2: return YapFieldNames.NutritionItem21Data2;
                case YapDigiDPS5600FieldNames.NutritionItem22Data2: return YapFieldNames.NutritionItem22Data2;
                case YapDigiDPS5600FieldNames.NutritionItem23Data2: return YapFieldNames.NutritionItem23Data2;
                case YapDigiDPS5600FieldNames.NutritionItem24Data2: return YapFieldNames.NutritionItem24Data2;
                case YapDigiDPS5600FieldNames.NutritionItem25Data2: return YapFieldNames.NutritionItem25Data2;
                case YapDigiDPS5600FieldNames.NutritionItem26Data2: return YapFieldNames.NutritionItem26Data2;
                case YapDigiDPS5600FieldNames.NutritionItem27Data2: return YapFieldNames.NutritionItem27Data2;
                case YapDigiDPS5600FieldNames.NutritionItem28Data2: return YapFieldNames.NutritionItem28Data2;
                case YapDigiDPS5600FieldNames.NutritionItem29Data2: return YapFieldNames.NutritionItem29Data2;
                case YapDigiDPS5600FieldNames.NutritionItem30Data2: return YapFieldNames.NutritionItem30Data2;
                case YapDigiDPS5600FieldNames.NutritionItem31Data2: return YapFieldNames.NutritionItem31Data2;
                case YapDigiDPS5600FieldNames.NutritionItem32Data2: return YapFieldNames.NutritionItem32Data2;
                case YapDigiDPS5600FieldNames.NutritionItem33Data2: return YapFieldNames.NutritionItem33Data2;
                case YapDigiDPS5600FieldNames.NutritionItem34Data2: return YapFieldNames.NutritionItem34Data2;
                case YapDigiDPS5600FieldNames.NutritionItem35Data2: return YapFieldNames.NutritionItem35Data2;
                case YapDigiDPS5600FieldNames.NutritionItem36Data2: return YapFieldNames.NutritionItem36Data2;
                case YapDigiDPS5600FieldNames.NutritionItem37Data2: return YapFieldNames.NutritionItem37Data2;
                case YapDigiDPS5600FieldNames.NutritionItem38Data2: return YapFieldNames.NutritionItem38Data2;
                case YapDigiDPS5600FieldNames.NutritionItem39Data2: return YapFieldNames.NutritionItem39Data2;
                case YapDigiDPS5600FieldNames.NutritionItem40Data2: return YapFieldNames.NutritionItem40Data2;
                case YapDigiDPS5600FieldNames.NutritionItem41Data2: return YapFieldNames.NutritionItem41Data2;
                case YapDigiDPS5600FieldNames.NutritionItem42Data2: return YapFieldNames.NutritionItem42Data2;
                case YapDigiDPS5600FieldNames.NutritionItem43Data2: return YapFieldNames.NutritionItem43Data2;
                case YapDigiDPS5600FieldNames.NutritionItem44Data2: return YapFieldNames.NutritionItem44Data2;
                case YapDigiDPS5600FieldNames.NutritionItem45Data2: return YapFieldNames.NutritionItem45Data2;
                case YapDigiDPS5600FieldNames.NutritionItem46Data2: return YapFieldNames.NutritionItem46Data2;
                case YapDigiDPS5600FieldNames.NutritionItem47Data2: return YapFieldNames.NutritionItem47Data2;
                case YapDigiDPS5600FieldNames.NutritionItem48Data2: return YapFieldNames.NutritionItem48Data2;
                case YapDigiDPS5600FieldNames.NutritionItem49Data2: return YapFieldNames.NutritionItem49Data2;
                #endregion
                #region Kind information
                // Kind maps to itself, Category maps to DisplayCategoryName, and Race1 maps to
                // RearingMethodName.
                case YapDigiDPS5600FieldNames.Kind: return YapFieldNames.Kind;
                case YapDigiDPS5600FieldNames.Category: return YapFieldNames.DisplayCategoryName;
                case YapDigiDPS5600FieldNames.Race1: return YapFieldNames.RearingMethodName;
                #endregion
                #region Meat kind information
                // Meat origin fields each map to their own target. CuttingHouse1 gives the cut-off
                // place and CuttingIn1 the cut-off country, while the origin, born, raised and
                // slaughtered countries map to the matching country fields.
                case YapDigiDPS5600FieldNames.SlaughterHouse: return YapFieldNames.SlaughterhouseName;
                case YapDigiDPS5600FieldNames.CuttingHouse1: return YapFieldNames.CutOffPlace;
                case YapDigiDPS5600FieldNames.CountryOfOrigin: return YapFieldNames.OriginCountry;
                case YapDigiDPS5600FieldNames.BornInCountry: return YapFieldNames.BornCountry;
                case YapDigiDPS5600FieldNames.RaisedInCountry1: return YapFieldNames.RearingCountry;
                case YapDigiDPS5600FieldNames.SlaughteredInCountry: return YapFieldNames.SlaughterCountry;
                case YapDigiDPS5600FieldNames.CuttingIn1: return YapFieldNames.CutOffCountry;
                #endregion
                #region Traceability information
                // TraceabilityNumber keeps its name, and PreservedTemperature maps to
                // PreservationTemperature.
                case YapDigiDPS5600FieldNames.TraceabilityNumber: return YapFieldNames.TraceabilityNumber;
                case YapDigiDPS5600FieldNames.PreservedTemperature: return YapFieldNames.PreservationTemperature;
                // LotNumber maps to IdCode rather than to a field with a lot name, so code looking
                // for the lot on the YapDigi side must read IdCode.
                case YapDigiDPS5600FieldNames.LotNumber: return YapFieldNames.IdCode;
                #endregion
                #region Advertising information
                case YapDigiDPS5600FieldNames.AdvertisingMessage: return YapFieldNames.AdvertisementTextPrintData;
                #endregion
                #region Grand total information
                // Each target here serves both sub-total and grand-total input, so the target
                // field alone does not tell which kind of total the value came from.
                // SubTotalLabelCount maps to MiddleHistoryCount.
                case YapDigiDPS5600FieldNames.SubTotalOrGrandTotalWeight: return YapFieldNames.TotalWeight;
                case YapDigiDPS5600FieldNames.SubTotalOrGrandTotalPrice: return YapFieldNames.TotalMoney;
                case YapDigiDPS5600FieldNames.PackCountOfSubOrGrandTotal: return YapFieldNames.TotalPackCount;
                case YapDigiDPS5600FieldNames.SubTotalLabelCount: return YapFieldNames.MiddleHistoryCount;
                #endregion
                #region Internal information
                // PLUNumber maps to itself. Because PLUNumber is also the fallback below, a
                // PLUNumber result does not prove the input was PLUNumber.
                case YapDigiDPS5600FieldNames.PLUNumber: return YapFieldNames.PLUNumber;
                case YapDigiDPS5600FieldNames.ProductionNumber: return YapFieldNames.ProductionNumber;
                case YapDigiDPS5600FieldNames.ProductionCode: return YapFieldNames.FactoryCode;
                // InternalDate and InternalTime map to PrintDate and PrintTime.
                case YapDigiDPS5600FieldNames.InternalDate: return YapFieldNames.PrintDate;
                case YapDigiDPS5600FieldNames.InternalTime: return YapFieldNames.PrintTime;
                #endregion
            }
            // Any value without a case ends up here and becomes PLUNumber, with no exception, so
            // an unlisted field is treated as the PLU number field. For example, a
            // YapDigiDPS5600FieldNames member that has no case above returns PLUNumber.
            return YapFieldNames.PLUNumber;
        }

		/// <summary>
		/// Converts a DPS5600 rotation to the YapDigi angle type. Angle90, Angle180 and Angle270
		/// each map to the angle of the same name, and any value without a case returns Angle0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected YapAngleTypes ToAngleType(YapDigiDPS5600AngleTypes angle)
        {
            switch (angle)
            {
                case YapDigiDPS5600AngleTypes.Angle90: return YapAngleTypes.Angle90;
                case YapDigiDPS5600AngleTypes.Angle180: return YapAngleTypes.Angle180;
                case YapDigiDPS5600AngleTypes.Angle270: return YapAngleTypes.Angle270;
            }
            // A rotation with no case is treated as zero rotation rather than raising an error.
            return YapAngleTypes.Angle0;
        }

		/// <summary>
		/// Maps DPS5600 font size codes to the YapDigi codes of the same name. Cases exist for S1,
		/// S2, S3, S5 and M1 to M5, nine in all.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected YapFontSizeTypes ToFontSizeType(YapDigiDPS5600FontSizeTypes size)
        {
            switch (size)
            {
                case YapDigiDPS5600FontSizeTypes.S1:    return YapFontSizeTypes.S1;
                case YapDigiDPS5600FontSizeTypes.S2:    return YapFontSizeTypes.S2;
                case YapDigiDPS5600FontSizeTypes.S3:    return YapFontSizeTypes.S3;
                case YapDigiDPS5600FontSizeTypes.S5:    return YapFontSizeTypes.S5;
                case YapDigiDPS5600FontSizeTypes.M1:    return YapFontSizeTypes.M1;
                case YapDigiDPS5600FontSizeTypes.M2:    return YapFontSizeTypes.M2;
                case YapDigiDPS5600FontSizeTypes.M3:    return YapFontSizeTypes.M3;
                case YapDigiDPS5600FontSizeTypes.M4:    return YapFontSizeTypes.M4;
                case YapDigiDPS5600FontSizeTypes.M5:    return YapFontSizeTypes.M5;
            }

            // Any size without a case becomes S1, the first S code in the switch; this includes an
            // out-of-range number cast to the enum.
            return YapFontSizeTypes.S1;
        }

		/// <summary>
		/// Maps the DPS5600 barcode symbology to the YapDigi one of the same name for six listed
		/// types: Code128, EAN128, GS1DataBarExpandedStacked, EAN8, EAN13 and ITF.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected YapBarcodeTypes ToBarcodeType(YapDigiDPS5600BarcodeTypes barcode)
        {
            switch (barcode)
            {
                case YapDigiDPS5600BarcodeTypes.Code128:                return YapBarcodeTypes.Code128;
                case YapDigiDPS5600BarcodeTypes.EAN128:                 return YapBarcodeTypes.EAN128;
                case YapDigiDPS5600BarcodeTypes.GS1DataBarExpandedStacked:                return YapBarcodeTypes.GS1DataBarExpandedStacked;
                case YapDigiDPS5600BarcodeTypes.EAN8:                   return YapBarcodeTypes.EAN8;
                case YapDigiDPS5600BarcodeTypes.EAN13:                  return YapBarcodeTypes.EAN13;
                case YapDigiDPS5600BarcodeTypes.ITF:                    return YapBarcodeTypes.ITF;
            }

            // Any other symbology becomes EAN128 rather than being rejected. This fallback differs
            // from the Code128 case above, which keeps its own type.
            return YapBarcodeTypes.EAN128;
        }

        #endregion
    }
}
