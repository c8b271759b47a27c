/*
 * Decodes one split CSV record of over two hundred fields into a YapDigiPluFile by walking a
 * single index i through fixed positions. Each read or skip advances i by exactly one field, so
 * every later property depends on all earlier steps keeping count. Device codes for barcode
 * format, font size, quantity symbol and label type are mapped through base-class helpers.
 * Optional values are guarded by empty-field or flag checks that still advance i, and a few reads
 * swallow their own parse errors. Any other failure stops decoding and returns the record marked
 * corrupted, together with the index reached.
 */
using System;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Декодирование товара PLU
    /// </summary>
    internal sealed class YapDigiDPSDecodePluCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodePluCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPluFile information = new YapDigiPluFile();
            
            int i = 0;
            try
            {
                i++;
                i++;
                i++;
                // Field 3 holds the PLU number and field 5 the EAN data, kept as text. Field 6 is
                // the device barcode format, which GetBarcodeFormatType splits into format and
                // right-side values.
                information.PLUNumber = int.Parse(fields[i++]);
                i++;
                information.EANData = fields[i++];
                Tuple<YapBarcodeFormatTypes, YapBarcodeRightSideTypes> barcode = base.GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes)int.Parse(fields[i++]));
                information.BarcodeFormat = barcode.Item1;
                information.BarcodeRightSide = barcode.Item2;

                // Five size/text pairs take fields 7 to 16. A pair with size "0" or empty text is
                // stepped over, and kept texts are packed without gaps into CommodityTexts.
                for (int j = 0; j < 5; j++)
                {
                    if (fields[i] != "0" && fields[i+1] != string.Empty)
                    {
                        YapDigiDeviceString packetString = new YapDigiDeviceString()
                        {
                            FontSize = base.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(fields[i++])),
                            Text = fields[i++],
                        };
                        information.CommodityTexts.Add(packetString);
                    }
                    else
                    {
                        i += 2;
                    }
                }

                // Field 17 is the main group. In field 18 the value 0 means weighted, and any
                // other number, such as 1, means not weighted.
                information.MainGroupCode = int.Parse(fields[i++]);
                if (int.Parse(fields[i++]) == 0)
                {
                    information.IsWeighted = true;
                }
                else
                {
                    information.IsWeighted = false;
                }

                i++;
                // Field 20 is the unit price. Field 23 is a device quantity-symbol code mapped by
                // the base class, followed by quantity and tare at fields 24 and 25.
                information.UnitPrice = int.Parse(fields[i++]);
                i++;
                i++;
                information.QuantitySymbolType = base.GetQuantitySymbolType((YapDigiDPSQuantitySymbolTypes)int.Parse(fields[i++]));
                information.Quantity = int.Parse(fields[i++]);
                information.PLUTare = int.Parse(fields[i++]);

                // Fields 26 to 33 are four flag/value pairs: packed date, sell-by date, used-by
                // date and packed time. A value is read only when its flag is above zero and the
                // value field is not empty. The i++ on the flag runs before the empty check, so
                // each pair always advances i by exactly two.
                information.PackedTimeEnabled = (int.Parse(fields[i++]) > 0);
                if (information.PackedTimeEnabled && fields[i] != string.Empty)
                {
                    information.PackedDate = int.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }
                
                // For example, a sell-by flag of "1" with an empty date field skips the date and
                // leaves SellByDate unset.
                if (int.Parse(fields[i++]) > 0 && fields[i] != string.Empty)
                {
                    information.SellByDate = int.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }

                if (int.Parse(fields[i++]) > 0 && fields[i] != string.Empty)
                {
                    information.UsedByDate = int.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }

                if (int.Parse(fields[i++]) > 0 && fields[i] != string.Empty)
                {
                    // The value is padded to four digits and a colon put after the hours before
                    // parsing; e.g. "830" becomes "08:30".
                    information.PackedTime = TimeSpan.Parse(fields[i++].PadLeft(4, '0').Insert(2, ":"));
                }
                else
                {
                    i++;
                }
                
                i++;
                i++;
                i++;
                try
                {
                    // The i++ runs before int.Parse sees the field. A non-numeric advertisement
                    // number is therefore ignored without shifting the later fields.
                    information.LinkedAdvertisementNumber = int.Parse(fields[i++]);
                }
                catch
                {
                    // Статусы ошибки, не учитываем
                }
                // Field 38 is the production place. Field 39 is the first image number, stored in
                // Images[0] only when it is above zero.
                information.ProductionPlaceNumber = int.Parse(fields[i++]);
                
                int tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[0] = tempInt;
                }
                
                i++;
                i++;

                // Fields 42 to 46 fill LinkedTexts[0] to [4]. The other eleven linked texts come
                // much later, at fields 171 to 181, so the order of the list depends on this loop
                // running first.
                for (int j = 0; j < 5; j++)
                {
                    information.LinkedTexts.Add(int.Parse(fields[i++]));
                }
                information.Label1Format = base.GetLabelType((YapDigiDPSLabelTypes)int.Parse(fields[i++]));
                // A mapped label type above zero is shifted by 30 on any device whose DeviceType
                // is not "DPS3600", so 2 becomes 32. Zero is left as it is.
                if ((int)information.Label1Format > 0) // Для DPS
                {
                    if (Device.DeviceType != "DPS3600")
                    {
                        information.Label1Format = (YapLabelTypes)((int)information.Label1Format + 30);
                    }
                }
                information.Label2Format = base.GetLabelType((YapDigiDPSLabelTypes)int.Parse(fields[i++]));
                if ((int)information.Label2Format > 0) // Для DPS
                {
                    if (Device.DeviceType != "DPS3600")
                    {
                        information.Label2Format = (YapLabelTypes)((int)information.Label2Format + 30);
                    }
                }
                try
                {
                    // The ingredient link is at field 49, and maximum and minimum weight are at
                    // fields 51 and 52. Each of these tolerates a bad value in the same way as the
                    // advertisement number.
                    information.LinkedIngredientNumber = int.Parse(fields[i++]);
                }
                catch
                {
                    // Статусы ошибки, не учитываем
                }
                i++;
                try
                {
                    information.MaxWeight = int.Parse(fields[i++]);
                }
                catch
                {
                    // Статусы ошибки, не учитываем
                }
                try
                {
                    information.MinWeight = int.Parse(fields[i++]);
                }
                catch
                {
                    // Статусы ошибки, не учитываем
                }
                i++;

                // A blank tax field leaves TaxNumber unset; either way i moves past it once.
                if (!string.IsNullOrWhiteSpace(fields[i++]))
                {
                    information.TaxNumber = int.Parse(fields[i - 1]);
                }
                i++;
                i++;
                i++;
                i++;

                // Field 59 is the cost in hundredths, so "1250" becomes 12.5. An empty field
                // leaves Cost unset.
                if (fields[i] != string.Empty)
                {
                    information.Cost = (double)(double.Parse(fields[i++]) / 100.0D);
                }
                else
                {
                    i++;
                }
                
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;

                // Fields 71 to 74 fill Images[7], [8], [4] and [5], in that order. Each slot is
                // written only for a value above zero.
                tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[7] = tempInt;
                }
                
                tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[8] = tempInt;
                }
                
                tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[4] = tempInt;
                }
                
                tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[5] = tempInt;
                }

                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;

                try
                {
                    // Field 86 is the special message link. Fields 87 to 91 then fill Images[9],
                    // [6], [1], [2] and [3], again only for values above zero.
                    information.LinkedSpecialMessageNumber = int.Parse(fields[i++]);
                }
                catch
                {
                    // Статусы ошибки, не учитываем
                }
                tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[9] = tempInt;
                }
                tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[6] = tempInt;
                }
                tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[1] = tempInt;
                }
                tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[2] = tempInt;
                }
                tempInt = int.Parse(fields[i++]);
                if (tempInt > 0)
                {
                    information.Images[3] = tempInt;
                }

                i++;
                i++;
                i++;
                i++;
                i++;

                // The traceability number is at field 97. Field 98 becomes BeefLabeling through
                // Convert.ToBoolean, so any non-zero number means true.
                information.TraceabilityNumber = int.Parse(fields[i++]);

                information.BeefLabeling = Convert.ToBoolean(int.Parse(fields[i++]));

                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;

                // Fields 109 and 110 are the sell-by time flag and the time, in the same
                // four-digit form as the packed time. An empty flag field skips both fields. A
                // flag of 0, or an empty time field, skips only the time.
                if (fields[i] != string.Empty)
                {
                    information.SellByTimeEnabled = (int.Parse(fields[i++]) > 0);
                    if (information.SellByTimeEnabled && fields[i] != string.Empty)
                    {
                        information.SellByTime = TimeSpan.Parse(fields[i++].PadLeft(4, '0').Insert(2, ":"));
                    }
                    else
                    {
                        i++;
                    }
                }
                else
                {
                    i += 2;
                }
                
                i++;
                i++;
                i++;
                i++;
                i++;

                try
                {
                    // The storage temperature link is at field 116. A bad value is ignored, and i
                    // still moves on.
                    information.LinkedStorageTemperatureNumber = int.Parse(fields[i++]);
                }
                catch
                {
                    // Error, not used
                }

                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;

                // Six data/type pairs at fields 140 to 151 become additional barcodes. An empty
                // data field skips the pair without reading its type. Type 94 stores the data as
                // an EAN-13 barcode number. Any other type keeps the data as EAN13Data text and
                // maps the type through GetBarcodeFormatType.
                for (int j = 0; j < 6; j++)
                {
                    if (fields[i] != string.Empty)
                    {
                        YapDigiAdditionalBarcodeFormat barcode2 = new YapDigiAdditionalBarcodeFormat();
                        int data = int.Parse(fields[i++]);
                        int type = int.Parse(fields[i++]);
                        if (type == 94)
                        {
                            barcode2.BarcodeNumber = data;
                            barcode2.BarcodeType = YapBarcodeTypes.Ean13;
                        }
                        else
                        {
                            barcode2.EAN13Data = data.ToString();
                            Tuple<YapBarcodeFormatTypes, YapBarcodeRightSideTypes> barc2 = base.GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes)type);
                            barcode2.EAN13Type = barc2.Item1;
                            barcode2.EAN13RightSide = barc2.Item2;
                        }
                        information.AdditionalBarcodeFormats.Add(barcode2);
                    }
                    else
                    {
                        i += 2;
                    }
                }

                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                
                // j starts at 5 only to count eleven passes. Fields 171 to 181 are appended after
                // the five linked texts read earlier.
                for (int j = 5; j < 16; j++)
                {
                    information.LinkedTexts.Add(int.Parse(fields[i++]));
                }

                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                // Fields 196 and 197 overwrite Images[0] and Images[1] whenever they are not
                // empty, even with 0. The earlier image fields, by contrast, only set values above
                // zero.
                if (fields[i] != string.Empty)
                {
                    information.Images[0] = int.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }
                if (fields[i] != string.Empty)
                {
                    information.Images[1] = int.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
        
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
        
                i++;
                i++;
                i++;
        
                i++;
            }
            catch (Exception x)
            {
                // Most reads use fields[i++], so the reported i is usually one past the failing
                // field. A record too short for this layout ends here with an index error.
                information.IsCorrupted = true;
                information.CorruptedInfo = "i: " + i.ToString() + " - " + x.ToString();
            }
            return information;
        }
    }
}
