/*
 * Turns the XML text of one PLU record from the scale into a PLU file. Some attributes are
 * required: PLUnumber, Packdateflag, Unitprice, Discountflag, Quantityunits, Bycountmodeflag,
 * Tare, Minweightlimit and Maxweightlimit. If any of them is missing or unparsable, the outer
 * catch marks the file corrupted. Values assigned before the failure stay set, and later ones are
 * not read. Optional attributes each sit in their own empty catch, so a bad one is skipped and
 * decoding goes on.
 */
using System;
using System.Xml.Linq;
using System.Globalization;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace PluDecodeJobs
{
    internal sealed class PluDecodeJob : YapDigiDEL700AbstractDecodeJob
    {
        public PluDecodeJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiFiles.YapDigiAbstractFile ProcessJob(String content)
        {
            YapDigiFiles.YapDigiPLUFile pluFile = new YapDigiFiles.YapDigiPLUFile();
            try
            {
                XElement root = XElement.Parse(content);
                pluFile.PLUNumber = Int32.Parse(root.Attribute("PLUnumber").Value);
                try
                {
                    // The loop stops at the first missing Commodityname attribute and keeps the
                    // texts already added. Line breaks are removed from each text.
                    for(Int32 index = 0; index < 5; index++)
                    {
                        pluFile.CommodityTexts.Add(new YapDigiFiles.CustomDataTypes.YapDigiDeviceString(root.Attribute("Commodityname" + (index + 1).ToString()).Value.Replace("\r\n", String.Empty), YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes.NORMAL));
                    }
                }
                catch { }
                try
                {
                    pluFile.MainGroupCode = Int32.Parse(root.Attribute("Departmentnumber").Value);
                }
                catch { }
                try
                {
                    // Reads Textnumber1 to Textnumber20 in order and keeps only positive numbers,
                    // so 0 means an unused slot. The first missing or non-numeric slot ends the
                    // loop and keeps the numbers collected so far.
                    for (Int32 textIndex = 0; textIndex < 20; textIndex++)
                    {
                        Int32 textNumber = Int32.Parse(root.Attribute("Textnumber" + (textIndex + 1).ToString()).Value);
                        if(textNumber > 0)
                        {
                            pluFile.LinkedTexts.Add(textNumber);
                        }
                    }
                }
                catch { }
                try
                {
                    pluFile.LinkedIngredientNumber = Int32.Parse(root.Attribute("Ingredientnumber1").Value);
                }
                catch { }
                // Any nonzero integer counts as true. When the flag is 0, PackedDate keeps
                // whatever value the new file starts with.
                Boolean packedDateFlag = Convert.ToBoolean(Int32.Parse(root.Attribute("Packdateflag").Value));
                if(packedDateFlag == true)
                {
                    pluFile.PackedDate = 0;
                }
                try
                {
                    pluFile.SellByDate = Int32.Parse(root.Attribute("Sellbydate").Value);
                }
                catch { }
                try
                {
                    pluFile.UsedByDate = Int32.Parse(root.Attribute("Usebydate").Value);
                }
                catch { }
                // Prices are parsed with the invariant culture, so "2.49" reads the same on every
                // machine, and a comma decimal would fail.
                pluFile.UnitPrice = Double.Parse(root.Attribute("Unitprice").Value, CultureInfo.InvariantCulture);
                Int32 discountFlag = Int32.Parse(root.Attribute("Discountflag").Value);
                Double discountValue = 0;
                YapDigiFiles.CustomDataTypes.Enums.YapDiscountTypes discountType = YapDigiFiles.CustomDataTypes.Enums.YapDiscountTypes.NONE;
                YapDigiFiles.CustomDataTypes.Enums.YapMarkdownTypes markdownType = YapDigiFiles.CustomDataTypes.Enums.YapMarkdownTypes.NONE;
                // Each flag reads its value from a different attribute. A Discountflag above 3
                // matches no case and leaves no discount at 0. A missing value attribute for flags
                // 1 to 3 marks the whole file corrupted.
                switch(discountFlag)
                {
                    case 0:
                        discountType = YapDigiFiles.CustomDataTypes.Enums.YapDiscountTypes.NONE;
                        discountValue = 0;
                        markdownType = YapDigiFiles.CustomDataTypes.Enums.YapMarkdownTypes.NONE;
                        break;

                    case 1:
                        discountType = YapDigiFiles.CustomDataTypes.Enums.YapDiscountTypes.UNIT_PRICE_REDUCTION;
                        discountValue = Double.Parse(root.Attribute("Discountunitprice").Value, CultureInfo.InvariantCulture);
                        markdownType = YapDigiFiles.CustomDataTypes.Enums.YapMarkdownTypes.COMPLEX;
                        break;

                    case 2:
                        discountType = YapDigiFiles.CustomDataTypes.Enums.YapDiscountTypes.ABSOLUTE_REDUCTION;
                        discountValue = Double.Parse(root.Attribute("Discountprice").Value, CultureInfo.InvariantCulture);
                        markdownType = YapDigiFiles.CustomDataTypes.Enums.YapMarkdownTypes.AMOUNT;
                        break;

                    case 3:
                        discountType = YapDigiFiles.CustomDataTypes.Enums.YapDiscountTypes.PERCENTAGE_REDUCTION;
                        discountValue = Double.Parse(root.Attribute("Discountpercent").Value, CultureInfo.InvariantCulture);
                        markdownType = YapDigiFiles.CustomDataTypes.Enums.YapMarkdownTypes.AMOUNT;
                        break;
                }
                // Any discount becomes a single tier with FirstLimit 0 that applies on all days.
                YapDigiFiles.CustomDataTypes.YapDigiDiscount discount = new YapDigiFiles.CustomDataTypes.YapDigiDiscount();
                discount.DiscountType = discountType;
                discount.FirstLimit = 0;
                discount.DiscountForFirstLimit = discountValue;
                discount.DiscountDays = YapDigiFiles.CustomDataTypes.Enums.YapDiscountDays.ALL_DAYS;
                discount.MarkdownType = markdownType;
                pluFile.Discount = discount;
                try
                {
                    pluFile.Quantity = Int32.Parse(root.Attribute("Quantity").Value);
                }
                catch { }
                Int32 quantityUnits = Int32.Parse(root.Attribute("Quantityunits").Value);
                // Units 0 and any value above 4 leave QuantitySymbolType at its default.
                switch(quantityUnits)
                {
                    case 0:
                        break;

                    case 1:
                        pluFile.QuantitySymbolType = YapDigiFiles.Enums.YapQuantitySymbolTypes.NUMBER;
                        break;

                    case 2:
                        pluFile.QuantitySymbolType = YapDigiFiles.Enums.YapQuantitySymbolTypes.VOLUME;
                        break;

                    case 3:
                        pluFile.QuantitySymbolType = YapDigiFiles.Enums.YapQuantitySymbolTypes.LENGTH;
                        break;

                    case 4:
                        pluFile.QuantitySymbolType = YapDigiFiles.Enums.YapQuantitySymbolTypes.MASS;
                        break;
                }
                Int32 byCountModeFlag = Int32.Parse(root.Attribute("Bycountmodeflag").Value);
                Boolean isByCount = Convert.ToBoolean(byCountModeFlag);
                // Any nonzero flag means sold by count, so IsWeighted is false; 0 gives a weighted
                // item.
                pluFile.IsWeighted = !isByCount;
                // Tare and the weight limits are read as decimals and truncated toward zero, so
                // "12.9" is stored as 12.
                pluFile.PLUTare = (Int32) Double.Parse(root.Attribute("Tare").Value, CultureInfo.InvariantCulture);
                pluFile.MinWeight = (Int32) Double.Parse(root.Attribute("Minweightlimit").Value, CultureInfo.InvariantCulture);
                pluFile.MaxWeight = (Int32) Double.Parse(root.Attribute("Maxweightlimit").Value, CultureInfo.InvariantCulture);
            }
            catch (Exception exception)
            {
                pluFile.IsCorrupted = true;
                pluFile.CorruptedInfo = exception.ToString();
            }
            return pluFile;
        }
    }
}
