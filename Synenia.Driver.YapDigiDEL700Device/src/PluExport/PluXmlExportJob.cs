/*
 * Converts one PLU record into an XML data packet and writes it to the output stream in the
 * device's code page. ProcessJob builds a Write root holding a DATAPACKET. Its METADATA declares
 * every column with a type and sometimes a width, and its ROWDATA holds a single ROW whose
 * attributes fill those columns from the PLU file or with fixed defaults. The PLU lists (commodity
 * texts, linked texts and images) are cut or padded to fixed slot counts, with empty strings or -1
 * in unused slots. Line breaks in text travel through a placeholder that survives XML escaping and
 * is restored in the final text. The constructor only hands the device to the base job, and the
 * base job's Device supplies the code page.
 */
using System;

using System.Xml.Linq;

using System.IO;

using System.Text;


using Synenia.Driver.YapDigiDevice;

using Synenia.Driver.YapDigiFiles;

using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

using Synenia.Driver.YapDigiDEL700Device.Jobs;



namespace PluExport

{
	/// <summary>

	/// The create PLU job for a Digi DEL 700 device.

	/// </summary>

	internal sealed class PluXmlExportJob : YapDigiDEL700AbstractEncodeJob

	{

		/// <summary>

		/// Initializes a new instance of the PluXmlExportJob class.

		/// </summary>

		/// <param name="device">The device.</param>

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public PluXmlExportJob(YapDigiAbstractDevice device) :

			base(device)

		{
		}



		/// <summary>

		/// Processes the job controlling the whole communication process.

		/// </summary>

		/// <param name="i">The file to process.</param>

		/// <param name="o">The output stream where the file should be written.</param>

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		public override void ProcessJob(YapDigiAbstractFile i, System.IO.Stream o)

		{
			// The cast uses as, so a file of any other type leaves plu null, and the first member
			// read (PLUNumber for the row) then throws NullReferenceException. Callers must pass a
			// YapDigiPLUFile.
			YapDigiPLUFile plu = i as YapDigiPLUFile;
			// The root Write element with set=NewPlu wraps the whole packet. The declaration
			// stored here is printed separately when the text is written out.
			XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
				new XElement("Write", new XAttribute("set", "NewPlu")));

			// Each container is added and then fetched back by name with Element, which returns
			// the first child of that name. This works because each container name is added only
			// once under its parent.
			XElement write = doc.Element("Write");

			write.Add(new XElement("DATAPACKET", new XAttribute("Version", "2.0")));

			XElement dataPacket = write.Element("DATAPACKET");

			dataPacket.Add(new XElement("METADATA"));

			XElement metadata = dataPacket.Element("METADATA");

			metadata.Add(new XElement("FIELDS"));

