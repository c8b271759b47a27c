/*
 * Decodes one PLU record from the scale's raw byte buffer into a YapDigiPLUFile, reading strictly
 * forward with a single cursor. A fixed header holds the PLU number, a record length and status
 * bytes, followed by the unit price and EAN data. After that, each optional field is present only
 * when its status bit is set. Some layouts change with Device.DeviceType or a device specification
 * value. Any exception while reading is caught, and the partly filled file is returned marked as
 * corrupted; the one null result comes from an out-of-range PLU number.
 */
using System;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace PluFileDecoding
{
    #region PLUFile Decoder

    /// <summary>
    /// PLUFile decoder
    /// </summary>
    internal sealed class SmtcpPluDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="device">The device which the job belongs to</param>
        public SmtcpPluDecodeJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Process the job.
        /// </summary>
        /// <param name="buffer">The buffer to process</param>
        /// <returns>Result of the process job.</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] buffer)
        {
            #region Locals
            // Single read cursor shared by every block below; each buffer[i++] consumes one byte,
            // so the position of every field depends on all earlier flags. Its value is also
            // written into CorruptedInfo when decoding fails.
            int i = 0;
            YapDigiPLUFile file = new YapDigiPLUFile();
            // total is the record length read from the header, used only as the upper bound for
            // the three text-list loops; j is the loop index for the image slots.
            int total, j;
            // Every status byte starts at zero, so a block guarded by a status byte that was never
            // read from the buffer tests false and consumes nothing.
            YapPLUStatus_1stByte status1 = 0;
            YapPLUStatus_2ndByte status2 = 0;
            YapPLUStatus2_1stByte status3 = 0;
            YapPLUStatus2_2ndByte status4 = 0;
            YapPLUStatus2_3rdByte status5 = 0;
            // status99 to status108 are filled only when bit 0x80 of status5 is set; otherwise
            // they stay zero and every block keyed on status101 to status108 is skipped.
            YapPLUStatusB_1stByte status99 = 0;
            YapPLUStatusB_2ndByte status100 = 0;
            YapPLUStatus2B_1stByte status101 = 0;
            YapPLUStatus2B_2ndByte status102 = 0;
            YapPLUStatus2B_3rdByte status103 = 0;
            YapPLUStatus2B_4thByte status104 = 0;
            YapPLUStatus2B_5thByte status105 = 0;
            YapPLUStatus2B_6thByte status106 = 0;
            YapPLUStatus2B_7thByte status107 = 0;
            YapPLUStatus2B_8thByte status108 = 0;
            #endregion
            // Reads past the end of buffer, bad digits and parse failures all throw inside this
            // try and land in the catch at the bottom, so fields decoded before the failure stay
            // set on the returned file.
            try
            {
                #region Code
                byte[] localBuffer;
                i = 0;
                localBuffer = new byte[4];
                // Bytes 0 to 3 hold the PLU number, converted by the base class BCDToInt.
                localBuffer[0] = buffer[i++];
                localBuffer[1] = buffer[i++];
                localBuffer[2] = buffer[i++];
                localBuffer[3] = buffer[i++];
                int plu = this.BCDToInt(localBuffer);
                // Values above 999996 end decoding immediately with null and no file; this is the
                // only null return, and it happens before any other field is touched.
                if (plu > 999996)
                    return null;
                file.PLUNumber = plu;
                // Bytes 4 and 5 form a big-endian length, for example 0x01 and 0x2C give 256 + 44
                // = 300. It is compared with the absolute cursor i, not with an offset after the
                // header.
                total = (buffer[i++] << 8) + buffer[i++];
                // Two status bytes at offsets 6 and 7; of these, only bit 0x01 of the first is
                // consulted in this method.
                status1 = (YapPLUStatus_1stByte)buffer[i++];
                status2 = (YapPLUStatus_2ndByte)buffer[i++];
                // A set bit 0x01 means a fixed unit price, so IsWeighted is false; a clear bit
                // means the price is per weight.
                if (((int)status1 & 0x01) == 0x01)
                    file.IsWeighted = false; // UnitPrice
                else
                    file.IsWeighted = true; // Per Gram
                // Three more status bytes at offsets 8 to 10 gate most of the optional fields;
                // status3 and status5 are tested interleaved below, in the order the fields appear
                // in the record.
                status3 = (YapPLUStatus2_1stByte)buffer[i++];
                status4 = (YapPLUStatus2_2ndByte)buffer[i++];
                status5 = (YapPLUStatus2_3rdByte)buffer[i++];
                // Unit price always occupies bytes 11 to 14 and is converted with BCDToDouble
                // rather than BCDToInt.
                localBuffer = new byte[4];
                localBuffer[0] = buffer[i++];
                localBuffer[1] = buffer[i++];
                localBuffer[2] = buffer[i++];
                localBuffer[3] = buffer[i++];
                file.UnitPrice = this.BCDToDouble(localBuffer);
                // Optional
                if (((int)status3 & 0x01) == 0x01)
                    file.Label1Format = GetLabelType((YapDigiSMTCPLabelTypes)buffer[i++]);
                // From here on, an optional field sits in the buffer only when its bit is set, and
                // a clear bit consumes no bytes. The order of these if blocks therefore is the
                // byte layout, and moving one block shifts every later field.
                if (((int)status3 & 0x02) == 0x02)
                {
                    // SM5500 and SM780 pass the raw byte to the label enum; every other device
                    // type adds 0x10 first, so a raw 0x02 is looked up as 0x12.
                    if (this.Device.DeviceType == "SM5500" || this.Device.DeviceType == "SM780")
                        file.Label2Format = GetLabelType((YapDigiSMTCPLabelTypes)buffer[i++]);
                    else
                        file.Label2Format = GetLabelType((YapDigiSMTCPLabelTypes)(buffer[i++] + 0x10));
                }
                // Barcode format is a single byte mapped through GetBarcodeFormatType.
                if (((int)status3 & 0x04) == 0x04)
                    file.BarcodeFormat = GetBarcodeFormatType((YapDigiSMTCPBarcodeFormatTypes)buffer[i++]);

                // Seven EAN bytes are always present, whatever the flags, and are turned into a
                // digit string by BCDToString.
                localBuffer = new byte[7];
                localBuffer[0] = buffer[i++];
                localBuffer[1] = buffer[i++];
                localBuffer[2] = buffer[i++];
                localBuffer[3] = buffer[i++];
                localBuffer[4] = buffer[i++];
                localBuffer[5] = buffer[i++];
                localBuffer[6] = buffer[i++];
                string EANData = this.BCDToString(localBuffer);
                // The character at index 13 is parsed as one digit and cast to the right-side
                // enum; the first 13 characters become EANData. A shorter string or a non-digit
                // character there throws, and the record is marked corrupted.
                file.BarcodeRightSide = (YapBarcodeRightSideTypes)(int.Parse(EANData[13].ToString()));
                file.EANData = EANData.Substring(0, 13);

                // The main group takes two bytes only when bit 0x10 is set; otherwise it is set to
                // 997 without reading anything.
                if (((int)status3 & 0x10) == 0x10)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    file.MainGroupCode = this.BCDToInt(localBuffer);
                }
                else
                    file.MainGroupCode = 997;
                // The status5 bits gate the date and time fields in this fixed sequence: sell-by
                // date, sell-by time, used-by date, packed date, packed time.
                if (((int)status5 & 0x01) == 0x01)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    file.SellByDate = this.BCDToInt(localBuffer);
                }
                if (((int)status5 & 0x02) == 0x02)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    string sTime = this.BCDToString(localBuffer);
                    // The same two bytes are read both as a string and as an int. Above 59, the
                    // quotient and remainder by 60 become the first two TimeSpan arguments (hours,
                    // minutes), so 90 gives 1:30:00. Otherwise a colon is inserted after the
                    // second character, so a string "0045" parses as 00:45.
                    int time = this.BCDToInt(localBuffer);
                    if (time > 59)
                    {
                        int minutes = time / 60;
                        int seconds = time % 60;
                        file.SellByTime = new TimeSpan(minutes, seconds, 0);
                    }
                    else
                        file.SellByTime = TimeSpan.Parse(sTime.Insert(2, ":"));
                }
                if (((int)status5 & 0x04) == 0x04)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    file.UsedByDate = this.BCDToInt(localBuffer);
                }
                if (((int)status5 & 0x08) == 0x08)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    file.PackedDate = this.BCDToInt(localBuffer);
                }
                // Packed time uses the same two-way conversion as sell-by time: values above 59
                // are split by 60, and smaller ones are parsed from the string with a colon
                // inserted.
                if (((int)status5 & 0x10) == 0x10)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    string time = this.BCDToString(localBuffer);
                    int seconds = this.BCDToInt(localBuffer);
                    if (seconds > 59)
                    {
                        int minutes = seconds / 60;
                        int _seconds = seconds % 60;
                        file.PackedTime = new TimeSpan(minutes, _seconds, 0);
                    }
                    else
                        file.PackedTime = TimeSpan.Parse(time.Insert(2, ":"));
                }
                // The remaining status3 bits follow the date fields: cost takes 4 bytes as a
                // double, tare takes 2 bytes and quantity takes 2 bytes.
                if (((int)status3 & 0x20) == 0x20)
                {
                    localBuffer = new byte[4];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    localBuffer[2] = buffer[i++];
                    localBuffer[3] = buffer[i++];
                    file.Cost = this.BCDToDouble(localBuffer);
                }
                if (((int)status3 & 0x40) == 0x40)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    file.PLUTare = this.BCDToInt(localBuffer);
                }
                if (((int)status3 & 0x80) == 0x80)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    file.Quantity = this.BCDToInt(localBuffer);
                }
                // Bits 0x01, 0x02 and 0x04 of status4 each add one byte: the quantity symbol, the
                // linked special message and the linked ingredient.
                if (((int)status4 & 0x01) == 0x01)
                {
                    localBuffer = new byte[1];
                    localBuffer[0] = buffer[i++];
                    file.QuantitySymbolType =
                        (YapQuantitySymbolTypes)this.BCDToInt(localBuffer);
                }
                if (((int)status4 & 0x02) == 0x02)
                {
                    file.LinkedSpecialMessageNumber = this.BCDToInt(
                        new byte[] { 
                            buffer[i++] 
                        });
                }
                if (((int)status4 & 0x04) == 0x04)
                {
                    file.LinkedIngredientNumber = this.BCDToInt(
                        new byte[] { 
                            buffer[i++] 
                        });
                }
                // Production place is the raw byte value, taken without BCDToInt.
                if (((int)status5 & 0x20) == 0x20)
                    file.ProductionPlaceNumber = (int)buffer[i++];
                // Image numbers come in three layouts that each consume 10 bytes: ten one-byte
                // entries, or five two-byte entries on SM5500 and SM780 when the specification
                // check fails.
                if (((int)status5 & 0x40) == 0x40)
                {
                    if (this.Device.DeviceType == "SM5500" || this.Device.DeviceType == "SM780")
                    {
                        // The result of this specification check decides whether the 10 image
                        // bytes are read as ten single-byte numbers or as five double-byte
                        // numbers.
                        if (this.Device.Specifications.HasValue("141C022", 0x01))
                        {
                            for (j = 0; j < 10; j++)
                            {
                                localBuffer = new byte[1];
                                localBuffer[0] = buffer[i++];
                                int imageNo = this.BCDToInt(localBuffer);
                                // A zero image number leaves its slot in file.Images untouched, so
                                // the slot keeps whatever the file was constructed with.
                                if (imageNo > 0)
                                    file.Images[j] = imageNo;
                            }
                        }
                        else
                        {
                            // Five two-byte numbers fill only slots 0 to 4 of Images.
                            for (j = 0; j < 5; j++)
                            {
                                localBuffer = new byte[2];
                                localBuffer[0] = buffer[i++];
                                localBuffer[1] = buffer[i++];
                                int imageNo = this.BCDToInt(localBuffer);
                                if (imageNo > 0)
                                    file.Images[j] = imageNo;
                            }
                        }
                    }
                    else
                    {
                        // Every device type other than SM5500 and SM780 reads ten one-byte image
                        // numbers.
                        for (j = 0; j < 10; j++)
                        {
                            int imageNo = this.BCDToInt(
                                new byte[] { 
                            buffer[i++] 
                            });
                            if (imageNo > 0)
                                file.Images[j] = imageNo;
                        }
                    }
                }
                // The extended status block is 12 bytes long: two status bytes, two bytes skipped
                // unread, then eight more status bytes.
                if (((int)status5 & 0x80) == 0x80)
                {
                    status99 = (YapPLUStatusB_1stByte)buffer[i++];
                    status100 = (YapPLUStatusB_2ndByte)buffer[i++];
                    // These two bytes are skipped so that the next eight reads line up with
                    // status101 to status108.
                    i++;
                    i++;
                    status101 = (YapPLUStatus2B_1stByte)buffer[i++];
                    status102 = (YapPLUStatus2B_2ndByte)buffer[i++];
                    status103 = (YapPLUStatus2B_3rdByte)buffer[i++];
                    status104 = (YapPLUStatus2B_4thByte)buffer[i++];
                    status105 = (YapPLUStatus2B_5thByte)buffer[i++];
                    status106 = (YapPLUStatus2B_6thByte)buffer[i++];
                    status107 = (YapPLUStatus2B_7thByte)buffer[i++];
                    status108 = (YapPLUStatus2B_8thByte)buffer[i++];
                }
                // All flags from here on come from the extended status bytes; when bit 0x80 of
                // status5 was clear they are all zero, and none of these blocks read anything.
                if (((int)status101 & 0x20) == 0x20)
                    file.Discount.DiscountDays = (YapDiscountDays)((int)buffer[i++]);
                // Percentage tare (bit 0x10) is tested before beef labeling (0x02) and
                // traceability (0x04), which matches the record order rather than the bit order.
                if (((int)status102 & 0x10) == 0x10)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    file.PercentageTare = this.BCDToInt(localBuffer);
                }
                if (((int)status102 & 0x02) == 0x02)
                    file.BeefLabeling = Convert.ToBoolean(buffer[i++]);
                if (((int)status102 & 0x04) == 0x04)
                {
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    file.TraceabilityNumber = this.BCDToInt(localBuffer);
                }
                // A storage temperature takes two bytes. The sign is carried in the top two bits
                // of the first byte, and the magnitude comes from what remains after those bits
                // are removed.
                if (((int)status103 & 0x20) == 0x20)
                {
                    bool isMinus;
                    byte minusValue;
                    isMinus = false;
                    minusValue = 0xC0;
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    // The value is treated as negative only when both bits of 0xC0 are set;
                    // subtracting 0xC0 then clears exactly those bits. A single one of the two
                    // bits stays in the digits passed to BCDToInt.
                    if ((localBuffer[0] & minusValue) == minusValue)
                    {
                        localBuffer[0] = (byte)(localBuffer[0] - minusValue);
                        isMinus = true;
                    }
                    if (isMinus)
                        file.StorageTemperatureFirstLimit = -this.BCDToInt(localBuffer);
                    else
                        file.StorageTemperatureFirstLimit = this.BCDToInt(localBuffer);
                }
                if (((int)status103 & 0x40) == 0x40)
                {
                    bool isMinus;
                    byte minusValue;
                    isMinus = false;
                    minusValue = 0xC0;
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    if ((localBuffer[0] & minusValue) == minusValue)
                    {
                        localBuffer[0] = (byte)(localBuffer[0] - minusValue);
                        isMinus = true;
                    }
                    if (isMinus)
                        file.StorageTemperatureSecondLimit = -this.BCDToInt(localBuffer);
                    else
                        file.StorageTemperatureSecondLimit = this.BCDToInt(localBuffer);
                }
                // A multi-barcode takes 51 bytes: one type byte, 49 data bytes converted with
                // BytesToString, and one code byte.
                if (((int)status103 & 0x02) == 0x02)
                {
                    YapMultiBarcodeTypes type;
                    string barcodeDataString;
                    YapMultiBarcodeCodes code;
                    type = (YapMultiBarcodeTypes)buffer[i++];
                    barcodeDataString = string.Empty;
                    localBuffer = new byte[49];
                    for (int counter = 0; counter < 49; counter++)
                        localBuffer[counter] = buffer[i++];
                    // The data field is fixed width, so trailing NUL characters are trimmed from
                    // the string before it is stored.
                    barcodeDataString = this.BytesToString(localBuffer);
                    code = (YapMultiBarcodeCodes)buffer[i++];
                    file.MultiBarcode1 = new YapDigiMultiBarcode
                    {
                        Type = type,
                        Data = barcodeDataString.TrimEnd('\0'),
                        Code = code
                    };
                }
                // The second multi-barcode has the same 51-byte layout as the first and is stored
                // in MultiBarcode2.
                if (((int)status103 & 0x04) == 0x04)
                {
                    YapMultiBarcodeTypes type;
                    string barcodeDataString;
                    YapMultiBarcodeCodes code;
                    type = (YapMultiBarcodeTypes)buffer[i++];
                    barcodeDataString = string.Empty;
                    localBuffer = new byte[49];
                    for (int counter = 0; counter < 49; counter++)
                    {
                        localBuffer[counter] = buffer[i++];
                    }
                    barcodeDataString = this.BytesToString(localBuffer);
                    code = (YapMultiBarcodeCodes)buffer[i++];
                    file.MultiBarcode2 = new YapDigiMultiBarcode
                    {
                        Type = type,
                        Data = barcodeDataString.TrimEnd('\0'),
                        Code = code
                    };
                }
                // Five one-byte text numbers are appended to LinkedTexts, zeros included.
                if (((int)status104 & 0x01) == 0x01)
                    for (int counter = 0; counter < 5; counter++)
                        file.LinkedTexts.Add(
                            this.BCDToInt(
                        new byte[] { 
                            buffer[i++] 
                        }));
                // Sixteen four-byte text numbers are appended after the five one-byte ones, so an
                // index into LinkedTexts depends on both flags. On SM51001 and SM51002 this block
                // consumes no bytes even when the flag is set.
                if (((int)status106 & 0x08) == 0x08)
                {
                    if (this.Device.DeviceType != "SM51001" && this.Device.DeviceType != "SM51002")
                    {
                        localBuffer = new byte[4];
                        for (int counter = 0; counter < 16; counter++)
                        {
                            localBuffer[0] = buffer[i++];
                            localBuffer[1] = buffer[i++];
                            localBuffer[2] = buffer[i++];
                            localBuffer[3] = buffer[i++];
                            file.LinkedTexts.Add(
                                this.BCDToInt(localBuffer));
                        }
                    }
                }
                // The discount block is 26 bytes: a 4-byte start date, a 2-byte start time, a
                // 4-byte end date, a 2-byte end time, four 4-byte limit and discount values, then
                // two one-byte type codes.
                if (((int)status4 & 0x08) == 0x08)
                {
                    localBuffer = new byte[4];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    localBuffer[2] = buffer[i++];
                    localBuffer[3] = buffer[i++];
                    // Substring(2) drops the first two characters of the date string and keeps the
                    // rest as ddMMyy.
                    string startDate = this.BCDToString(localBuffer).Substring(2);
                    try
                    {
                        // This ParseExact only validates the date; its result is discarded, and
                        // the string is parsed again later together with the time.
                        DateTime.ParseExact(startDate, "ddMMyy",
                            System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        // DateTime.MinValue formats as "010101". The later ddMMyyHHmm parse reads
                        // "01" as a two-digit year, so an invalid date becomes the first of
                        // January 2001 rather than MinValue.
                        startDate = DateTime.MinValue.ToString("ddMMyy");
                    }
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    // The time string is not validated. If it does not fit HHmm, the combined
                    // ParseExact throws and the file is marked corrupted, leaving only the
                    // discount fields set before the failure.
                    string startTime = this.BCDToString(localBuffer);
                    file.Discount.StartDate = DateTime.ParseExact(
                        startDate + startTime, "ddMMyyHHmm",
                        System.Globalization.CultureInfo.InvariantCulture);
                    localBuffer = new byte[4];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    localBuffer[2] = buffer[i++];
                    localBuffer[3] = buffer[i++];
                    // The end date gets the same Substring(2), validation and fallback as the
                    // start date.
                    string endDate = this.BCDToString(localBuffer).Substring(2);
                    try
                    {
                        DateTime.ParseExact(endDate, "ddMMyy",
                            System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        endDate = DateTime.MinValue.ToString("ddMMyy");
                    }
                    localBuffer = new byte[2];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    string endTime = this.BCDToString(localBuffer);
                    file.Discount.EndDate = DateTime.ParseExact(
                            endDate + endTime, "ddMMyyHHmm",
                            System.Globalization.CultureInfo.InvariantCulture);
                    localBuffer = new byte[4];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    localBuffer[2] = buffer[i++];
                    localBuffer[3] = buffer[i++];
                    // Limits are decoded as integers and the matching discounts as doubles, in the
                    // order first limit, first discount, second limit, second discount.
                    file.Discount.FirstLimit = this.BCDToInt(localBuffer);
                    localBuffer = new byte[4];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    localBuffer[2] = buffer[i++];
                    localBuffer[3] = buffer[i++];
                    file.Discount.DiscountForFirstLimit = this.BCDToDouble(localBuffer);
                    localBuffer = new byte[4];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    localBuffer[2] = buffer[i++];
                    localBuffer[3] = buffer[i++];
                    file.Discount.SecondLimit = this.BCDToInt(localBuffer);
                    localBuffer = new byte[4];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    localBuffer[2] = buffer[i++];
                    localBuffer[3] = buffer[i++];
                    file.Discount.DiscountForSecondLimit = this.BCDToDouble(localBuffer);
                    // Discount type and markdown type are single bytes passed through BCDToInt
                    // before being cast to their enums.
                    file.Discount.DiscountType = (YapDiscountTypes)this.BCDToInt(
                            new byte[] { 
                                buffer[i++] 
                            });
                    file.Discount.MarkdownType = (YapMarkdownTypes)this.BCDToInt(
                            new byte[] { 
                                buffer[i++] 
                            });
                }
                // The nutrition block is decoded only on SM5500; on any other device type the flag
                // is ignored and no bytes are consumed.
                if (((int)status4 & 0x10) == 0x10)
                {
                    if (this.Device.DeviceType == "SM5500")
                    {
                        string nutritionDataString;
                        byte divider;
                        YapDigiNutritionField nutrition;
                        byte nutritionPowerValue4;
                        byte nutritionPowerValue5;
                        nutritionDataString = string.Empty;
                        localBuffer = new byte[20];
                        for (int counter = 0; counter < 20; ++counter)
                            localBuffer[counter] = buffer[i++];
                        nutritionDataString = this.BytesToString(localBuffer);
                        file.Nutritions.ServingSize = nutritionDataString.TrimEnd('\0');
                        // This divider byte is used only to scale dietary fibre, further down.
                        divider = buffer[i++];
                        nutritionDataString = string.Empty;
                        // Only for "SM5500"
                        localBuffer = new byte[10];
                        for (int counter = 0; counter < 10; ++counter)
                            localBuffer[counter] = buffer[i++];
                        nutritionDataString = this.BytesToString(localBuffer);
                        file.Nutritions.ServingContainer = nutritionDataString.TrimEnd('\0');
                        // nutritionPowerValue5 is used only to scale dietary salt.
                        nutritionPowerValue5 = buffer[i++];
                        // Two SpecificWeight fields are added in a row: the first with the grams
                        // symbol and the second with the kilocalories symbol.
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.SpecificWeight;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        nutrition.NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.grams;
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.SpecificWeight;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        nutrition.NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.kilocalories;
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.Carbohydrate;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        // A scaled nutrient takes four bytes: a 2-byte value, a 1-byte percentage,
                        // then a power byte that divides the value by 10 to that power. For
                        // example, 125 with power 1 gives 12.5, and power 0 leaves the value
                        // unchanged.
                        nutrition.PercentageValue = this.BCDToInt(
                            new byte[] { 
                                buffer[i++] 
                            });
                        nutritionPowerValue4 = buffer[i++];
                        nutrition.NumericValue = nutrition.NumericValue / Math.Pow(10, nutritionPowerValue4);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.Protein;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        nutrition.PercentageValue = this.BCDToInt(
                            new byte[] { 
                                buffer[i++] 
                            });
                        nutritionPowerValue4 = buffer[i++];
                        nutrition.NumericValue = nutrition.NumericValue / Math.Pow(10, nutritionPowerValue4);
                        file.Nutritions.Fields.Add(nutrition);
                        // Four bytes are skipped here without being stored.
                        i = i + 4; // 34 No use
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.TotalFat;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        nutrition.PercentageValue = this.BCDToInt(
                            new byte[] { 
                                buffer[i++] 
                            });
                        nutritionPowerValue4 = buffer[i++];
                        nutrition.NumericValue = nutrition.NumericValue / Math.Pow(10, nutritionPowerValue4);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.Sugar;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        nutrition.PercentageValue = this.BCDToInt(
                            new byte[] { 
                                buffer[i++] 
                            });
                        nutritionPowerValue4 = buffer[i++];
                        nutrition.NumericValue = nutrition.NumericValue / Math.Pow(10, nutritionPowerValue4);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.NetCarbohydrate;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        nutrition.PercentageValue = this.BCDToInt(
                            new byte[] { 
                                buffer[i++] 
                            });
                        nutritionPowerValue4 = buffer[i++];
                        nutrition.NumericValue = nutrition.NumericValue / Math.Pow(10, nutritionPowerValue4);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.DietaryFibre;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        // Dietary fibre has no percentage or power byte; it is divided by 10
                        // raised to the divider byte read after the serving size.
                        nutrition.NumericValue = nutrition.NumericValue / Math.Pow(10, divider);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.DietarySalt;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        // Dietary salt is scaled by the power byte read after the serving
                        // container string.
                        nutrition.NumericValue = nutrition.NumericValue / Math.Pow(10, nutritionPowerValue5);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.Alcohol;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        // Alcohol and the nutrients after it take two bytes each, with no
                        // percentage and no scaling.
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.Glycerin;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.SaturatedFat;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.UnSaturatedFat;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.MonoUnSaturatedFat;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.Poly_UnSaturatedFat;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        file.Nutritions.Fields.Add(nutrition);
                        nutrition = new YapDigiNutritionField();
                        nutrition.FieldName = YapNutritionFieldNames.Sorbitol;
                        localBuffer = new byte[2];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        nutrition.NumericValue = this.BCDToInt(localBuffer);
                        file.Nutritions.Fields.Add(nutrition);
                        // Two trailing bytes of the nutrition block are skipped.
                        ++i;
                        ++i;
                    }
                }
                // The extended nutrition block is SM5500-only: 19 entries of 4 bytes each, plus 4
                // skipped bytes, 80 bytes in all.
                if (((int)status106 & 0x20) == 0x20)
                {
                    if (this.Device.DeviceType == "SM5500")
                    {
                        var index = 36;
                        for (; index < 36 + 19; ++index)
                        {
                            YapDigiNutritionField nutrition;
                            byte nutritionPowerValue4;
                            nutrition = new YapDigiNutritionField();
                            // Field names come from casting the integers 36 to 54 to the enum, so
                            // the entries are tied to those numeric enum values.
                            nutrition.FieldName = (YapNutritionFieldNames)index;
                            localBuffer = new byte[2];
                            localBuffer[0] = buffer[i++];
                            localBuffer[1] = buffer[i++];
                            nutrition.NumericValue = this.BCDToInt(localBuffer);
                            nutrition.PercentageValue = this.BCDToInt(new[] { buffer[i++] });
                            nutritionPowerValue4 = buffer[i++];
                            nutrition.NumericValue = nutrition.NumericValue / Math.Pow(10, nutritionPowerValue4);
                            file.Nutritions.Fields.Add(nutrition);
                        }
                        // Four bytes after the 19 entries are skipped.
                        i = i + 2; // 55 No use
                        i = i + 2; // 56 No use
                    }
                }
                // The three text lists appear in the order commodity (0x20), ingredients (0x80),
                // special messages (0x40), which is not bit order.
                if (((int)status4 & 0x20) == 0x20)
                {
                    // Each entry is a font byte, a length byte, that many text bytes and a
                    // terminator byte. The list ends at a terminator of 0x0C, or once i reaches
                    // total - 1; for example, the bytes font, 3, 'A', 'B', 'C', 0x0C form one
                    // entry and close the list.
                    while (i < total - 1)
                    {
                        YapDigiDeviceString text = new YapDigiDeviceString();
                        string deviceString = string.Empty;
                        text.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)buffer[i++]);
                        byte number = buffer[i++];
                        // The length is a single byte, so one entry holds 0 to 255 characters; a
                        // zero length adds an empty string.
                        localBuffer = new byte[number];
                        for (int counter = 0; counter < number; counter++)
                            localBuffer[counter] = buffer[i++];
                        deviceString = this.BytesToString(localBuffer);
                        text.Text = deviceString;
                        file.CommodityTexts.Add(text);
                        // The terminator byte is consumed after every entry, and any value other
                        // than 0x0C continues the loop.
                        if (buffer[i++] == 0x0C)
                            break;
                    }
                }
                if (((int)status4 & 0x80) == 0x80)
                {
                    // Ingredients use the same entry format and stop conditions as the commodity
                    // texts.
                    while (i < total - 1)
                    {
                        YapDigiDeviceString text = new YapDigiDeviceString();
                        string deviceString = string.Empty;
                        text.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)buffer[i++]);
                        byte number = buffer[i++];
                        localBuffer = new byte[number];
                        for (int counter = 0; counter < number; counter++)
                            localBuffer[counter] = buffer[i++];
                        deviceString = this.BytesToString(localBuffer);
                        text.Text = deviceString;
                        file.Ingredients.Add(text);
                        if (buffer[i++] == 0x0C)
                            break;
                    }
                }
                if (((int)status4 & 0x40) == 0x40)
                {
                    // Special messages use the same entry format and stop conditions as well.
                    while (i < total - 1)
                    {
                        YapDigiDeviceString text = new YapDigiDeviceString();
                        string deviceString = string.Empty;
                        text.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)buffer[i++]);
                        byte number = buffer[i++];
                        localBuffer = new byte[number];
                        for (int counter = 0; counter < number; counter++)
                            localBuffer[counter] = buffer[i++];
                        deviceString = this.BytesToString(localBuffer);
                        text.Text = deviceString;
                        file.SpecialMessages.Add(text);
                        if (buffer[i++] == 0x0C)
                            break;
                    }
                }
                // The container table number is 4 bytes, read after all three text lists.
                if (((int)status107 & 0x20) == 0x20)
                {
                    localBuffer = new byte[4];
                    localBuffer[0] = buffer[i++];
                    localBuffer[1] = buffer[i++];
                    localBuffer[2] = buffer[i++];
                    localBuffer[3] = buffer[i++];
                    file.ContainerTableNumber = this.BCDToInt(localBuffer);
                }
                // On SM51002 one life-status byte is always skipped, whatever the flags, before
                // the optional 4-byte linked nutrition number.
                if (this.Device.DeviceType == "SM51002")
                {
                    i++; // Life Status
                    if (((int)status108 & 0x08) == 0x08)
                    {
                        localBuffer = new byte[4];
                        localBuffer[0] = buffer[i++];
                        localBuffer[1] = buffer[i++];
                        localBuffer[2] = buffer[i++];
                        localBuffer[3] = buffer[i++];
                        file.LinkedNutritionNumber = this.BCDToInt(localBuffer);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The file is returned with the fields set so far. The message records i, which
                // has already moved past the byte whose read failed, together with the full
                // exception text.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }
            // The file is either fully decoded or flagged through IsCorrupted; callers check that
            // flag rather than expecting an exception.
            return file;
        }
    }

    #endregion
}
