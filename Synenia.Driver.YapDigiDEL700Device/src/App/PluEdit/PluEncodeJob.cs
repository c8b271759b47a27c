/*
 * Turns a PLU record into a one-row XML Edit document with set NewPlu and writes it to the output
 * stream. ProcessJob fills a single ROW element attribute by attribute. It pads the fixed-size
 * groups (5 commodity names, 20 text numbers, 10 images) with empty or -1 values, and maps enums
 * and -1 sentinels to numeric flags. Line breaks in texts become CR/LF character references. A
 * string replacement on the serialized document keeps them from staying escaped. The result is
 * written in the code page given by the device's EncodingCharacters.
 */
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using Synenia.Driver.YapDigiFiles;
using System.IO;
using System.Xml.Linq;
using System.Text;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using System;
using System.Drawing.Imaging;

namespace App.PluEdit
{
    internal sealed class PluEncodeJob : YapDigiDEL700AbstractEncodeJob
    {
        public PluEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile inputFile, Stream outputStream)
        {
            // The as cast yields null for any other file type, and the first member access on file
            // then throws a NullReferenceException.
            YapDigiPLUFile file = inputFile as YapDigiPLUFile;

            XDocument xml = new XDocument
            (
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit",
                    new XAttribute("set", "NewPlu")
                ));

            XElement services = xml.Element("Edit");

            XElement row = new XElement("ROW");
            row.Add(new XAttribute("Index", file.PLUNumber));

            Int32 commodityTextsCount = file.CommodityTexts.Count;

            // Exactly five Commodityname slots are written. With two texts, Commodityname1 and
            // Commodityname2 carry them and Commodityname3 to Commodityname5 are empty strings.
            for (int i = 0; i < 5; i++)
            {
                if (i < commodityTextsCount)
                {
                    row.Add(new XAttribute("Commodityname" + (i + 1).ToString(), file.CommodityTexts[i].Text.Replace("\r\n", "&#013;&#010;")));
                }
                else
                {
                    row.Add(new XAttribute("Commodityname" + (i + 1).ToString(), String.Empty));
                }
            }

            row.Add(new XAttribute("Departmentnumber", file.MainGroupCode));

            Int32 linkedTextsCount = file.LinkedTexts.Count;

            // Twenty Textnumber slots are written, and unused ones get -1. With three linked
            // texts, Textnumber1 to Textnumber3 hold them and Textnumber4 to Textnumber20 are -1.
            for (int i = 0; i < 20; i++)
            {
                if (i < linkedTextsCount)
                {
                    row.Add(new XAttribute("Textnumber" + (i + 1).ToString(), file.LinkedTexts[i]));
                }
                else
                {
                    row.Add(new XAttribute("Textnumber" + (i + 1).ToString(), -1));
                }
            }

            row.Add(new XAttribute("Ingredientnumber1", file.LinkedIngredientNumber));

            // Only whether PackedDate is set is sent, not its value. Anything above -1 gives flag
            // 1, and -1 or lower gives 0.
            if (file.PackedDate > -1)
                row.Add(new XAttribute("Packdateflag", 1));
            else
                row.Add(new XAttribute("Packdateflag", 0));

            // Values of -1 or lower are written as 0. A SellByDate of 5 is sent as 5.
            if (file.SellByDate > -1)
                row.Add(new XAttribute("Sellbydate", file.SellByDate));
            else
                row.Add(new XAttribute("Sellbydate", 0));

            // Bestbeforedate here and Usebydate below both take UsedByDate, so the two always
            // carry the same value.
            if (file.UsedByDate > -1)
                row.Add(new XAttribute("Bestbeforedate", file.UsedByDate));
            else
                row.Add(new XAttribute("Bestbeforedate", 0));

            if (file.UsedByDate > -1)
                row.Add(new XAttribute("Usebydate", file.UsedByDate));
            else
                row.Add(new XAttribute("Usebydate", 0));

            if (file.PackedTime.Hours > -1)
                row.Add(new XAttribute("Packtimeflag", 1));
            else
                row.Add(new XAttribute("Packtimeflag", 0));

            row.Add(new XAttribute("Unitprice", file.UnitPrice));

            // Exactly one of the three discount amount attributes carries DiscountForFirstLimit,
            // chosen by DiscountType, and the other two are 0. A FixedPrice discount of 150 gives
            // Discountprice 150, Discountunitprice 0, Discountpercent 0 and Discountflag 2.
            if (file.Discount.DiscountType == YapDiscountTypes.FixedPrice)
                row.Add(new XAttribute("Discountprice", file.Discount.DiscountForFirstLimit));
            else
                row.Add(new XAttribute("Discountprice", 0));

