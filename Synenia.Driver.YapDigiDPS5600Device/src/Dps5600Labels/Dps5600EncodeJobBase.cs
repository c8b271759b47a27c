/*
 * Turns a label-format file into the payload for a DPS5600 device, either as raw bytes or as text,
 * and supplies the value conversions that building the payload relies on. Both public ProcessJob
 * overloads write into a fresh MemoryStream through the ProcessJob overload that takes a Stream.
 * One then hands back the bytes with their length; the other decodes them with the code page held
 * in Device.EncodingCharacters. The protected helpers are stateless switch tables. They map
 * generic field names, font sizes, rotation angles, status types and barcode types onto DPS5600
 * enum values, integer categories or font code strings, and each has a fixed fallback for inputs
 * no case lists. No call order is required between them, and the only state they touch is the
 * inherited Device member that the string overload reads.
 */
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Dps5600Labels
{
	/// <summary>
	/// Abstract base for DPS5600 encode jobs. It declares no fields of its own. The two ProcessJob
	/// adapters depend on a ProcessJob(file, Stream) overload reached through inheritance, and
	/// subclasses get the translation tables below as protected helpers. Because every helper is a
	/// pure switch over its argument, one instance can serve any number of conversions in any
	/// order.
	/// </summary>
	abstract class Dps5600EncodeJobBase : YapDigiDPSAbstractEncodeJob
	{
		/// <summary>
		/// Passes the device configuration straight to the base constructor and does nothing else.
		/// Everything the helpers in this class need comes either from their own arguments or from
		/// inherited members such as Device.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dps5600EncodeJobBase(YapDigiAbstractDevice config) : base(config)
		{
		}
		
		/// <summary>
		/// Produces the encoded job as a byte array plus its length. The MemoryStream grows as the
		/// stream overload writes to it. ToArray copies exactly the bytes written whatever the
		/// current Position is, so unlike the string overload no rewind is needed. For example, a
		/// job that writes 120 bytes leaves stream as a new 120-element array and dataLength as
		/// 120. The incoming array is replaced rather than filled, so callers must use the
		/// reference they get back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] stream, ref int dataLength)
		{
			// A new stream for each call keeps output from an earlier job out of this one. It also
			// means the buffer always starts at length zero.
			MemoryStream tempStream = new MemoryStream();
			// If the job writer throws, the exception leaves this method before stream and
			// dataLength are assigned, so the caller's ref arguments keep the values they had
			// before the call.
			ProcessJob(file, tempStream);
			stream = tempStream.ToArray();
			// The length is taken from the new array rather than tracked separately, so the two
			// always agree. A job that writes nothing yields an empty array and a length of 0.
			dataLength = stream.Length;
			// The array returned by ToArray is a separate copy of the buffer, so closing the
			// stream here does not affect the bytes already handed to the caller.
			tempStream.Close();
		}
		
		/// <summary>
		/// Produces the encoded job as a string. It runs the same stream-based encoding as the byte
		/// overload and then decodes the whole buffer with the device's code page. The text is only
		/// meaningful if the job wrote its bytes in that same code page, because the reader
		/// interprets every byte through it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile file, ref string stream)
		{
			MemoryStream tempStream = new MemoryStream();
			ProcessJob(file, tempStream);
			// Writing leaves Position at the end of the data. Without this rewind, ReadToEnd would
			// start at the end and return an empty string even for a non-empty job.
			tempStream.Position = 0;
			// EncodingCharacters is cast to int and used as a code page number. If
			// Encoding.GetEncoding rejects that number, this line throws before any text is
			// produced. With this constructor, StreamReader also checks the start of the data for
			// a byte order mark and, if it finds one, decodes with that encoding instead.
			StreamReader sr = new StreamReader(tempStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
			// The whole buffer is decoded in one call, so the string holds the complete job. An
			// empty job yields an empty string.
			stream = sr.ReadToEnd();
			tempStream.Close();
		}
		
		/// <summary>
		/// Translates a generic field name into the DPS5600 field enum by explicit case, so the
		/// mapping does not depend on the numeric values of the two enums lining up. Most cases
		/// return the member of the same name. The exceptions are PackageNumber, which returns the
		/// enum's zero value; ProductionDate, which returns PackedDate; and any unlisted name,
		/// which also returns the zero value. Because of these,
		/// ToYapFieldName(ToDps5600FieldName(x)) does not return x for every input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected YapDigiDPS5600FieldNames ToDps5600FieldName(YapFieldNames f)
		{
			// A member added to YapFieldNames without a case here falls through to
			// default(YapDigiDPS5600FieldNames) with no error. For a round trip it also needs the
			// reverse case in ToYapFieldName.
			switch (f)
			{
				case YapFieldNames.CommodityName:
					return YapDigiDPS5600FieldNames.CommodityName;
				case YapFieldNames.Ingredient:
					return YapDigiDPS5600FieldNames.Ingredient;
				case YapFieldNames.ShopName:
					return YapDigiDPS5600FieldNames.ShopName;
				case YapFieldNames.SpecialMessage:
					return YapDigiDPS5600FieldNames.SpecialMessage;
				case YapFieldNames.PlaceOfOrigin:
					return YapDigiDPS5600FieldNames.PlaceOfOrigin;
				case YapFieldNames.Price:
					return YapDigiDPS5600FieldNames.Price;
				case YapFieldNames.PackedDate:
					return YapDigiDPS5600FieldNames.PackedDate;
				case YapFieldNames.PackedTime:
					return YapDigiDPS5600FieldNames.PackedTime;
				// The twenty fixed text slots keep their index, so FixedText7 becomes FixedText7.
				// Layout slots therefore line up one to one between the two enums.
				case YapFieldNames.FixedText1:
					return YapDigiDPS5600FieldNames.FixedText1;
				case YapFieldNames.FixedText2:
					return YapDigiDPS5600FieldNames.FixedText2;
				case YapFieldNames.FixedText3:
					return YapDigiDPS5600FieldNames.FixedText3;
				case YapFieldNames.FixedText4:
					return YapDigiDPS5600FieldNames.FixedText4;
				case YapFieldNames.FixedText5:
					return YapDigiDPS5600FieldNames.FixedText5;
				case YapFieldNames.FixedText6:
					return YapDigiDPS5600FieldNames.FixedText6;
				case YapFieldNames.FixedText7:
					return YapDigiDPS5600FieldNames.FixedText7;
				case YapFieldNames.FixedText8:
					return YapDigiDPS5600FieldNames.FixedText8;
				case YapFieldNames.FixedText9:
					return YapDigiDPS5600FieldNames.FixedText9;
				case YapFieldNames.FixedText10:
					return YapDigiDPS5600FieldNames.FixedText10;
				case YapFieldNames.FixedText11:
					return YapDigiDPS5600FieldNames.FixedText11;
				case YapFieldNames.FixedText12:
					return YapDigiDPS5600FieldNames.FixedText12;
				case YapFieldNames.FixedText13:
					return YapDigiDPS5600FieldNames.FixedText13;
				case YapFieldNames.FixedText14:
					return YapDigiDPS5600FieldNames.FixedText14;
				case YapFieldNames.FixedText15:
					return YapDigiDPS5600FieldNames.FixedText15;
				case YapFieldNames.FixedText16:
					return YapDigiDPS5600FieldNames.FixedText16;
				case YapFieldNames.FixedText17:
					return YapDigiDPS5600FieldNames.FixedText17;
				case YapFieldNames.FixedText18:
					return YapDigiDPS5600FieldNames.FixedText18;
				case YapFieldNames.FixedText19:
					return YapDigiDPS5600FieldNames.FixedText19;
				case YapFieldNames.FixedText20:
					return YapDigiDPS5600FieldNames.FixedText20;
				// The PLU text slots 1 to 20 follow the same index-preserving rule as the fixed
				// texts above.
				case YapFieldNames.PLUText1:
					return YapDigiDPS5600FieldNames.PLUText1;
				case YapFieldNames.PLUText2:
					return YapDigiDPS5600FieldNames.PLUText2;
				case YapFieldNames.PLUText3:
					return YapDigiDPS5600FieldNames.PLUText3;
				case YapFieldNames.PLUText4:
					return YapDigiDPS5600FieldNames.PLUText4;
				case YapFieldNames.PLUText5:
					return YapDigiDPS5600FieldNames.PLUText5;
				case YapFieldNames.PLUText6:
					return YapDigiDPS5600FieldNames.PLUText6;
				case YapFieldNames.PLUText7:
					return YapDigiDPS5600FieldNames.PLUText7;
				case YapFieldNames.PLUText8:
					return YapDigiDPS5600FieldNames.PLUText8;
				case YapFieldNames.PLUText9:
					return YapDigiDPS5600FieldNames.PLUText9;
				case YapFieldNames.PLUText10:
					return YapDigiDPS5600FieldNames.PLUText10;
				case YapFieldNames.PLUText11:
					return YapDigiDPS5600FieldNames.PLUText11;
				case YapFieldNames.PLUText12:
					return YapDigiDPS5600FieldNames.PLUText12;
				case YapFieldNames.PLUText13:
					return YapDigiDPS5600FieldNames.PLUText13;
				case YapFieldNames.PLUText14:
					return YapDigiDPS5600FieldNames.PLUText14;
				case YapFieldNames.PLUText15:
					return YapDigiDPS5600FieldNames.PLUText15;
				case YapFieldNames.PLUText16:
					return YapDigiDPS5600FieldNames.PLUText16;
				case YapFieldNames.PLUText17:
					return YapDigiDPS5600FieldNames.PLUText17;
				case YapFieldNames.PLUText18:
					return YapDigiDPS5600FieldNames.PLUText18;
				case YapFieldNames.PLUText19:
					return YapDigiDPS5600FieldNames.PLUText19;
				case YapFieldNames.PLUText20:
					return YapDigiDPS5600FieldNames.PLUText20;
				// The five barcode slots and the ten box slots below also keep their numbers, so a
				// layout with Barcode3 or Box9 targets the same slot on the device.
				case YapFieldNames.Barcode1:
					return YapDigiDPS5600FieldNames.Barcode1;
				case YapFieldNames.Barcode2:
					return YapDigiDPS5600FieldNames.Barcode2;
				case YapFieldNames.Barcode3:
					return YapDigiDPS5600FieldNames.Barcode3;
				case YapFieldNames.Barcode4:
					return YapDigiDPS5600FieldNames.Barcode4;
				case YapFieldNames.Barcode5:
					return YapDigiDPS5600FieldNames.Barcode5;
				case YapFieldNames.Box1:
					return YapDigiDPS5600FieldNames.Box1;
				case YapFieldNames.Box2:
					return YapDigiDPS5600FieldNames.Box2;
				case YapFieldNames.Box3:
					return YapDigiDPS5600FieldNames.Box3;
				case YapFieldNames.Box4:
					return YapDigiDPS5600FieldNames.Box4;
				case YapFieldNames.Box5:
					return YapDigiDPS5600FieldNames.Box5;
				case YapFieldNames.Box6:
					return YapDigiDPS5600FieldNames.Box6;
				case YapFieldNames.Box7:
					return YapDigiDPS5600FieldNames.Box7;
				case YapFieldNames.Box8:
					return YapDigiDPS5600FieldNames.Box8;
				case YapFieldNames.Box9:
					return YapDigiDPS5600FieldNames.Box9;
				case YapFieldNames.Box10:
					return YapDigiDPS5600FieldNames.Box10;
				case YapFieldNames.RefferenceNumber:
					return YapDigiDPS5600FieldNames.RefferenceNumber;
				// Case order inside a switch has no effect on the result. The reverse table lists
				// the fixed images before the multi images, and both orders give the same mapping.
				case YapFieldNames.MultiImage1:
					return YapDigiDPS5600FieldNames.MultiImage1;
				case YapFieldNames.MultiImage2:
					return YapDigiDPS5600FieldNames.MultiImage2;
				case YapFieldNames.MultiImage3:
					return YapDigiDPS5600FieldNames.MultiImage3;
				case YapFieldNames.MultiImage4:
					return YapDigiDPS5600FieldNames.MultiImage4;
				case YapFieldNames.MultiImage5:
					return YapDigiDPS5600FieldNames.MultiImage5;
				case YapFieldNames.MultiImage6:
					return YapDigiDPS5600FieldNames.MultiImage6;
				case YapFieldNames.MultiImage7:
					return YapDigiDPS5600FieldNames.MultiImage7;
				case YapFieldNames.MultiImage8:
					return YapDigiDPS5600FieldNames.MultiImage8;
				case YapFieldNames.MultiImage9:
					return YapDigiDPS5600FieldNames.MultiImage9;
				case YapFieldNames.MultiImage10:
					return YapDigiDPS5600FieldNames.MultiImage10;
				case YapFieldNames.FixedImage1:
					return YapDigiDPS5600FieldNames.FixedImage1;
				case YapFieldNames.FixedImage2:
					return YapDigiDPS5600FieldNames.FixedImage2;
				case YapFieldNames.FixedImage3:
					return YapDigiDPS5600FieldNames.FixedImage3;
				case YapFieldNames.FixedImage4:
					return YapDigiDPS5600FieldNames.FixedImage4;
				case YapFieldNames.FixedImage5:
					return YapDigiDPS5600FieldNames.FixedImage5;
				case YapFieldNames.FixedImage6:
					return YapDigiDPS5600FieldNames.FixedImage6;
				case YapFieldNames.FixedImage7:
					return YapDigiDPS5600FieldNames.FixedImage7;
				case YapFieldNames.FixedImage8:
					return YapDigiDPS5600FieldNames.FixedImage8;
				case YapFieldNames.FixedImage9:
					return YapDigiDPS5600FieldNames.FixedImage9;
				case YapFieldNames.FixedImage10:
					return YapDigiDPS5600FieldNames.FixedImage10;
				case YapFieldNames.AdvertisingMessage:
					return YapDigiDPS5600FieldNames.AdvertisingMessage;
				case YapFieldNames.PLUNumber:
					return YapDigiDPS5600FieldNames.PLUNumber;
				case YapFieldNames.Weight:
					return YapDigiDPS5600FieldNames.Weight;
				case YapFieldNames.Quantity:
					return YapDigiDPS5600FieldNames.Quantity;
				case YapFieldNames.QuantityUnit:
					return YapDigiDPS5600FieldNames.QuantityUnit;
				case YapFieldNames.PackageNumber:
					// PackageNumber returns the enum's zero value, which is also what an unlisted
					// name gets at the end of the method. A caller cannot tell these two results
					// apart from the return value alone.
					return default(YapDigiDPS5600FieldNames);
				case YapFieldNames.UnitPrice:
					return YapDigiDPS5600FieldNames.UnitPrice;
				case YapFieldNames.PriceBeforeDiscount:
					return YapDigiDPS5600FieldNames.PriceBeforeDiscount;
				case YapFieldNames.UnitPriceBeforeDiscount:
					return YapDigiDPS5600FieldNames.UnitPriceBeforeDiscount;
				case YapFieldNames.DiscountAmount:
					return YapDigiDPS5600FieldNames.DiscountAmount;
				case YapFieldNames.SecondaryPrice:
					return YapDigiDPS5600FieldNames.SecondaryPrice;
				case YapFieldNames.SecondaryUnitPrice:
					return YapDigiDPS5600FieldNames.SecondaryUnitPrice;
				case YapFieldNames.SellByDate:
					return YapDigiDPS5600FieldNames.SellByDate;
				case YapFieldNames.SellByTime:
					return YapDigiDPS5600FieldNames.SellByTime;
				case YapFieldNames.ProductionDate:
					// ProductionDate and PackedDate both return PackedDate, so both generic names
					// address the same device field. Converting the result back with
					// ToYapFieldName gives PackedDate, never ProductionDate.
					return YapDigiDPS5600FieldNames.PackedDate;
				case YapFieldNames.TasteByDate:
					return YapDigiDPS5600FieldNames.TasteByDate;
				case YapFieldNames.Tare:
					return YapDigiDPS5600FieldNames.Tare;
				case YapFieldNames.AveragePrice:
					return YapDigiDPS5600FieldNames.AveragePrice;
				case YapFieldNames.AverageWeight:
					return YapDigiDPS5600FieldNames.AverageWeight;
				case YapFieldNames.SlaughterHouse:
					return YapDigiDPS5600FieldNames.SlaughterHouse;
				case YapFieldNames.SlaughteredInCountry:
					return YapDigiDPS5600FieldNames.SlaughteredInCountry;
				case YapFieldNames.CuttingHouse1:
					return YapDigiDPS5600FieldNames.CuttingHouse1;
				case YapFieldNames.CuttingIn1:
					return YapDigiDPS5600FieldNames.CuttingIn1;
				case YapFieldNames.CountryOfOrigin:
					return YapDigiDPS5600FieldNames.CountryOfOrigin;
				case YapFieldNames.BornInCountry:
					return YapDigiDPS5600FieldNames.BornInCountry;
				case YapFieldNames.RaisedInCountry1:
					return YapDigiDPS5600FieldNames.RaisedInCountry1;
				case YapFieldNames.Kind:
					return YapDigiDPS5600FieldNames.Kind;
				case YapFieldNames.Category:
					return YapDigiDPS5600FieldNames.Category;
				case YapFieldNames.Race1:
					return YapDigiDPS5600FieldNames.Race1;
				case YapFieldNames.GTIN:
					return YapDigiDPS5600FieldNames.GTIN;
				case YapFieldNames.TraceabilityNumber:
					return YapDigiDPS5600FieldNames.TraceabilityNumber;
				case YapFieldNames.LotNumber:
					return YapDigiDPS5600FieldNames.LotNumber;
				case YapFieldNames.ProductionNumber:
					return YapDigiDPS5600FieldNames.ProductionNumber;
				case YapFieldNames.ProductionCode:
					return YapDigiDPS5600FieldNames.ProductionCode;
				case YapFieldNames.PreservedTemperature:
					return YapDigiDPS5600FieldNames.PreservedTemperature;
				// The nutrition block covers items 1 to 49 with two data entries each, 98 cases in
				// all. Each keeps both its item number and its data number; for example,
				// NutritionItem12Data2 becomes NutritionItem12Data2.
				case YapFieldNames.NutritionItem1Data1:
					return YapDigiDPS5600FieldNames.NutritionItem1Data1;
				case YapFieldNames.NutritionItem1Data2:
					return YapDigiDPS5600FieldNames.NutritionItem1Data2;
				case YapFieldNames.NutritionItem2Data1:
					return YapDigiDPS5600FieldNames.NutritionItem2Data1;
				case YapFieldNames.NutritionItem2Data2:
					return YapDigiDPS5600FieldNames.NutritionItem2Data2;
				case YapFieldNames.NutritionItem3Data1:
					return YapDigiDPS5600FieldNames.NutritionItem3Data1;
				case YapFieldNames.NutritionItem3Data2:
					return YapDigiDPS5600FieldNames.NutritionItem3Data2;
				case YapFieldNames.NutritionItem4Data1:
					return YapDigiDPS5600FieldNames.NutritionItem4Data1;
				case YapFieldNames.NutritionItem4Data2:
					return YapDigiDPS5600FieldNames.NutritionItem4Data2;
				case YapFieldNames.NutritionItem5Data1:
					return YapDigiDPS5600FieldNames.NutritionItem5Data1;
				case YapFieldNames.NutritionItem5Data2:
					return YapDigiDPS5600FieldNames.NutritionItem5Data2;
				case YapFieldNames.NutritionItem6Data1:
					return YapDigiDPS5600FieldNames.NutritionItem6Data1;
				case YapFieldNames.NutritionItem6Data2:
					return YapDigiDPS5600FieldNames.NutritionItem6Data2;
				case YapFieldNames.NutritionItem7Data1:
					return YapDigiDPS5600FieldNames.NutritionItem7Data1;
				case YapFieldNames.NutritionItem7Data2:
					return YapDigiDPS5600FieldNames.NutritionItem7Data2;
				case YapFieldNames.NutritionItem8Data1:
					return YapDigiDPS5600FieldNames.NutritionItem8Data1;
				case YapFieldNames.NutritionItem8Data2:
					return YapDigiDPS5600FieldNames.NutritionItem8Data2;
				case YapFieldNames.NutritionItem9Data1:
					return YapDigiDPS5600FieldNames.NutritionItem9Data1;
				case YapFieldNames.NutritionItem9Data2:
					return YapDigiDPS5600FieldNames.NutritionItem9Data2;
				case YapFieldNames.NutritionItem10Data1:
					return YapDigiDPS5600FieldNames.NutritionItem10Data1;
				case YapFieldNames.NutritionItem10Data2:
					return YapDigiDPS5600FieldNames.NutritionItem10Data2;
				case YapFieldNames.NutritionItem11Data1:
					return YapDigiDPS5600FieldNames.NutritionItem11Data1;
				case YapFieldNames.NutritionItem11Data2:
					return YapDigiDPS5600FieldNames.NutritionItem11Data2;
				case YapFieldNames.NutritionItem12Data1:
					return YapDigiDPS5600FieldNames.NutritionItem12Data1;
				case YapFieldNames.NutritionItem12Data2:
					return YapDigiDPS5600FieldNames.NutritionItem12Data2;
				case YapFieldNames.NutritionItem13Data1:
					return YapDigiDPS5600FieldNames.NutritionItem13Data1;
				case YapFieldNames.NutritionItem13Data2:
					return YapDigiDPS5600FieldNames.NutritionItem13Data2;
				case YapFieldNames.NutritionItem14Data1:
					return YapDigiDPS5600FieldNames.NutritionItem14Data1;
				case YapFieldNames.NutritionItem14Data2:
					return YapDigiDPS5600FieldNames.NutritionItem14Data2;
				case YapFieldNames.NutritionItem15Data1:
					return YapDigiDPS5600FieldNames.NutritionItem15Data1;
				case YapFieldNames.NutritionItem15Data2:
					return YapDigiDPS5600FieldNames.NutritionItem15Data2;
				case YapFieldNames.NutritionItem16Data1:
					return YapDigiDPS5600FieldNames.NutritionItem16Data1;
				case YapFieldNames.NutritionItem16Data2:
					return YapDigiDPS5600FieldNames.NutritionItem16Data2;
				case YapFieldNames.NutritionItem17Data1:
					return YapDigiDPS5600FieldNames.NutritionItem17Data1;
				case YapFieldNames.NutritionItem17Data2:
					return YapDigiDPS5600FieldNames.NutritionItem17Data2;
				case YapFieldNames.NutritionItem18Data1:
					return YapDigiDPS5600FieldNames.NutritionItem18Data1;
				case YapFieldNames.NutritionItem18Data2:
					return YapDigiDPS5600FieldNames.NutritionItem18Data2;
				case YapFieldNames.NutritionItem19Data1:
					return YapDigiDPS5600FieldNames.NutritionItem19Data1;
				case YapFieldNames.NutritionItem19Data2:
					return YapDigiDPS5600FieldNames.NutritionItem19Data2;
				case YapFieldNames.NutritionItem20Data1:
					return YapDigiDPS5600FieldNames.NutritionItem20Data1;
				case YapFieldNames.NutritionItem20Data2:
					return YapDigiDPS5600FieldNames.NutritionItem20Data2;
				case YapFieldNames.NutritionItem21Data1:
					return YapDigiDPS5600FieldNames.NutritionItem21Data1;
				case YapFieldNames.NutritionItem21Data2:
					return YapDigiDPS5600FieldNames.NutritionItem21Data2;
				case YapFieldNames.NutritionItem22Data1:
					return YapDigiDPS5600FieldNames.NutritionItem22Data1;
				case YapFieldNames.NutritionItem22Data2:
					return YapDigiDPS5600FieldNames.NutritionItem22Data2;
				case YapFieldNames.NutritionItem23Data1:
					return YapDigiDPS5600FieldNames.NutritionItem23Data1;
				case YapFieldNames.NutritionItem23Data2:
					return YapDigiDPS5600FieldNames.NutritionItem23Data2;
				case YapFieldNames.NutritionItem24Data1:
					return YapDigiDPS5600FieldNames.NutritionItem24Data1;
				case YapFieldNames.NutritionItem24Data2:
					return YapDigiDPS5600FieldNames.NutritionItem24Data2;
				case YapFieldNames.NutritionItem25Data1:
					return YapDigiDPS5600FieldNames.NutritionItem25Data1;
				case YapFieldNames.NutritionItem25Data2:
					return YapDigiDPS5600FieldNames.NutritionItem25Data2;
				case YapFieldNames.NutritionItem26Data1:
					return YapDigiDPS5600FieldNames.NutritionItem26Data1;
				case YapFieldNames.NutritionItem26Data2:
					return YapDigiDPS5600FieldNames.NutritionItem26Data2;
				case YapFieldNames.NutritionItem27Data1:
					return YapDigiDPS5600FieldNames.NutritionItem27Data1;
				case YapFieldNames.NutritionItem27Data2:
					return YapDigiDPS5600FieldNames.NutritionItem27Data2;
				case YapFieldNames.NutritionItem28Data1:
					return YapDigiDPS5600FieldNames.NutritionItem28Data1;
				case YapFieldNames.NutritionItem28Data2:
					return YapDigiDPS5600FieldNames.NutritionItem28Data2;
				case YapFieldNames.NutritionItem29Data1:
					return YapDigiDPS5600FieldNames.NutritionItem29Data1;
				case YapFieldNames.NutritionItem29Data2:
					return YapDigiDPS5600FieldNames.NutritionItem29Data2;
				case YapFieldNames.NutritionItem30Data1:
					return YapDigiDPS5600FieldNames.NutritionItem30Data1;
				case YapFieldNames.NutritionItem30Data2:
					return YapDigiDPS5600FieldNames.NutritionItem30Data2;
				case YapFieldNames.NutritionItem31Data1:
					return YapDigiDPS5600FieldNames.NutritionItem31Data1;
				case YapFieldNames.NutritionItem31Data2:
					return YapDigiDPS5600FieldNames.NutritionItem31Data2;
				case YapFieldNames.NutritionItem32Data1:
					return YapDigiDPS5600FieldNames.NutritionItem32Data1;
				case YapFieldNames.NutritionItem32Data2:
					return YapDigiDPS5600FieldNames.NutritionItem32Data2;
				case YapFieldNames.NutritionItem33Data1:
					return YapDigiDPS5600FieldNames.NutritionItem33Data1;
				case YapFieldNames.NutritionItem33Data2:
					return YapDigiDPS5600FieldNames.NutritionItem33Data2;
				case YapFieldNames.NutritionItem34Data1:
					return YapDigiDPS5600FieldNames.NutritionItem34Data1;
				case YapFieldNames.NutritionItem34Data2:
					return YapDigiDPS5600FieldNames.NutritionItem34Data2;
				case YapFieldNames.NutritionItem35Data1:
					return YapDigiDPS5600FieldNames.NutritionItem35Data1;
				case YapFieldNames.NutritionItem35Data2:
					return YapDigiDPS5600FieldNames.NutritionItem35Data2;
				case YapFieldNames.NutritionItem36Data1:
					return YapDigiDPS5600FieldNames.NutritionItem36Data1;
				case YapFieldNames.NutritionItem36Data2:
					return YapDigiDPS5600FieldNames.NutritionItem36Data2;
				case YapFieldNames.NutritionItem37Data1:
					return YapDigiDPS5600FieldNames.NutritionItem37Data1;
				case YapFieldNames.NutritionItem37Data2:
					return YapDigiDPS5600FieldNames.NutritionItem37Data2;
				case YapFieldNames.NutritionItem38Data1:
					return YapDigiDPS5600FieldNames.NutritionItem38Data1;
				case YapFieldNames.NutritionItem38Data2:
					return YapDigiDPS5600FieldNames.NutritionItem38Data2;
				case YapFieldNames.NutritionItem39Data1:
					return YapDigiDPS5600FieldNames.NutritionItem39Data1;
				case YapFieldNames.NutritionItem39Data2:
					return YapDigiDPS5600FieldNames.NutritionItem39Data2;
				case YapFieldNames.NutritionItem40Data1:
					return YapDigiDPS5600FieldNames.NutritionItem40Data1;
				case YapFieldNames.NutritionItem40Data2:
					return YapDigiDPS5600FieldNames.NutritionItem40Data2;
				case YapFieldNames.NutritionItem41Data1:
					return YapDigiDPS5600FieldNames.NutritionItem41Data1;
				case YapFieldNames.NutritionItem41Data2:
					return YapDigiDPS5600FieldNames.NutritionItem41Data2;
				case YapFieldNames.NutritionItem42Data1:
					return YapDigiDPS5600FieldNames.NutritionItem42Data1;
				case YapFieldNames.NutritionItem42Data2:
					return YapDigiDPS5600FieldNames.NutritionItem42Data2;
				case YapFieldNames.NutritionItem43Data1:
					return YapDigiDPS5600FieldNames.NutritionItem43Data1;
				case YapFieldNames.NutritionItem43Data2:
					return YapDigiDPS5600FieldNames.NutritionItem43Data2;
				case YapFieldNames.NutritionItem44Data1:
					return YapDigiDPS5600FieldNames.NutritionItem44Data1;
				case YapFieldNames.NutritionItem44Data2:
					return YapDigiDPS5600FieldNames.NutritionItem44Data2;
				case YapFieldNames.NutritionItem45Data1:
					return YapDigiDPS5600FieldNames.NutritionItem45Data1;
				case YapFieldNames.NutritionItem45Data2:
					return YapDigiDPS5600FieldNames.NutritionItem45Data2;
				case YapFieldNames.NutritionItem46Data1:
					return YapDigiDPS5600FieldNames.NutritionItem46Data1;
				case YapFieldNames.NutritionItem46Data2:
					return YapDigiDPS5600FieldNames.NutritionItem46Data2;
				case YapFieldNames.NutritionItem47Data1:
					return YapDigiDPS5600FieldNames.NutritionItem47Data1;
				case YapFieldNames.NutritionItem47Data2:
					return YapDigiDPS5600FieldNames.NutritionItem47Data2;
				case YapFieldNames.NutritionItem48Data1:
					return YapDigiDPS5600FieldNames.NutritionItem48Data1;
				case YapFieldNames.NutritionItem48Data2:
					return YapDigiDPS5600FieldNames.NutritionItem48Data2;
				case YapFieldNames.NutritionItem49Data1:
					return YapDigiDPS5600FieldNames.NutritionItem49Data1;
				case YapFieldNames.NutritionItem49Data2:
					return YapDigiDPS5600FieldNames.NutritionItem49Data2;
				// The totals fields and the internal date and time close the table. Every case
				// above returns directly, so control reaches the final return only for a value
				// that has no case.
				case YapFieldNames.SubTotalOrGrandTotalWeight:
					return YapDigiDPS5600FieldNames.SubTotalOrGrandTotalWeight;
				case YapFieldNames.PackCountOfSubOrGrandTotal:
					return YapDigiDPS5600FieldNames.PackCountOfSubOrGrandTotal;
				case YapFieldNames.SubTotalLabelCount:
					return YapDigiDPS5600FieldNames.SubTotalLabelCount;
				case YapFieldNames.SubTotalOrGrandTotalPrice:
					return YapDigiDPS5600FieldNames.SubTotalOrGrandTotalPrice;
				case YapFieldNames.InternalDate:
					return YapDigiDPS5600FieldNames.InternalDate;
				case YapFieldNames.InternalTime:
					return YapDigiDPS5600FieldNames.InternalTime;
			}
			// Fallback for any name without a case, including integers cast to YapFieldNames that
			// match no member. It is the zero value of YapDigiDPS5600FieldNames, whichever member
			// that happens to be.
			return default(YapDigiDPS5600FieldNames);
		}
		
		/// <summary>
		/// Reverse of ToDps5600FieldName, again by explicit case. No case returns PackageNumber or
		/// ProductionDate, so PackedDate always comes back as PackedDate. Any value that is not
		/// listed returns PLUNumber.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected YapFieldNames ToYapFieldName(YapDigiDPS5600FieldNames f)
		{
			// Each DPS5600 member listed here appears once, so no input has two possible results.
			// A member added to the DPS5600 field enum needs a case here, or it will read back as
			// PLUNumber.
			switch (f)
			{
				case YapDigiDPS5600FieldNames.CommodityName:
					return YapFieldNames.CommodityName;
				case YapDigiDPS5600FieldNames.Ingredient:
					return YapFieldNames.Ingredient;
				case YapDigiDPS5600FieldNames.ShopName:
					return YapFieldNames.ShopName;
				case YapDigiDPS5600FieldNames.SpecialMessage:
					return YapFieldNames.SpecialMessage;
				case YapDigiDPS5600FieldNames.PlaceOfOrigin:
					return YapFieldNames.PlaceOfOrigin;
				case YapDigiDPS5600FieldNames.Price:
					return YapFieldNames.Price;
				case YapDigiDPS5600FieldNames.PackedDate:
					return YapFieldNames.PackedDate;
				case YapDigiDPS5600FieldNames.PackedTime:
					return YapFieldNames.PackedTime;
				case YapDigiDPS5600FieldNames.FixedText1:
					return YapFieldNames.FixedText1;
				case YapDigiDPS5600FieldNames.FixedText2:
					return YapFieldNames.FixedText2;
				case YapDigiDPS5600FieldNames.FixedText3:
					return YapFieldNames.FixedText3;
				case YapDigiDPS5600FieldNames.FixedText4:
					return YapFieldNames.FixedText4;
				case YapDigiDPS5600FieldNames.FixedText5:
					return YapFieldNames.FixedText5;
				case YapDigiDPS5600FieldNames.FixedText6:
					return YapFieldNames.FixedText6;
				case YapDigiDPS5600FieldNames.FixedText7:
					return YapFieldNames.FixedText7;
				case YapDigiDPS5600FieldNames.FixedText8:
					return YapFieldNames.FixedText8;
				case YapDigiDPS5600FieldNames.FixedText9:
					return YapFieldNames.FixedText9;
				case YapDigiDPS5600FieldNames.FixedText10:
					return YapFieldNames.FixedText10;
				case YapDigiDPS5600FieldNames.FixedText11:
					return YapFieldNames.FixedText11;
				case YapDigiDPS5600FieldNames.FixedText12:
					return YapFieldNames.FixedText12;
				case YapDigiDPS5600FieldNames.FixedText13:
					return YapFieldNames.FixedText13;
				case YapDigiDPS5600FieldNames.FixedText14:
					return YapFieldNames.FixedText14;
				case YapDigiDPS5600FieldNames.FixedText15:
					return YapFieldNames.FixedText15;
				case YapDigiDPS5600FieldNames.FixedText16:
					return YapFieldNames.FixedText16;
				case YapDigiDPS5600FieldNames.FixedText17:
					return YapFieldNames.FixedText17;
				case YapDigiDPS5600FieldNames.FixedText18:
					return YapFieldNames.FixedText18;
				case YapDigiDPS5600FieldNames.FixedText19:
					return YapFieldNames.FixedText19;
				case YapDigiDPS5600FieldNames.FixedText20:
					return YapFieldNames.FixedText20;
				case YapDigiDPS5600FieldNames.PLUText1:
					return YapFieldNames.PLUText1;
				case YapDigiDPS5600FieldNames.PLUText2:
					return YapFieldNames.PLUText2;
				case YapDigiDPS5600FieldNames.PLUText3:
					return YapFieldNames.PLUText3;
				case YapDigiDPS5600FieldNames.PLUText4:
					return YapFieldNames.PLUText4;
				case YapDigiDPS5600FieldNames.PLUText5:
					return YapFieldNames.PLUText5;
				case YapDigiDPS5600FieldNames.PLUText6:
					return YapFieldNames.PLUText6;
				case YapDigiDPS5600FieldNames.PLUText7:
					return YapFieldNames.PLUText7;
				case YapDigiDPS5600FieldNames.PLUText8:
					return YapFieldNames.PLUText8;
				case YapDigiDPS5600FieldNames.PLUText9:
					return YapFieldNames.PLUText9;
				case YapDigiDPS5600FieldNames.PLUText10:
					return YapFieldNames.PLUText10;
				case YapDigiDPS5600FieldNames.PLUText11:
					return YapFieldNames.PLUText11;
				case YapDigiDPS5600FieldNames.PLUText12:
					return YapFieldNames.PLUText12;
				case YapDigiDPS5600FieldNames.PLUText13:
					return YapFieldNames.PLUText13;
				case YapDigiDPS5600FieldNames.PLUText14:
					return YapFieldNames.PLUText14;
				case YapDigiDPS5600FieldNames.PLUText15:
					return YapFieldNames.PLUText15;
				case YapDigiDPS5600FieldNames.PLUText16:
					return YapFieldNames.PLUText16;
				case YapDigiDPS5600FieldNames.PLUText17:
					return YapFieldNames.PLUText17;
				case YapDigiDPS5600FieldNames.PLUText18:
					return YapFieldNames.PLUText18;
				case YapDigiDPS5600FieldNames.PLUText19:
					return YapFieldNames.PLUText19;
				case YapDigiDPS5600FieldNames.PLUText20:
					return YapFieldNames.PLUText20;
				case YapDigiDPS5600FieldNames.Barcode1:
					return YapFieldNames.Barcode1;
				case YapDigiDPS5600FieldNames.Barcode2:
					return YapFieldNames.Barcode2;
				case YapDigiDPS5600FieldNames.Barcode3:
					return YapFieldNames.Barcode3;
				case YapDigiDPS5600FieldNames.Barcode4:
					return YapFieldNames.Barcode4;
				case YapDigiDPS5600FieldNames.Barcode5:
					return YapFieldNames.Barcode5;
				case YapDigiDPS5600FieldNames.Box1:
					return YapFieldNames.Box1;
				case YapDigiDPS5600FieldNames.Box2:
					return YapFieldNames.Box2;
				case YapDigiDPS5600FieldNames.Box3:
					return YapFieldNames.Box3;
				case YapDigiDPS5600FieldNames.Box4:
					return YapFieldNames.Box4;
				case YapDigiDPS5600FieldNames.Box5:
					return YapFieldNames.Box5;
				case YapDigiDPS5600FieldNames.Box6:
					return YapFieldNames.Box6;
				case YapDigiDPS5600FieldNames.Box7:
					return YapFieldNames.Box7;
				case YapDigiDPS5600FieldNames.Box8:
					return YapFieldNames.Box8;
				case YapDigiDPS5600FieldNames.Box9:
					return YapFieldNames.Box9;
				case YapDigiDPS5600FieldNames.Box10:
					return YapFieldNames.Box10;
				case YapDigiDPS5600FieldNames.RefferenceNumber:
					return YapFieldNames.RefferenceNumber;
				// The image groups appear here in the opposite order from the forward table, which
				// does not change the result. Slot numbers are preserved in the same way, so
				// FixedImage4 becomes FixedImage4.
				case YapDigiDPS5600FieldNames.FixedImage1:
					return YapFieldNames.FixedImage1;
				case YapDigiDPS5600FieldNames.FixedImage2:
					return YapFieldNames.FixedImage2;
				case YapDigiDPS5600FieldNames.FixedImage3:
					return YapFieldNames.FixedImage3;
				case YapDigiDPS5600FieldNames.FixedImage4:
					return YapFieldNames.FixedImage4;
				case YapDigiDPS5600FieldNames.FixedImage5:
					return YapFieldNames.FixedImage5;
				case YapDigiDPS5600FieldNames.FixedImage6:
					return YapFieldNames.FixedImage6;
				case YapDigiDPS5600FieldNames.FixedImage7:
					return YapFieldNames.FixedImage7;
				case YapDigiDPS5600FieldNames.FixedImage8:
					return YapFieldNames.FixedImage8;
				case YapDigiDPS5600FieldNames.FixedImage9:
					return YapFieldNames.FixedImage9;
				case YapDigiDPS5600FieldNames.FixedImage10:
					return YapFieldNames.FixedImage10;
				case YapDigiDPS5600FieldNames.MultiImage1:
					return YapFieldNames.MultiImage1;
				case YapDigiDPS5600FieldNames.MultiImage2:
					return YapFieldNames.MultiImage2;
				case YapDigiDPS5600FieldNames.MultiImage3:
					return YapFieldNames.MultiImage3;
				case YapDigiDPS5600FieldNames.MultiImage4:
					return YapFieldNames.MultiImage4;
				case YapDigiDPS5600FieldNames.MultiImage5:
					return YapFieldNames.MultiImage5;
				case YapDigiDPS5600FieldNames.MultiImage6:
					return YapFieldNames.MultiImage6;
				case YapDigiDPS5600FieldNames.MultiImage7:
					return YapFieldNames.MultiImage7;
				case YapDigiDPS5600FieldNames.MultiImage8:
					return YapFieldNames.MultiImage8;
				case YapDigiDPS5600FieldNames.MultiImage9:
					return YapFieldNames.MultiImage9;
				case YapDigiDPS5600FieldNames.MultiImage10:
					return YapFieldNames.MultiImage10;
				case YapDigiDPS5600FieldNames.AdvertisingMessage:
					return YapFieldNames.AdvertisingMessage;
				case YapDigiDPS5600FieldNames.PLUNumber:
					return YapFieldNames.PLUNumber;
				case YapDigiDPS5600FieldNames.Weight:
					return YapFieldNames.Weight;
				case YapDigiDPS5600FieldNames.Quantity:
					return YapFieldNames.Quantity;
				case YapDigiDPS5600FieldNames.QuantityUnit:
					return YapFieldNames.QuantityUnit;
				case YapDigiDPS5600FieldNames.UnitPrice:
					return YapFieldNames.UnitPrice;
				case YapDigiDPS5600FieldNames.PriceBeforeDiscount:
					return YapFieldNames.PriceBeforeDiscount;
				case YapDigiDPS5600FieldNames.UnitPriceBeforeDiscount:
					return YapFieldNames.UnitPriceBeforeDiscount;
				case YapDigiDPS5600FieldNames.DiscountAmount:
					return YapFieldNames.DiscountAmount;
				case YapDigiDPS5600FieldNames.SecondaryPrice:
					return YapFieldNames.SecondaryPrice;
				case YapDigiDPS5600FieldNames.SecondaryUnitPrice:
					return YapFieldNames.SecondaryUnitPrice;
				case YapDigiDPS5600FieldNames.SellByDate:
					return YapFieldNames.SellByDate;
				case YapDigiDPS5600FieldNames.SellByTime:
					return YapFieldNames.SellByTime;
				case YapDigiDPS5600FieldNames.TasteByDate:
					return YapFieldNames.TasteByDate;
				case YapDigiDPS5600FieldNames.Tare:
					return YapFieldNames.Tare;
				case YapDigiDPS5600FieldNames.AveragePrice:
					return YapFieldNames.AveragePrice;
				case YapDigiDPS5600FieldNames.AverageWeight:
					return YapFieldNames.AverageWeight;
				case YapDigiDPS5600FieldNames.SlaughterHouse:
					return YapFieldNames.SlaughterHouse;
				case YapDigiDPS5600FieldNames.SlaughteredInCountry:
					return YapFieldNames.SlaughteredInCountry;
				case YapDigiDPS5600FieldNames.CuttingHouse1:
					return YapFieldNames.CuttingHouse1;
				case YapDigiDPS5600FieldNames.CuttingIn1:
					return YapFieldNames.CuttingIn1;
				case YapDigiDPS5600FieldNames.CountryOfOrigin:
					return YapFieldNames.CountryOfOrigin;
				case YapDigiDPS5600FieldNames.BornInCountry:
					return YapFieldNames.BornInCountry;
				case YapDigiDPS5600FieldNames.RaisedInCountry1:
					return YapFieldNames.RaisedInCountry1;
				case YapDigiDPS5600FieldNames.Kind:
					return YapFieldNames.Kind;
				case YapDigiDPS5600FieldNames.Category:
					return YapFieldNames.Category;
				case YapDigiDPS5600FieldNames.Race1:
					return YapFieldNames.Race1;
				case YapDigiDPS5600FieldNames.GTIN:
					return YapFieldNames.GTIN;
				case YapDigiDPS5600FieldNames.TraceabilityNumber:
					return YapFieldNames.TraceabilityNumber;
				case YapDigiDPS5600FieldNames.LotNumber:
					return YapFieldNames.LotNumber;
				case YapDigiDPS5600FieldNames.ProductionNumber:
					return YapFieldNames.ProductionNumber;
				case YapDigiDPS5600FieldNames.ProductionCode:
					return YapFieldNames.ProductionCode;
				case YapDigiDPS5600FieldNames.PreservedTemperature:
					return YapFieldNames.PreservedTemperature;
				// This is the same 98-case nutrition block as the forward table, run in reverse.
				// Item and data numbers are preserved, so NutritionItem30Data1 becomes
				// NutritionItem30Data1.
				case YapDigiDPS5600FieldNames.NutritionItem1Data1:
					return YapFieldNames.NutritionItem1Data1;
				case YapDigiDPS5600FieldNames.NutritionItem1Data2:
					return YapFieldNames.NutritionItem1Data2;
				case YapDigiDPS5600FieldNames.NutritionItem2Data1:
					return YapFieldNames.NutritionItem2Data1;
				case YapDigiDPS5600FieldNames.NutritionItem2Data2:
					return YapFieldNames.NutritionItem2Data2;
				case YapDigiDPS5600FieldNames.NutritionItem3Data1:
					return YapFieldNames.NutritionItem3Data1;
				case YapDigiDPS5600FieldNames.NutritionItem3Data2:
					return YapFieldNames.NutritionItem3Data2;
				case YapDigiDPS5600FieldNames.NutritionItem4Data1:
					return YapFieldNames.NutritionItem4Data1;
				case YapDigiDPS5600FieldNames.NutritionItem4Data2:
					return YapFieldNames.NutritionItem4Data2;
				case YapDigiDPS5600FieldNames.NutritionItem5Data1:
					return YapFieldNames.NutritionItem5Data1;
				case YapDigiDPS5600FieldNames.NutritionItem5Data2:
					return YapFieldNames.NutritionItem5Data2;
				case YapDigiDPS5600FieldNames.NutritionItem6Data1:
					return YapFieldNames.NutritionItem6Data1;
				case YapDigiDPS5600FieldNames.NutritionItem6Data2:
					return YapFieldNames.NutritionItem6Data2;
				case YapDigiDPS5600FieldNames.NutritionItem7Data1:
					return YapFieldNames.NutritionItem7Data1;
				case YapDigiDPS5600FieldNames.NutritionItem7Data2:
					return YapFieldNames.NutritionItem7Data2;
				case YapDigiDPS5600FieldNames.NutritionItem8Data1:
					return YapFieldNames.NutritionItem8Data1;
				case YapDigiDPS5600FieldNames.NutritionItem8Data2:
					return YapFieldNames.NutritionItem8Data2;
				case YapDigiDPS5600FieldNames.NutritionItem9Data1:
					return YapFieldNames.NutritionItem9Data1;
				case YapDigiDPS5600FieldNames.NutritionItem9Data2:
					return YapFieldNames.NutritionItem9Data2;
				case YapDigiDPS5600FieldNames.NutritionItem10Data1:
					return YapFieldNames.NutritionItem10Data1;
				case YapDigiDPS5600FieldNames.NutritionItem10Data2:
					return YapFieldNames.NutritionItem10Data2;
				case YapDigiDPS5600FieldNames.NutritionItem11Data1:
					return YapFieldNames.NutritionItem11Data1;
				case YapDigiDPS5600FieldNames.NutritionItem11Data2:
					return YapFieldNames.NutritionItem11Data2;
				case YapDigiDPS5600FieldNames.NutritionItem12Data1:
					return YapFieldNames.NutritionItem12Data1;
				case YapDigiDPS5600FieldNames.NutritionItem12Data2:
					return YapFieldNames.NutritionItem12Data2;
				case YapDigiDPS5600FieldNames.NutritionItem13Data1:
					return YapFieldNames.NutritionItem13Data1;
				case YapDigiDPS5600FieldNames.NutritionItem13Data2:
					return YapFieldNames.NutritionItem13Data2;
				case YapDigiDPS5600FieldNames.NutritionItem14Data1:
					return YapFieldNames.NutritionItem14Data1;
				case YapDigiDPS5600FieldNames.NutritionItem14Data2:
					return YapFieldNames.NutritionItem14Data2;
				case YapDigiDPS5600FieldNames.NutritionItem15Data1:
					return YapFieldNames.NutritionItem15Data1;
				case YapDigiDPS5600FieldNames.NutritionItem15Data2:
					return YapFieldNames.NutritionItem15Data2;
				case YapDigiDPS5600FieldNames.NutritionItem16Data1:
					return YapFieldNames.NutritionItem16Data1;
				case YapDigiDPS5600FieldNames.NutritionItem16Data2:
					return YapFieldNames.NutritionItem16Data2;
				case YapDigiDPS5600FieldNames.NutritionItem17Data1:
					return YapFieldNames.NutritionItem17Data1;
				case YapDigiDPS5600FieldNames.NutritionItem17Data2:
					return YapFieldNames.NutritionItem17Data2;
				case YapDigiDPS5600FieldNames.NutritionItem18Data1:
					return YapFieldNames.NutritionItem18Data1;
				case YapDigiDPS5600FieldNames.NutritionItem18Data2:
					return YapFieldNames.NutritionItem18Data2;
				case YapDigiDPS5600FieldNames.NutritionItem19Data1:
					return YapFieldNames.NutritionItem19Data1;
				case YapDigiDPS5600FieldNames.NutritionItem19Data2:
					return YapFieldNames.NutritionItem19Data2;
				case YapDigiDPS5600FieldNames.NutritionItem20Data1:
					return YapFieldNames.NutritionItem20Data1;
				case YapDigiDPS5600FieldNames.NutritionItem20Data2:
					return YapFieldNames.NutritionItem20Data2;
				case YapDigiDPS5600FieldNames.NutritionItem21Data1:
					return YapFieldNames.NutritionItem21Data1;
				case YapDigiDPS5600FieldNames.NutritionItem21Data2:
					return YapFieldNames.NutritionItem21Data2;
				case YapDigiDPS5600FieldNames.NutritionItem22Data1:
					return YapFieldNames.NutritionItem22Data1;
				case YapDigiDPS5600FieldNames.NutritionItem22Data2:
					return YapFieldNames.NutritionItem22Data2;
				case YapDigiDPS5600FieldNames.NutritionItem23Data1:
					return YapFieldNames.NutritionItem23Data1;
				case YapDigiDPS5600FieldNames.NutritionItem23Data2:
					return YapFieldNames.NutritionItem23Data2;
				case YapDigiDPS5600FieldNames.NutritionItem24Data1:
					return YapFieldNames.NutritionItem24Data1;
				case YapDigiDPS5600FieldNames.NutritionItem24Data2:
					return YapFieldNames.NutritionItem24Data2;
				case YapDigiDPS5600FieldNames.NutritionItem25Data1:
					return YapFieldNames.NutritionItem25Data1;
				case YapDigiDPS5600FieldNames.NutritionItem25Data2:
					return YapFieldNames.NutritionItem25Data2;
				case YapDigiDPS5600FieldNames.NutritionItem26Data1:
					return YapFieldNames.NutritionItem26Data1;
				case YapDigiDPS5600FieldNames.NutritionItem26Data2:
					return YapFieldNames.NutritionItem26Data2;
				case YapDigiDPS5600FieldNames.NutritionItem27Data1:
					return YapFieldNames.NutritionItem27Data1;
				case YapDigiDPS5600FieldNames.NutritionItem27Data2:
					return YapFieldNames.NutritionItem27Data2;
				case YapDigiDPS5600FieldNames.NutritionItem28Data1:
					return YapFieldNames.NutritionItem28Data1;
				case YapDigiDPS5600FieldNames.NutritionItem28Data2:
					return YapFieldNames.NutritionItem28Data2;
				case YapDigiDPS5600FieldNames.NutritionItem29Data1:
					return YapFieldNames.NutritionItem29Data1;
				case YapDigiDPS5600FieldNames.NutritionItem29Data2:
					return YapFieldNames.NutritionItem29Data2;
				case YapDigiDPS5600FieldNames.NutritionItem30Data1:
					return YapFieldNames.NutritionItem30Data1;
				case YapDigiDPS5600FieldNames.NutritionItem30Data2:
					return YapFieldNames.NutritionItem30Data2;
				case YapDigiDPS5600FieldNames.NutritionItem31Data1:
					return YapFieldNames.NutritionItem31Data1;
				case YapDigiDPS5600FieldNames.NutritionItem31Data2:
					return YapFieldNames.NutritionItem31Data2;
				case YapDigiDPS5600FieldNames.NutritionItem32Data1:
					return YapFieldNames.NutritionItem32Data1;
				case YapDigiDPS5600FieldNames.NutritionItem32Data2:
					return YapFieldNames.NutritionItem32Data2;
				case YapDigiDPS5600FieldNames.NutritionItem33Data1:
					return YapFieldNames.NutritionItem33Data1;
				case YapDigiDPS5600FieldNames.NutritionItem33Data2:
					return YapFieldNames.NutritionItem33Data2;
				case YapDigiDPS5600FieldNames.NutritionItem34Data1:
					return YapFieldNames.NutritionItem34Data1;
				case YapDigiDPS5600FieldNames.NutritionItem34Data2:
					return YapFieldNames.NutritionItem34Data2;
				case YapDigiDPS5600FieldNames.NutritionItem35Data1:
					return YapFieldNames.NutritionItem35Data1;
				case YapDigiDPS5600FieldNames.NutritionItem35Data2:
					return YapFieldNames.NutritionItem35Data2;
				case YapDigiDPS5600FieldNames.NutritionItem36Data1:
					return YapFieldNames.NutritionItem36Data1;
				case YapDigiDPS5600FieldNames.NutritionItem36Data2:
					return YapFieldNames.NutritionItem36Data2;
				case YapDigiDPS5600FieldNames.NutritionItem37Data1:
					return YapFieldNames.NutritionItem37Data1;
				case YapDigiDPS5600FieldNames.NutritionItem37Data2:
					return YapFieldNames.NutritionItem37Data2;
				case YapDigiDPS5600FieldNames.NutritionItem38Data1:
					return YapFieldNames.NutritionItem38Data1;
				case YapDigiDPS5600FieldNames.NutritionItem38Data2:
					return YapFieldNames.NutritionItem38Data2;
				case YapDigiDPS5600FieldNames.NutritionItem39Data1:
					return YapFieldNames.NutritionItem39Data1;
				case YapDigiDPS5600FieldNames.NutritionItem39Data2:
					return YapFieldNames.NutritionItem39Data2;
				case YapDigiDPS5600FieldNames.NutritionItem40Data1:
					return YapFieldNames.NutritionItem40Data1;
				case YapDigiDPS5600FieldNames.NutritionItem40Data2:
					return YapFieldNames.NutritionItem40Data2;
				case YapDigiDPS5600FieldNames.NutritionItem41Data1:
					return YapFieldNames.NutritionItem41Data1;
				case YapDigiDPS5600FieldNames.NutritionItem41Data2:
					return YapFieldNames.NutritionItem41Data2;
				case YapDigiDPS5600FieldNames.NutritionItem42Data1:
					return YapFieldNames.NutritionItem42Data1;
				case YapDigiDPS5600FieldNames.NutritionItem42Data2:
					return YapFieldNames.NutritionItem42Data2;
				case YapDigiDPS5600FieldNames.NutritionItem43Data1:
					return YapFieldNames.NutritionItem43Data1;
				case YapDigiDPS5600FieldNames.NutritionItem43Data2:
					return YapFieldNames.NutritionItem43Data2;
				case YapDigiDPS5600FieldNames.NutritionItem44Data1:
					return YapFieldNames.NutritionItem44Data1;
				case YapDigiDPS5600FieldNames.NutritionItem44Data2:
					return YapFieldNames.NutritionItem44Data2;
				case YapDigiDPS5600FieldNames.NutritionItem45Data1:
					return YapFieldNames.NutritionItem45Data1;
				case YapDigiDPS5600FieldNames.NutritionItem45Data2:
					return YapFieldNames.NutritionItem45Data2;
				case YapDigiDPS5600FieldNames.NutritionItem46Data1:
					return YapFieldNames.NutritionItem46Data1;
				case YapDigiDPS5600FieldNames.NutritionItem46Data2:
					return YapFieldNames.NutritionItem46Data2;
				case YapDigiDPS5600FieldNames.NutritionItem47Data1:
					return YapFieldNames.NutritionItem47Data1;
				case YapDigiDPS5600FieldNames.NutritionItem47Data2:
					return YapFieldNames.NutritionItem47Data2;
				case YapDigiDPS5600FieldNames.NutritionItem48Data1:
					return YapFieldNames.NutritionItem48Data1;
				case YapDigiDPS5600FieldNames.NutritionItem48Data2:
					return YapFieldNames.NutritionItem48Data2;
				case YapDigiDPS5600FieldNames.NutritionItem49Data1:
					return YapFieldNames.NutritionItem49Data1;
				case YapDigiDPS5600FieldNames.NutritionItem49Data2:
					return YapFieldNames.NutritionItem49Data2;
				case YapDigiDPS5600FieldNames.SubTotalOrGrandTotalWeight:
					return YapFieldNames.SubTotalOrGrandTotalWeight;
				case YapDigiDPS5600FieldNames.PackCountOfSubOrGrandTotal:
					return YapFieldNames.PackCountOfSubOrGrandTotal;
				case YapDigiDPS5600FieldNames.SubTotalLabelCount:
					return YapFieldNames.SubTotalLabelCount;
				case YapDigiDPS5600FieldNames.SubTotalOrGrandTotalPrice:
					return YapFieldNames.SubTotalOrGrandTotalPrice;
				case YapDigiDPS5600FieldNames.InternalDate:
					return YapFieldNames.InternalDate;
				case YapDigiDPS5600FieldNames.InternalTime:
					return YapFieldNames.InternalTime;
			}
			// Fallback for DPS5600 values with no case. They are reported as PLUNumber, which is
			// also what a genuine PLUNumber field returns, so the result alone does not show which
			// of the two the input was.
			return YapFieldNames.PLUNumber;
		}
		
		/// <summary>
		/// Returns the font code string for a generic font size. The ten listed sizes map to nine
		/// distinct codes, running from -892 up to -900 in steps of one, because ScaleX2Y2_S4 and
		/// ScaleX1Y2_S4 share -895. A size with no case gets -892, the same code as ScaleX1Y1_S1.
		/// This follows the pattern of ToDps5600FontSizeType, which also sends both S4 names to one
		/// target and falls back to the ScaleX1Y1_S1 result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetFontSizeCode(YapFontSizeTypes f)
		{			
			switch (f)
			{
				case YapFontSizeTypes.ScaleX1Y1_S1:
					return "-892";
				case YapFontSizeTypes.ScaleX1Y2_S2:
					return "-893";
				case YapFontSizeTypes.ScaleX1Y3_S3:
					return "-894";
				case YapFontSizeTypes.ScaleX2Y2_S4:
					return "-895";
				// A second generic name shares -895 with the case above, so both scales produce
				// the same code. ToDps5600FontSizeType likewise sends both of them to S5.
				case YapFontSizeTypes.ScaleX1Y2_S4:
					return "-895";
				// From this case on, the medium sizes continue the sequence one step at a time:
				// Medium1 is -896 and Medium5 is -900.
				case YapFontSizeTypes.ScaleX2Y3_Medium1:
					return "-896";
				case YapFontSizeTypes.ScaleX2Y4_Medium2:
					return "-897";
				case YapFontSizeTypes.ScaleX3Y2_Medium3:
					return "-898";
				case YapFontSizeTypes.ScaleX3Y3_Medium4:
					return "-899";
				case YapFontSizeTypes.ScaleX3Y4_Medium5:
					return "-900";
			}
			// Any unlisted size, including an integer cast to the enum that matches no member,
			// gets the same code as ScaleX1Y1_S1 rather than an error.
			return "-892";
		}
		
		/// <summary>
		/// Maps the generic rotation onto the DPS5600 angle enum. Only 90, 180 and 270 have cases.
		/// Every other YapAngleTypes value, and any out-of-range integer cast to it, results in
		/// Angle0 rather than an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected YapDigiDPS5600AngleTypes ToDps5600AngleType(YapAngleTypes d)
		{
			switch (d)
			{
				case YapAngleTypes.Angle90:
					return YapDigiDPS5600AngleTypes.Angle90;
				case YapAngleTypes.Angle180:
					return YapDigiDPS5600AngleTypes.Angle180;
				case YapAngleTypes.Angle270:
					return YapDigiDPS5600AngleTypes.Angle270;
			}
			return YapDigiDPS5600AngleTypes.Angle0;
		}
		
		/// <summary>
		/// Collapses status types into four integer categories. None gives 0; LmtAlarm, LmtSetting
		/// and LmtPreset give 3; ZeroLimit, UpperLimit and UnderLimit give 2; every other status
		/// gives 1. For example, UpperLimit returns 2 and LmtPreset returns 3. Because 1 is the
		/// fallback, a status type added without a case here is counted in category 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected int GetStatusCategory(YapStatusTypes s)
		{
			switch (s)
			{
				case YapStatusTypes.None:
					return 0;
				// Stacked case labels share one return. Adding a label to a group moves that
				// status into the group's category, without touching the other groups.
				case YapStatusTypes.LmtAlarm:
				case YapStatusTypes.LmtSetting:
				case YapStatusTypes.LmtPreset:
					return 3;
				case YapStatusTypes.ZeroLimit:
				case YapStatusTypes.UpperLimit:
				case YapStatusTypes.UnderLimit:
					return 2;
			}
			// Reached by any status that matches no label above, so category 1 is whatever is left
			// after None and the two limit groups.
			return 1;
		}
		
		/// <summary>
		/// スケール 判定用
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected YapDigiDPS5600FontSizeTypes ToDps5600FontSizeType(YapFontSizeTypes f)
		{
			// Maps generic font sizes onto DPS5600 size members. The S1 to S3 names and the
			// Medium1 to Medium5 names keep their numbers (S1 to S3, M1 to M5). Feeding the same
			// input to GetFontSizeCode lands on the matching code; for example, ScaleX3Y3_Medium4
			// gives M4 here and -899 there.
			switch (f) {
				case YapFontSizeTypes.ScaleX1Y1_S1:
					return YapDigiDPS5600FontSizeTypes.S1;
				case YapFontSizeTypes.ScaleX1Y2_S2:
					return YapDigiDPS5600FontSizeTypes.S2;
				case YapFontSizeTypes.ScaleX1Y3_S3:
					return YapDigiDPS5600FontSizeTypes.S3;
				// Both generic S4 names return S5, which matches their shared -895 in
				// GetFontSizeCode.
				case YapFontSizeTypes.ScaleX2Y2_S4:
					return YapDigiDPS5600FontSizeTypes.S5;
				case YapFontSizeTypes.ScaleX1Y2_S4:
					return YapDigiDPS5600FontSizeTypes.S5;
				case YapFontSizeTypes.ScaleX2Y3_Medium1:
					return YapDigiDPS5600FontSizeTypes.M1;
				case YapFontSizeTypes.ScaleX2Y4_Medium2:
					return YapDigiDPS5600FontSizeTypes.M2;
				case YapFontSizeTypes.ScaleX3Y2_Medium3:
					return YapDigiDPS5600FontSizeTypes.M3;
				case YapFontSizeTypes.ScaleX3Y3_Medium4:
					return YapDigiDPS5600FontSizeTypes.M4;
				case YapFontSizeTypes.ScaleX3Y4_Medium5:
					return YapDigiDPS5600FontSizeTypes.M5;
			}
			// An unlisted size falls back to S1, the same result as ScaleX1Y1_S1 and consistent
			// with the -892 fallback in GetFontSizeCode.
			return YapDigiDPS5600FontSizeTypes.S1;
		}

		/// <summary>
		/// バーコード判定用
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected YapDigiDPS5600BarcodeTypes ToDps5600BarcodeType(YapBarcodeTypes f)
		{
			// Six generic barcode types have cases. Code128, Ean13, Ean8 and Itf map to the
			// members of the matching name, while the two GS1 types map to DPS5600 members named
			// differently.
			switch (f)
			{
				case YapBarcodeTypes.Code128:
					return YapDigiDPS5600BarcodeTypes.Code128;
				// Gs1128 maps to EAN128. Unlisted types get the same value at the end of the
				// method, so they are handled exactly like Gs1128.
				case YapBarcodeTypes.Gs1128:
					return YapDigiDPS5600BarcodeTypes.EAN128;
				case YapBarcodeTypes.Ean13:
					return YapDigiDPS5600BarcodeTypes.EAN13;
				case YapBarcodeTypes.Ean8:
					return YapDigiDPS5600BarcodeTypes.EAN8;
				// Gs1Databar has only one target, the expanded stacked DataBar member, so no other
				// DataBar variant can be selected through this table.
				case YapBarcodeTypes.Gs1Databar:
					return YapDigiDPS5600BarcodeTypes.GS1DataBarExpandedStacked;
				case YapBarcodeTypes.Itf:
					return YapDigiDPS5600BarcodeTypes.ITF;
			}
			// Fallback for barcode types without a case, including out-of-range integers cast to
			// the enum. They become EAN128 rather than raising an error.
			return YapDigiDPS5600BarcodeTypes.EAN128;
		}

	}
}
