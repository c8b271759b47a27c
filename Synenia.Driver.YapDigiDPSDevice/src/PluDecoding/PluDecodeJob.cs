/*
 * Decodes one comma-separated PLU line into a YapDigiPLUFile by walking a fixed field layout with
 * a single index n. Values are read with parts[n++], and unused fields are skipped with n++ or n
 * += k, so every branch must consume the same number of fields or all later reads shift. A
 * required field that fails to parse ends decoding and marks the file corrupted, and the values
 * read so far are kept. Some link and weight fields sit in their own try blocks, so a bad value
 * there only leaves that property unset.
 */
namespace PluDecoding
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiDevice.Tools;
    using Synenia.Driver.YapDigiDPSDevice.Enums;
    using Synenia.Driver.YapDigiDPSDevice.Jobs;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.Enums;
    using System;
    using System.Drawing.Imaging;
    using System.Linq;

    internal sealed class PluDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        public PluDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiPLUFile returns = new YapDigiPLUFile();
            int n = 0;
            string[] parts = YapCSVKontroler.Interpretuj(line, ',').ToArray();

            try
            {
                n++; // 0
                n++; // 1
                n++; // 2
                returns.PLUNumber = int.Parse(parts[n++]);
                n++; // 4
                returns.EANData = parts[n++];
                YapBarcodeRightSideTypes temp;
                // GetBarcodeFormatType maps the device format code and returns the right-side type
                // through temp, which is assigned to BarcodeRightSide next.
                returns.BarcodeFormat = this.GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes)int.Parse(parts[n++]), out temp);
                returns.BarcodeRightSide = temp;
                // Five font and text pairs fill fields 7 to 16. A pair counts only when the font
                // is not "0" and the text is not empty, and both fields are consumed either way.
                for (int l = 0; l < 5; l++)
                {
                    if (parts[n] != "0" && parts[n + 1] != string.Empty)
                    {
                        YapDigiDeviceString temp2 = new YapDigiDeviceString();
                        temp2.FontSize = this.GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(parts[n++]));
                        temp2.Text = parts[n++];
                        returns.CommodityTexts.Add(temp2);
                    }
                    else
                    {
                        n += 2;
                    }
                }

                returns.MainGroupCode = int.Parse(parts[n++]);
                // The field is inverted: 0 means weighted and any other number means not weighted,
                // so "1" gives IsWeighted false.
                returns.IsWeighted = !Convert.ToBoolean(int.Parse(parts[n++]));
                n++; // 19
                // The price comes in hundredths, so "1250" becomes 12.5.
                returns.UnitPrice = double.Parse(parts[n++]) / 100;
                n++; // 21
                n++; // 22
                // The quantity symbol at 23, the quantity at 24 and the tare at 25 are required,
                // and a non-numeric value ends decoding.
                returns.QuantitySymbolType = this.GetQuantitySymbolType((YapDigiDPSQuantitySymbolTypes)int.Parse(parts[n++]));
                returns.Quantity = int.Parse(parts[n++]);
                returns.PLUTare = int.Parse(parts[n++]);

                // Each date uses a flag field and a value field: 26/27 for packed, 28/29 for
                // sell-by and 30/31 for used-by. The value is read only when the flag parses above
                // 0 and the value is not empty, and the else branch skips the value, so both paths
                // consume two fields. An empty flag fails int.Parse and marks the file corrupted.
                if (int.Parse(parts[n++]) > 0 && parts[n] != string.Empty)
                {
                    returns.PackedDate = int.Parse(parts[n++]);
                }
                else
                {
                    n++;
                }
                if (int.Parse(parts[n++]) > 0 && parts[n] != string.Empty)
                {
                    returns.SellByDate = int.Parse(parts[n++]);
                }
                else
                {
                    n++;
                }
                if (int.Parse(parts[n++]) > 0 && parts[n] != string.Empty)
                {
                    returns.UsedByDate = int.Parse(parts[n++]);
                }
                else
                {
                    n++;
                }
                if (int.Parse(parts[n++]) > 0 && parts[n] != string.Empty)
                {
                    // The value is padded to four digits and a colon is put before the minutes
                    // before parsing, so "930" becomes "09:30" and "1230" becomes "12:30".
                    returns.PackedTime = TimeSpan.Parse(parts[n++].PadLeft(4, '0').Insert(2, ":"));
                }
                else
                {
                    n++;
                }
                n++; // 34
                n++; // 35
                n++; // 36

                // n advances inside parts[n++] before int.Parse can throw. A swallowed failure
                // therefore leaves LinkedAdvertisementNumber unchanged without shifting later
                // fields, and a missing field is swallowed too.
                try
                {
                    returns.LinkedAdvertisementNumber = int.Parse(parts[n++]);
                }
                catch
                { }
                returns.ProductionPlaceNumber = int.Parse(parts[n++]);
                // Image numbers from several fields go to fixed Images indexes in an order that
                // does not follow the field order. Only values above 0 are stored here, so 0
                // leaves the slot as it was.
                int image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[0] = image;
                }
                n++; // 40
                n++; // 41
                for (int l = 0; l < 5; l++)
                {
                    // Every value is added, zeros included, so LinkedTexts gets one entry for each
                    // of fields 42 to 46.
                    returns.LinkedTexts.Add(int.Parse(parts[n++]));
                }

                // A mapped label type above Empty is moved 30 values up in YapLabelTypes for every
                // device type except DPS3600. Empty or below is kept as mapped.
                returns.Label1Format = this.GetLabelType((YapDigiDPSLabelTypes)int.Parse(parts[n++]));
                if (returns.Label1Format > YapLabelTypes.Empty)
                {
                    if (this.Device.DeviceType != "DPS3600")
                    {
                        returns.Label1Format += 30;
                    }
                }

                returns.Label2Format = this.GetLabelType((YapDigiDPSLabelTypes)int.Parse(parts[n++]));
                if (returns.Label2Format > YapLabelTypes.Empty)
                {
                    if (this.Device.DeviceType != "DPS3600")
                    {
                        returns.Label2Format += 30;
                    }
                }
                // The ingredient link at 49 and the maximum and minimum weights at 51 and 52 use
                // the same swallowed parse as the advertisement link.
                try
                {
                    returns.LinkedIngredientNumber = int.Parse(parts[n++]);
                }
                catch
                { }
                n++; // 50
                try
                {
                    returns.MaxWeight = int.Parse(parts[n++]);
                }
                catch { }
                try
                {
                    returns.MinWeight = int.Parse(parts[n++]);
                }
                catch { }

                n++; // 53
                n++; // 54
                n++; // 55
                n++; // 56
                n++; // 57
                n++; // 58
                // Cost at field 59 is optional and in hundredths like the unit price. An empty
                // field is skipped without changing Cost.
                if (parts[n] != string.Empty)
                {
                    returns.Cost = double.Parse(parts[n++]) / 100;
                }
                else
                {
                    n++;
                }
                n++; // 60
                n++; // 61
                n++; // 62
                n++; // 63
                n++; // 64
                n++; // 65
                n++; // 66
                n++; // 67
                n++; // 68
                n++; // 69
                n++; // 70
                // Fields 71 to 74 fill Images 7, 8, 4 and 5.
                image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[7] = image;
                }
                image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[8] = image;
                }
                image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[4] = image;
                }
                image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[5] = image;
                }
                n++; // 75  
                n++; // 76  
                n++; // 77  
                n++; // 78  
                n++; // 79  
                n++; // 80  
                n++; // 81  
                n++; // 82  
                n++; // 83  
                n++; // 84  
                n++; // 85  

                try
                {
                    returns.LinkedSpecialMessageNumber = int.Parse(parts[n++]);
                }
                catch
                { }
                // Fields 87 to 91 fill Images 9, 6, 1, 2 and 3.
                image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[9] = image;
                }
                image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[6] = image;
                }
                image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[1] = image;
                }
                image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[2] = image;
                }
                image = int.Parse(parts[n++]);
                if (image > 0)
                {
                    returns.Images[3] = image;
                }
                n++; // 92  
                n++; // 93  
                n++; // 94  
                n++; // 95  
                n++; // 96  
                returns.TraceabilityNumber = int.Parse(parts[n++]);
                // Any nonzero number sets BeefLabeling, and 0 clears it.
                returns.BeefLabeling = Convert.ToBoolean(int.Parse(parts[n++]));
                n++; // 99  
                n++; // 100  
                n++; // 101  
                n++; // 102  
                n++; // 103  
                n++; // 104  
                n++; // 105  
                n++; // 106  
                n++; // 107  
                n++; // 108  
                // Sell-by time uses the flag at 109 and the value at 110, with the same four-digit
                // padding as the packed time. When the flag field is empty both are skipped with n
                // += 2, so every path leaves n at 111.
                if (parts[n] != string.Empty)
                {
                    if (int.Parse(parts[n++]) > 0 && parts[n] != string.Empty)
                    {
                        returns.SellByTime = TimeSpan.Parse(parts[n++].PadLeft(4, '0').Insert(2, ":"));
                    }
                    else
                    {
                        n++;
                    }
                }
                else
                {
                    n += 2;
                }
                // Skips fields 111 to 115 so the storage temperature link is read from 116.
                n += 5;
                try
                {
                    returns.LinkedStorageTemperatureNumber = int.Parse(parts[n++]);
                }
                catch { }
                n++; // 117  
                n++; // 118  
                n++; // 119  
                n++; // 120  
                n++; // 121  
                n++; // 122  
                n++; // 123  
                n++; // 124  
                n++; // 125  
                n++; // 126  
                n++; // 127  
                n++; // 128  
                n++; // 129  
                n++; // 130  
                n++; // 131  
                n++; // 132  
                n++; // 133  
                n++; // 134  
                n++; // 135  
                n++; // 136  
                n++; // 137  
                n++; // 138  
                n++; // 139  
                // Six barcode number and type pairs sit at 140 to 151. A pair with an empty number
                // is skipped whole even if its type is set.
                for (int l = 0; l < 6; l++)
                {
                    if (parts[n] != string.Empty)
                    {
                        YapDigiAdditionalBarcodeFormat barcodeFormat = new YapDigiAdditionalBarcodeFormat();
                        int tempBarcodeNumber = int.Parse(parts[n++]);
                        int barcodeType = int.Parse(parts[n++]);
                        // The EanAddData type keeps the number as a price barcode. Any other type
                        // is stored as EAN-13 data, with its format and right side mapped like the
                        // main barcode. The number passes through int, so leading zeros are not
                        // kept: "00123" becomes "123".
                        if (barcodeType == (int)YapDigiDPSBarcodeFormatTypes.EanAddData)
                        {
                            barcodeFormat.BarcodeNumber = tempBarcodeNumber;
                            barcodeFormat.BarcodeType = YapBarcodeTypes.Price;
                        }
                        else
                        {
                            barcodeFormat.EAN13Data = Convert.ToString(tempBarcodeNumber);
                            barcodeFormat.EAN13Type = this.GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes)barcodeType, out temp);
                            barcodeFormat.EAN13RightSide = temp;
                        }

                        returns.AdditionalBarcodeFormats.Add(barcodeFormat);
                    }
                    else
                    {
                        n += 2;
                    }
                }
                n++; // 152  
                n++; // 153  
                n++; // 154  
                n++; // 155  
                n++; // 156  
                n++; // 157  
                n++; // 158  
                n++; // 159  
                n++; // 160  
                n += 10; // 161 - 170  
                // The loop counter only counts 11 fields, 171 to 181, and these are appended after
                // the five links read at 42 to 46.
                for (int l = 5; l < 16; l++)
                {
                    returns.LinkedTexts.Add(int.Parse(parts[n++]));
                }
                n++; // 182  
                n++; // 183  
                n++; // 184  
                n++; // 185  
                n++; // 186  
                n++; // 187  
                n++; // 188  
                n++; // 189  
                n++; // 190  
                n++; // 191  
                n++; // 192  
                n++; // 193  
                n++; // 194  
                n++; // 195  
                // Fields 196 and 197 overwrite Images 0 and 1, which were set earlier from fields
                // 39 and 89, whenever they are not empty. Unlike the earlier fields, they store 0
                // as well.
                if (parts[n] != string.Empty)
                {
                    returns.Images[0] = int.Parse(parts[n++]);
                }
                else
                {
                    n++;
                }
                if (parts[n] != string.Empty)
                {
                    returns.Images[1] = int.Parse(parts[n++]);
                }
                else
                {
                    n++;
                }
                // The remaining skips read nothing, so a line that ends after field 197 still
                // decodes without being marked corrupted.
                n++; // 198  
                n++; // 199  
                n++; // 200  
                n++; // 201  
                n++; // 202  
                n++; // 203  
                n++; // 204  
                n++; // 205  
                n++; // 206  
                n++; // 207  
                n++; // 208  
                n++; // 209  
                n++; // 210  
                n++; // 211  
                n++; // 212  
                n++; // 213  
                n++; // 214  
                n++; // 215  
                n++; // 216  
                n++; // 217  
                n++; // 218  
                n++; // 219  
                n++; // 220  
                n++; // 221  
                n++; // 222  
                n++; // 223  
                n++; // 224  
                n++; // 225  
                n++; // 226  
                n++; // 227  
            }
            catch (Exception c)
            {
                // n points one past the field being read when parts[n++] or its parse throws, so
                // i: 21 means field 20, the unit price, failed.
                returns.IsCorrupted = true;
                returns.CorruptedInfo = "i: " + n + " - " + c;
            }

            return returns;
        }
    }
}