            if (file.Discount.DiscountType == YapDiscountTypes.FixedUnitPrice)
                row.Add(new XAttribute("Discountunitprice", file.Discount.DiscountForFirstLimit));
            else
                row.Add(new XAttribute("Discountunitprice", 0));

            if (file.Discount.DiscountType == YapDiscountTypes.Percentage)
                row.Add(new XAttribute("Discountpercent", file.Discount.DiscountForFirstLimit));
            else
                row.Add(new XAttribute("Discountpercent", 0));

            // A DiscountType not listed in this switch adds no Discountflag attribute at all.
            switch (file.Discount.DiscountType)
            {
                case YapDiscountTypes.None:
                    row.Add(new XAttribute("Discountflag", 0));
                    break;
                case YapDiscountTypes.FixedUnitPrice:
                    row.Add(new XAttribute("Discountflag", 1));
                    break;
                case YapDiscountTypes.FixedPrice:
                    row.Add(new XAttribute("Discountflag", 2));
                    break;
                case YapDiscountTypes.Percentage:
                    row.Add(new XAttribute("Discountflag", 3));
                    break;
            }

            row.Add(new XAttribute("Quantity", file.Quantity));

            // The four symbol types map to codes 1 to 4, and any other value is written as 0.
            switch (file.QuantitySymbolType)
            {
                case YapQuantitySymbolTypes.CasesCode:
                    row.Add(new XAttribute("Quantityunits", 1));
                    break;
                case YapQuantitySymbolTypes.PiecesCode:
                    row.Add(new XAttribute("Quantityunits", 2));
                    break;
                case YapQuantitySymbolTypes.CartonsCode:
                    row.Add(new XAttribute("Quantityunits", 3));
                    break;
                case YapQuantitySymbolTypes.HalfCasesCode:
                    row.Add(new XAttribute("Quantityunits", 4));
                    break;
                default:
                    row.Add(new XAttribute("Quantityunits", 0));
                    break;
            }

            // Bycountmodeflag inverts IsWeighted, so a weighed item gives 0 and a counted one
            // gives 1.
            row.Add(new XAttribute("Bycountmodeflag", Convert.ToInt32(!file.IsWeighted)));
            // The Double casts make XAttribute format these values through XmlConvert, which does
            // not depend on the current culture, so the decimal separator is a period.
            row.Add(new XAttribute("Tare", (Double)file.PLUTare));
            row.Add(new XAttribute("Minweightlimit", (Double)file.MinWeight));
            row.Add(new XAttribute("Maxweightlimit", (Double)file.MaxWeight));
            // SCommName repeats the first commodity text, so CommodityTexts needs at least one
            // entry for this indexer to succeed.
            row.Add(new XAttribute("SCommName", file.CommodityTexts[0].Text.Replace("\r\n", "&#013;&#010;")));

            Int32 imagesCount = file.Images.Count;
            // Ten image slots are written, and only positive image numbers are kept. With Images =
            // [5, 0, 7], Imagenumber1 is 5, Imagenumber2 is -1, Imagenumber3 is 7 and Imagenumber4
            // to Imagenumber10 are -1. Every ImageX and ImageY is 0.
            for (int i = 0; i < 10; i++)
            {
                Int32 imgNumber = -1;

                if (i < imagesCount && file.Images[i] > 0)
                    imgNumber = file.Images[i];

                if (i < imagesCount)
                {
                    row.Add(new XAttribute("Imagenumber" + (i + 1).ToString(), imgNumber));
                }
                else
                {
                    row.Add(new XAttribute("Imagenumber" + (i + 1).ToString(), -1));
                }

                row.Add(new XAttribute("ImageX" + (i + 1).ToString(), 0));
                row.Add(new XAttribute("ImageY" + (i + 1).ToString(), 0));
            }

            row.Add(new XAttribute("TemperatureMin", file.StorageTemperatureFirstLimit));
            row.Add(new XAttribute("TemperatureMax", file.StorageTemperatureSecondLimit));
            row.Add(new XAttribute("PLUalpha", file.FreeCode));
            services.Add(row);

            // The writer is flushed but not disposed, which leaves outputStream open.
            // XDocument.ToString omits the declaration, so it is prepended by hand.
            StreamWriter outStream = new StreamWriter(outputStream, System.Text.Encoding.GetEncoding((Int32)base.Device.EncodingCharacters));
            outStream.WriteLine(xml.Declaration + xml.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            outStream.Flush();
        }
    }
}