			// The attrname values declared here reappear verbatim as ROW attribute names below.
			// Renaming a column on one side alone leaves the declaration and the data no longer
			// paired.
			XElement fields = metadata.Element("FIELDS");

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "PLUnumber"), new XAttribute("fieldtype", "i4")));

			// Element returns the first FIELD, which is the PLUnumber column just added, so the
			// PARAM below goes inside that column only.
			XElement field = fields.Element("FIELD");

			field.Add(new XElement("PARAM", new XAttribute("Name", "PROVFLAGS"), new XAttribute("Value", 7), new XAttribute("Type", "i4"), new XAttribute("Roundtrip", "True")));

			// Five commodity name columns are declared, matching the five slots the row loop fills
			// later.
			for (int i1 = 0; i1 < 5; i1++)

			{

				// Adding one to the index makes the names one-based: i1 = 0 yields Commodityname1
				// and i1 = 4 yields Commodityname5.
				fields.Add(
					new XElement(
						"FIELD",
						new XAttribute("attrname", "Commodityname" + (i1 + 1).ToString()),
						new XAttribute("fieldtype", "bin.hex"),
						new XAttribute("SUBTYPE", "Text"),
						new XAttribute("WIDTH", 1)));

			}

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Departmentnumber"), new XAttribute("fieldtype", "i4")));

			// Articletext is declared as a string of width 40, but the row always sends it empty.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Articletext"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 40)));

			// Twenty Textnumber columns are declared, Textnumber1 to Textnumber20, one for each
			// slot the row fills from LinkedTexts.
			for (int i2 = 0; i2 < 20; i2++)

			{

				fields.Add(new XElement("FIELD", new XAttribute("attrname", "Textnumber" + (i2 + 1).ToString()), new XAttribute("fieldtype", "i4")));

			}

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Keyboardlanguagelayout"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Ingredientnumber1"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Ingredientnumber2"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Nutrifactscenarionumber"), new XAttribute("fieldtype", "i4")));

			// The pack date flag and the sell-by, best-before, use-by and Julian date columns are
			// declared as i2. The row fills them from the PLU date values or with 0.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Packdateflag"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Sellbydate"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Bestbeforedate"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Usebydate"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Juliandate"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Dateformat"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 20)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Packtimeflag"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Timeformat"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 20)));

			// The price group is declared as r8. The row writes UnitPrice and the discount value
			// here and sets the totals to 0.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Unitprice"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Totalprice"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Totalprice2"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Discountprice"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Discountunitprice"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Discountpercent"), new XAttribute("fieldtype", "r8")));

			// Discountflag is filled by the discount switch in the row with a code from 0 to 3.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Discountflag"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Currency1"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "CurrencyFormat1"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Currency2"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "CurrencyFormat2"), new XAttribute("fieldtype", "i4")));

			// Quantity and Quantityunits take the PLU quantity and the unit code chosen by the
			// quantity symbol switch in the row.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Quantity"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Quantityunits"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Bycountmodeflag"), new XAttribute("fieldtype", "i2")));

			// Tare and the weight limits are declared as r8, and the row casts the PLU values to
			// double for them.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Tare"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Minweightlimit"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Maxweightlimit"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Weightpercent"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Capacityswitching"), new XAttribute("fieldtype", "i4")));

			// Five barcode record slots follow, each paired with a required boolean
			// ShowAIsInBarcode column, and then BarcodeXrecordnumber.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Barcode1recordnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "ShowAIsInBarcode1"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Barcode2recordnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "ShowAIsInBarcode2"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Barcode3recordnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "ShowAIsInBarcode3"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Barcode4recordnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "ShowAIsInBarcode4"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Barcode5recordnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "ShowAIsInBarcode5"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "BarcodeXrecordnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Logisticalvariant"), new XAttribute("fieldtype", "i2")));

			// The GTIN, unit, batch, serial and lot identifiers are fixed-width strings, and the
			// row always sends them empty.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "GTIN"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 14)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Customerunitnumber"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 12)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Batchnumber"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 20)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Serialnumber"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 20)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Lotnumber"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 20)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "UseRunningForSerial"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "UseProductionForLot"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Internalapplication1"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 30)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Internalapplication2"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 30)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labelformatname"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 64)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Adjustprintposition"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Printspeed"), new XAttribute("fieldtype", "i2")));

			// Labeller1 is a single i2 column, while labellers 2 to 5 each get a PLU number column
			// here and a separate enable flag further down.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labeller1"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labeller2PLUnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labeller3PLUnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labeller4PLUnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labeller5PLUnumber"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labeller2Enable"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labeller3Enable"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labeller4Enable"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labeller5Enable"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Emarkweighingmode"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Targetweight"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "T1over"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "T2over"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Beltspeed"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Labellerheight"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "FSDDiscount"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Traceabilityflag"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "TraceabilityScenarioNo"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "AI01UserData"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 12)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Packcountresetvalue"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Packcountup"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Packcount"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Packcountweight"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "AdjustPrint2"), new XAttribute("fieldtype", "r8")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "AdjustPrint2Weight"), new XAttribute("fieldtype", "r8")));

			// The row sends every u-prefixed boolean column from here on as false. The first nine
			// carry required=true, and the rest omit that attribute.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uUnitprice"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uUnitprice2"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uDiscountprice"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uDiscountunitprice"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uFSDDiscount"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uTare"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uMinweightlimit"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uMaxweightlimit"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uPackPrice"), new XAttribute("fieldtype", "boolean"), new XAttribute("required", true)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "u2ndPackPrice"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uDiscountGiven"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uPriceBeforeDiscount"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uPackWeight"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uMarkDownBeforePrice"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uMarkDownAfterPrice"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uMarkDownBeforeUnitPrice"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uMarkDownAfterUnitPrice"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uTotal_Weight"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uTotal_Price"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "uTotal_Price2"), new XAttribute("fieldtype", "boolean")));

			// PLUalpha is a string of width 10, filled from the PLU's FreeCode.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "PLUalpha"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 10)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "EMarkRejectTPlus"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "LabelSensorEnabled"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "LabelSensorType"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "LA1"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "LA2"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "InsideWound"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "UseProductionForBatchNumber"), new XAttribute("fieldtype", "boolean")));

			// SCommName is a string of width 40, filled from the first commodity text.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "SCommName"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 40)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Active"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "SleeverPLU"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "OrderNumber"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 20)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "LineNumber"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 20)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "TaxTable"), new XAttribute("fieldtype", "i4")));

			// Each of the ten image slots declares three columns in the order number, X, Y, so
			// slot 3 yields Imagenumber3, ImageX3 and ImageY3. The row loop adds them in the same
			// order.
			for (int i3 = 0; i3 < 10; i3++)

			{

				fields.Add(new XElement("FIELD", new XAttribute("attrname", "Imagenumber" + (i3 + 1).ToString()), new XAttribute("fieldtype", "i4")));

				fields.Add(new XElement("FIELD", new XAttribute("attrname", "ImageX" + (i3 + 1).ToString()), new XAttribute("fieldtype", "i2")));

				fields.Add(new XElement("FIELD", new XAttribute("attrname", "ImageY" + (i3 + 1).ToString()), new XAttribute("fieldtype", "i2")));

			}

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "CustomerReference"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 20)));

			// The temperature limits are declared as strings of width 7 and are filled from the
			// PLU storage temperature limits.
			fields.Add(new XElement("FIELD", new XAttribute("attrname", "TemperatureMin"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 7)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "TemperatureMax"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 7)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "CasetteId"), new XAttribute("fieldtype", "i2")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "PLU_Type"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Traceability_Number"), new XAttribute("fieldtype", "string"), new XAttribute("WIDTH", 50)));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "Traceability_Mandatory"), new XAttribute("fieldtype", "boolean")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "ServingsIndex"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "CookTimeOffset"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "CookTimeTime"), new XAttribute("fieldtype", "i4")));

			fields.Add(new XElement("FIELD", new XAttribute("attrname", "CookTimeUnit"), new XAttribute("fieldtype", "i4")));

			// PARAMS is added after FIELDS inside METADATA. LCID 1033 is the Windows locale
			// identifier for English (United States).
			metadata.Add(new XElement("PARAMS", new XAttribute("DEFAULT_ORDER", 1), new XAttribute("PRIMARY_KEY", 1), new XAttribute("LCID", 1033)));

			// ROWDATA is added after METADATA, so the column declarations come before the data in
			// the output.
			dataPacket.Add(new XElement("ROWDATA"));

			XElement rowData = dataPacket.Element("ROWDATA");



			// The row is built detached and joined to ROWDATA only after every attribute is added.
			// XElement.Add throws InvalidOperationException on a duplicate attribute name, so each
			// column may be added only once.
			XElement row = new XElement("ROW");

			row.Add(new XAttribute("PLUnumber", plu.PLUNumber));

			// count bounds each slot loop below to the list length. The same variable is reused
			// later for linked texts and images.
			int count = plu.CommodityTexts.Count;

			// Slots beyond the list become empty strings, and items past the fifth are dropped.
			// Example: with two commodity texts, Commodityname1 and Commodityname2 get the texts
			// and Commodityname3 to Commodityname5 are empty.
			for (int i4 = 0; i4 < 5; i4++)

			{

				if (i4 < count)

				{

					// A line break is written as the literal text "&#013;&#010;". XAttribute
					// escapes the ampersand, and the final Replace on the output text undoes that.
					// If either step changes, the device receives the escaped text instead of a
					// line break.
					row.Add(new XAttribute("Commodityname" + (i4 + 1).ToString(), plu.CommodityTexts[i4].Text.Replace("\r\n", "&#013;&#010;")));
				}

				else

				{

					row.Add(new XAttribute("Commodityname" + (i4 + 1).ToString(), string.Empty));

				}

			}

			row.Add(new XAttribute("Departmentnumber", plu.MainGroupCode));

			// Articletext is always empty. Product text goes only into the Commodityname and
			// SCommName columns.
			row.Add(new XAttribute("Articletext", string.Empty));

			count = plu.LinkedTexts.Count;

			// Linked text numbers fill twenty slots, unused slots get -1, and entries past the
			// twentieth are dropped. Example: with three linked texts, Textnumber1 to Textnumber3
			// carry them and Textnumber4 to Textnumber20 are -1.
			for (int i5 = 0; i5 < 20; i5++)

			{

				if (i5 < count)

				{

					row.Add(new XAttribute("Textnumber" + (i5 + 1).ToString(), plu.LinkedTexts[i5]));

				}

				else

				{

					row.Add(new XAttribute("Textnumber" + (i5 + 1).ToString(), -1));

				}

			}

			// The keyboard language layout is fixed at 1 for every PLU.
			row.Add(new XAttribute("Keyboardlanguagelayout", 1));

			// Only one ingredient link comes from the PLU. The second ingredient and the nutrition
			// scenario get the same -1 used for unused text and image slots.
			row.Add(new XAttribute("Ingredientnumber1", plu.LinkedIngredientNumber));

			row.Add(new XAttribute("Ingredientnumber2", -1));

			row.Add(new XAttribute("Nutrifactscenarionumber", -1));

			// Only the sign of PackedDate matters here: any value above -1, including 0, sets the
			// flag to 1, and -1 or below sets 0. The packed date itself is not written.
			if (plu.PackedDate > -1)

			{

				row.Add(new XAttribute("Packdateflag", 1));

			}

			else

			{

				row.Add(new XAttribute("Packdateflag", 0));

			}

			// Sell-by copies the PLU value when it is above -1 and writes 0 otherwise, so -1 and 0
			// produce the same output.
			if (plu.SellByDate > -1)

			{

				row.Add(new XAttribute("Sellbydate", plu.SellByDate));

			}

			else

			{

				row.Add(new XAttribute("Sellbydate", 0));

			}

			// Best-before and use-by both read UsedByDate under the same rule, so the two columns
			// always carry equal values, and negative values become 0 in both.
			if (plu.UsedByDate > -1)

			{

				row.Add(new XAttribute("Bestbeforedate", plu.UsedByDate));

			}

			else

			{

				row.Add(new XAttribute("Bestbeforedate", 0));

			}

			if (plu.UsedByDate > -1)

			{

				row.Add(new XAttribute("Usebydate", plu.UsedByDate));

			}

			else

			{

				row.Add(new XAttribute("Usebydate", 0));

			}

			// The Julian date 0, date format 2 and time format 0 below are fixed and not read from
			// the PLU.
			row.Add(new XAttribute("Juliandate", 0));

			row.Add(new XAttribute("Dateformat", 2));

			// As with the pack date, only whether PackedTime.Hours exceeds -1 decides the flag,
			// and no time value goes into the row.
			if (plu.PackedTime.Hours > -1)

			{

				row.Add(new XAttribute("Packtimeflag", 1));

			}

			else

			{

				row.Add(new XAttribute("Packtimeflag", 0));

			}

			row.Add(new XAttribute("Timeformat", 0));

			// LINQ to XML formats non-string values culture-independently, so a price of 2.5 is
			// written as 2.5 under any locale. Both total price columns are always 0.
			row.Add(new XAttribute("Unitprice", plu.UnitPrice));

			row.Add(new XAttribute("Totalprice", 0));

			row.Add(new XAttribute("Totalprice2", 0));

			// The three discount columns are exclusive. The column matching DiscountType gets
			// DiscountForFirstLimit and the other two get 0. Example: DiscountPercent with a
			// first-limit value of 10 writes Discountpercent=10, Discountprice=0 and
			// Discountunitprice=0, and type None sets all three to 0.
			if (plu.Discount.DiscountType == YapDiscountTypes.DiscountPrice)

			{

				row.Add(new XAttribute("Discountprice", plu.Discount.DiscountForFirstLimit));

			}

			else

			{

				row.Add(new XAttribute("Discountprice", 0));

			}

			if (plu.Discount.DiscountType == YapDiscountTypes.DiscountUnitPrice)

			{

				row.Add(new XAttribute("Discountunitprice", plu.Discount.DiscountForFirstLimit));

			}

			else

			{

				row.Add(new XAttribute("Discountunitprice", 0));

			}

			if (plu.Discount.DiscountType == YapDiscountTypes.DiscountPercent)

			{

				row.Add(new XAttribute("Discountpercent", plu.Discount.DiscountForFirstLimit));

			}

			else

			{

				row.Add(new XAttribute("Discountpercent", 0));

			}

			// The type is coded as None 0, DiscountUnitPrice 1, DiscountPrice 2 and
			// DiscountPercent 3. The switch has no default, so a type outside these four adds no
			// Discountflag attribute.
			switch (plu.Discount.DiscountType)

			{

				case YapDiscountTypes.None:

					row.Add(new XAttribute("Discountflag", 0));

					break;

				case YapDiscountTypes.DiscountUnitPrice:

					row.Add(new XAttribute("Discountflag", 1));

					break;

				case YapDiscountTypes.DiscountPrice:

					row.Add(new XAttribute("Discountflag", 2));

					break;

				case YapDiscountTypes.DiscountPercent:

					row.Add(new XAttribute("Discountflag", 3));

					break;

			}

			// Both currencies and both currency formats get the fixed value 10.
			row.Add(new XAttribute("Currency1", 10));

			row.Add(new XAttribute("CurrencyFormat1", 10));

			row.Add(new XAttribute("Currency2", 10));

			row.Add(new XAttribute("CurrencyFormat2", 10));

			row.Add(new XAttribute("Quantity", plu.Quantity));

			// Four quantity symbols map to unit codes 1 to 4. Any other value falls to the default
			// and writes 0.
			switch (plu.QuantitySymbolType)

			{

				case Synenia.Driver.YapDigiFiles.Enums.YapQuantitySymbolTypes.MaterialPacket:

					row.Add(new XAttribute("Quantityunits", 1));

					break;

				case Synenia.Driver.YapDigiFiles.Enums.YapQuantitySymbolTypes.Anmerkung:

					row.Add(new XAttribute("Quantityunits", 2));

					break;

				case Synenia.Driver.YapDigiFiles.Enums.YapQuantitySymbolTypes.Stuck:

					row.Add(new XAttribute("Quantityunits", 3));

					break;

				case Synenia.Driver.YapDigiFiles.Enums.YapQuantitySymbolTypes.Letter:

					row.Add(new XAttribute("Quantityunits", 4));

					break;

				default:

					row.Add(new XAttribute("Quantityunits", 0));

					break;

			}

			// Convert.ToInt32 of a bool gives 1 for true, so a PLU that is not weighted writes
			// Bycountmodeflag=1 and a weighted one writes 0.
			row.Add(new XAttribute("Bycountmodeflag", Convert.ToInt32(!plu.IsWeighted)));

			// The weight values are cast to double, so each is written as a floating-point number
			// for its r8 column.
			row.Add(new XAttribute("Tare", (double)plu.PLUTare));

			row.Add(new XAttribute("Minweightlimit", (double)plu.MinWeight));

			row.Add(new XAttribute("Maxweightlimit", (double)plu.MaxWeight));

			row.Add(new XAttribute("Weightpercent", 0));

			row.Add(new XAttribute("Capacityswitching", 0));

			// Only barcode slot 1 is set, to record 1. Slots 2 to 5 and the X slot get -1, and
			// every ShowAIsInBarcode flag is false.
			row.Add(new XAttribute("Barcode1recordnumber", 1));

			row.Add(new XAttribute("ShowAIsInBarcode1", false));

			row.Add(new XAttribute("Barcode2recordnumber", -1));

			row.Add(new XAttribute("ShowAIsInBarcode2", false));

			row.Add(new XAttribute("Barcode3recordnumber", -1));

			row.Add(new XAttribute("ShowAIsInBarcode3", false));

			row.Add(new XAttribute("Barcode4recordnumber", -1));

			row.Add(new XAttribute("ShowAIsInBarcode4", false));

			row.Add(new XAttribute("Barcode5recordnumber", -1));

			row.Add(new XAttribute("ShowAIsInBarcode5", false));

			row.Add(new XAttribute("BarcodeXrecordnumber", -1));

			row.Add(new XAttribute("GTIN", string.Empty));

			row.Add(new XAttribute("Customerunitnumber", string.Empty));

			row.Add(new XAttribute("Batchnumber", string.Empty));

			row.Add(new XAttribute("Serialnumber", string.Empty));

			row.Add(new XAttribute("Lotnumber", string.Empty));

			row.Add(new XAttribute("UseRunningForSerial", false));

			row.Add(new XAttribute("UseProductionForLot", false));

			row.Add(new XAttribute("Internalapplication1", string.Empty));

			row.Add(new XAttribute("Internalapplication2", string.Empty));

			row.Add(new XAttribute("Labelformatname", string.Empty));

			row.Add(new XAttribute("Adjustprintposition", 0));

			// Print speed 200, Labeller1 1, and further on Emarkweighingmode 1 and Beltspeed 80
			// are the same fixed defaults for every PLU.
			row.Add(new XAttribute("Printspeed", 200));

			row.Add(new XAttribute("Labeller1", 1));

			// Labellers 2 to 5 get PLU number -1, and their enable flags below are all false.
			row.Add(new XAttribute("Labeller2PLUnumber", -1));

			row.Add(new XAttribute("Labeller3PLUnumber", -1));

			row.Add(new XAttribute("Labeller4PLUnumber", -1));

			row.Add(new XAttribute("Labeller5PLUnumber", -1));

			row.Add(new XAttribute("Labeller2Enable", false));

			row.Add(new XAttribute("Labeller3Enable", false));

			row.Add(new XAttribute("Labeller4Enable", false));

			row.Add(new XAttribute("Labeller5Enable", false));

			row.Add(new XAttribute("Emarkweighingmode", 1));

			row.Add(new XAttribute("Targetweight", 0));

			row.Add(new XAttribute("T1over", 0));

			row.Add(new XAttribute("T2over", 0));

			row.Add(new XAttribute("Beltspeed", 80));

			row.Add(new XAttribute("FSDDiscount", 0));

			row.Add(new XAttribute("Traceabilityflag", false));

			row.Add(new XAttribute("TraceabilityScenarioNo", -1));

			row.Add(new XAttribute("AI01UserData", string.Empty));

			row.Add(new XAttribute("Packcountresetvalue", 0));

			// Pack counting starts at 0 with Packcountup true and a reset value of 0.
			row.Add(new XAttribute("Packcountup", true));

			row.Add(new XAttribute("Packcount", 0));

			row.Add(new XAttribute("Packcountweight", 0));

			row.Add(new XAttribute("AdjustPrint2", 0));

			row.Add(new XAttribute("AdjustPrint2Weight", 0));

			row.Add(new XAttribute("uUnitprice", false));

			row.Add(new XAttribute("uUnitprice2", false));

			row.Add(new XAttribute("uDiscountprice", false));

			row.Add(new XAttribute("uDiscountunitprice", false));

			row.Add(new XAttribute("uFSDDiscount", false));

			row.Add(new XAttribute("uTare", false));

			row.Add(new XAttribute("uMinweightlimit", false));

			row.Add(new XAttribute("uMaxweightlimit", false));

			row.Add(new XAttribute("uPackPrice", false));

			row.Add(new XAttribute("u2ndPackPrice", false));

			row.Add(new XAttribute("uDiscountGiven", false));

			row.Add(new XAttribute("uPriceBeforeDiscount", false));

			row.Add(new XAttribute("uPackWeight", false));

			row.Add(new XAttribute("uMarkDownBeforePrice", false));

			row.Add(new XAttribute("uMarkDownAfterPrice", false));

			row.Add(new XAttribute("uMarkDownBeforeUnitPrice", false));

			row.Add(new XAttribute("uMarkDownAfterUnitPrice", false));

			row.Add(new XAttribute("uTotal_Weight", false));

			row.Add(new XAttribute("uTotal_Price", false));

			row.Add(new XAttribute("uTotal_Price2", false));

			// PLUalpha takes the PLU's FreeCode unchanged.
			row.Add(new XAttribute("PLUalpha", plu.FreeCode));

			row.Add(new XAttribute("EMarkRejectTPlus", false));

			row.Add(new XAttribute("LabelSensorEnabled", false));

			row.Add(new XAttribute("LabelSensorType", false));

			row.Add(new XAttribute("LA1", 0));

			row.Add(new XAttribute("LA2", 0));

			row.Add(new XAttribute("InsideWound", 0));

			row.Add(new XAttribute("UseProductionForBatchNumber", false));

			// This repeats the first commodity text with the same line-break placeholder. It
			// indexes element 0 directly, and unlike the padded loop above it has no count check,
			// so the PLU must have at least one commodity text.
			row.Add(new XAttribute("SCommName", plu.CommodityTexts[0].Text.Replace("\r\n", "&#013;&#010;")));

			// Every exported PLU is marked Active.
			row.Add(new XAttribute("Active", true));

			row.Add(new XAttribute("SleeverPLU", 0));

			row.Add(new XAttribute("OrderNumber", string.Empty));

			row.Add(new XAttribute("LineNumber", string.Empty));

			count = plu.Images.Count;

			// Each of the ten image slots writes its number, X and Y in that order, and X and Y
			// are always 0.
			for (int i6 = 0; i6 < 10; i6++)

			{

				// image starts at -1 and is replaced only by a positive entry, so image numbers of
				// 0 or below are written as -1. Example: Images = [5, 0] gives Imagenumber1=5,
				// Imagenumber2=-1, and -1 for slots 3 to 10.
				int image = -1;

				// The && evaluates the bound first and short-circuits, so Images is indexed only
				// when i6 is inside the list.
				if (i6 < count && plu.Images[i6] > 0)

				{

					image = plu.Images[i6];

				}

				// Slots past the end of the list write -1 directly, and slots inside it use the
				// value computed above.
				if (i6 < count)

				{

					row.Add(new XAttribute("Imagenumber" + (i6 + 1).ToString(), image));

				}

				else

				{

					row.Add(new XAttribute("Imagenumber" + (i6 + 1).ToString(), -1));

				}

				row.Add(new XAttribute("ImageX" + (i6 + 1).ToString(), 0));

				row.Add(new XAttribute("ImageY" + (i6 + 1).ToString(), 0));

			}

			row.Add(new XAttribute("CustomerReference", string.Empty));

			// TemperatureMin and TemperatureMax take the first and second storage temperature
			// limits respectively.
			row.Add(new XAttribute("TemperatureMin", plu.StorageTemperatureFirstLimit));

			row.Add(new XAttribute("TemperatureMax", plu.StorageTemperatureSecondLimit));

			row.Add(new XAttribute("CasetteId", 0));

			row.Add(new XAttribute("PLU_Type", 0));

			row.Add(new XAttribute("Traceability_Number", string.Empty));

			row.Add(new XAttribute("Traceability_Mandatory", false));

			row.Add(new XAttribute("ServingsIndex", 0));

			row.Add(new XAttribute("CookTimeOffset", 0));

			row.Add(new XAttribute("CookTimeTime", 0));

			row.Add(new XAttribute("CookTimeUnit", 0));

			// Attaching the finished row makes it part of doc, so ROWDATA holds exactly one row
			// per job.
			rowData.Add(row);

			// Encoding.GetEncoding with an int takes a code page number, here the device's
			// EncodingCharacters value. The bytes sent to o use that code page whatever encoding
			// name the declaration text states.
			StreamWriter writer = new StreamWriter(o, Encoding.GetEncoding((int)this.Device.EncodingCharacters));

			// doc.ToString() leaves out the XML declaration, so it is written first by hand.
			// The "&amp;#013;&amp;#010;" that LINQ to XML produced from the placeholder text is
			// turned back into real character references, so line breaks reach the device.
			writer.WriteLine(doc.Declaration + doc.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));

			// Flush pushes the buffered text into o. The writer is neither closed nor disposed,
			// which leaves o open for the caller. Disposing a StreamWriter would also close o.
			writer.Flush();
		}
	}
}
