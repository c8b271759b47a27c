/*
 * Decodes one PLU record received from a scale over TCP into a YapDigiPluFile. ProcessJob walks
 * the byte array with a single running index. Fixed header fields come first, and after them
 * presence bits in the status bytes decide which optional blocks follow, so every block that is
 * read or skipped moves the index for all later ones. Several layouts depend on the device's
 * DeviceType string and on a device specification value. Discount days can be handed to a partial
 * job owned by the device, which advances the same index. Any exception during decoding is caught,
 * and the partly filled file is returned marked as corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Decoder for the PLU record layout. It keeps no state of its own between calls and learns
    /// about the device only through the Device property. CharacterEncoding, GetLabelType,
    /// GetBarcodeFormatType and GetFontSize are used here but are not declared in this class.
    /// </summary>
    internal sealed class YapDigiSMTCPDecodePluTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Passes the owning device to the base job. ProcessJob later casts it to BaseDevice and
        /// YapDigiSMTCPDevice to choose device-specific layouts.
        /// </summary>
        public YapDigiSMTCPDecodePluTcpJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Returns null only when the PLU number is above 999996. In every other case it returns a
        /// YapDigiPluFile, which is flagged IsCorrupted when reading runs past the end of bytes or
        /// a parse throws, and it keeps whatever fields were set before the failure. The record
        /// must start at its first PLU-number byte, because index starts at 0 and every read uses
        /// absolute positions.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            string recordText = ConversionUtils.ByteArrayToString(bytes);

            YapDigiPluFile pluFile = new YapDigiPluFile();

            // index is the only cursor. Each optional field advances it only when its presence bit
            // is set, so reading a field out of order or skipping a wrong count shifts every later
            // field. Its value at the moment of failure is reported in CorruptedInfo.
            int index = 0;

            int mLength;
            // Each status local holds one flag byte of the record. Later blocks test single bits
            // of these bytes with masks 1, 2, 4 up to 128 to decide whether the matching optional
            // field is present.
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus_2ndByte plu_status       = 0;
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2_1stByte plu_status_2    = 0;
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2_2ndByte plu_status_2_2  = 0;
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2_3rdByte plu_status_2_3  = 0;
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_2ndByte plu_status_2B_2 = 0;
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_3rdByte plu_status_2B_3 = 0;
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_4thByte plu_status_2B_4 = 0;
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_6thByte plu_status_2B_6 = 0;
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_7thByte plu_status_2B_7 = 0;
            Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_8thByte plu_status_2B_8 = 0;

            try
            {
                // The first four bytes hold the PLU number, decoded with EncodeHelper.BCDToInt.
                // The same four-byte read pattern recurs below for prices, cost, discount limits
                // and table numbers.
                byte[] fieldBytes = new byte[4];
                fieldBytes[0] = bytes[index++];
                fieldBytes[1] = bytes[index++];
                fieldBytes[2] = bytes[index++];
                fieldBytes[3] = bytes[index++];

                int pluNum = EncodeHelper.BCDToInt(fieldBytes);

                // Numbers above 999996 make the method stop at once with null instead of a
                // corrupted file, so callers must handle a null result as well as IsCorrupted.
                if (pluNum > 999996)
                {
                    return null;
                }

                pluFile.PLUNumber = pluNum;

                // Two-byte length, high byte first: bytes 0x01 and 0x2C give (1 << 8) + 44 = 300.
                // It is used only as a bound in the commodity text, ingredient and special message
                // loops, where it is compared with the absolute index.
                mLength = (bytes[index++] << 8) + bytes[index++];

                // The header status bytes come in a fixed order: one raw byte, then the second
                // status byte. If bit mask 1 of the raw byte is set the item is not weighted; if
                // it is clear the item is weighted.
                byte pluStatus_0 = bytes[index++];

                plu_status = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus_2ndByte)bytes[index++];

                if ((pluStatus_0 & 1) == 1)
                {
                    pluFile.IsWeighted = false;
                }
                else
                {
                    pluFile.IsWeighted = true;
                }

                // Bit mask 32 of the second status byte selects an absolute sell-by date; clear
                // means relative.
                pluFile.SellByDateSource = (((int)(plu_status) & 32) == 32) ? YapSellByDateSource.Absolute : YapSellByDateSource.Relative;

                // The second status group has three bytes. The first gates the label, barcode,
                // group, cost, tare and quantity fields. The second gates the quantity symbol,
                // linked numbers, discount, nutrition and the three text lists. The third gates
                // dates, times, production place and images.
                plu_status_2 = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2_1stByte)bytes[index++];
                plu_status_2_2 = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2_2ndByte)bytes[index++];
                plu_status_2_3 = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2_3rdByte)bytes[index++];

                //Status1 BIT 5 or Status2 BIT 1
                if (((pluStatus_0 & 32) == 32) || (((int)plu_status_2_3 & 2) == 2)) { pluFile.SellByTimeEnabled = true; }
                else { pluFile.SellByTimeEnabled = false; }

                //Status1 BIT 6 or Status2 BIT 4
                if (((pluStatus_0 & 64) == 64) || (((int)plu_status_2_3 & 16) == 16)) { pluFile.PackedTimeEnabled = true; }
                else { pluFile.PackedTimeEnabled = false; }

                // Unit price is four bytes decoded as an integer, with no decimal scaling applied
                // here.
                fieldBytes = new byte[4];
                fieldBytes[0] = bytes[index++];
                fieldBytes[1] = bytes[index++];
                fieldBytes[2] = bytes[index++];
                fieldBytes[3] = bytes[index++];

                //unitPrice contains the price in record
                pluFile.UnitPrice = EncodeHelper.BCDToInt(fieldBytes);

                // Each optional field from here on is read only when its bit is set. The reads
                // must stay in this order because they all share the single index.
                if (((int)(plu_status_2) & 1) == 1)
                {
                    pluFile.Label1Format = GetLabelType((YapDigiSMTCPLabelTypes)bytes[index++]);
                }

                // The second label byte is taken as it is on SM5500 and SM780. On every other
                // device type, 16 is added before mapping, so a raw 2 becomes label type value 18.
                // Either way the branch consumes exactly one byte.
                if (((int)(plu_status_2) & 2) == 2)
                {
                    if (((BaseDevice)this.Device).DeviceType == "SM5500" ||
                        ((BaseDevice)this.Device).DeviceType == "SM780")
                    {
                        pluFile.Label2Format = GetLabelType((YapDigiSMTCPLabelTypes)bytes[index++]);
                    }
                    else
                    {
                        pluFile.Label2Format = GetLabelType((YapDigiSMTCPLabelTypes)(bytes[index++] + 16));
                    }
                }

                if (((int)(plu_status_2) & 4) == 4)
                {
                    pluFile.BarcodeFormat = GetBarcodeFormatType((YapDigiSMTCPBarcodeFormatTypes)bytes[index++]);
                }

                // The barcode block is always present. Its seven bytes are decoded to a digit
                // string. The first 13 characters become EANData, and the character at position 13
                // is parsed as the right-side type. The string must therefore be at least 14
                // characters long; otherwise the indexing throws and the file is marked corrupted.
                fieldBytes = new byte[7];
                fieldBytes[0] = bytes[index++];
                fieldBytes[1] = bytes[index++];
                fieldBytes[2] = bytes[index++];
                fieldBytes[3] = bytes[index++];
                fieldBytes[4] = bytes[index++];
                fieldBytes[5] = bytes[index++];
                fieldBytes[6] = bytes[index++];

                string eanTemp = EncodeHelper.BCDToString(fieldBytes);

                pluFile.BarcodeRightSide = (YapBarcodeRightSideTypes)Int32.Parse(eanTemp[13].ToString());
                pluFile.EANData = eanTemp.Substring(0, 13);

                // Without bit 16 the main group is not in the record, and 997 is stored instead.
                if (((int)(plu_status_2) & 16) == 16)
                {
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    pluFile.MainGroupCode = EncodeHelper.BCDToInt(fieldBytes);
                }
                else
                {
                    pluFile.MainGroupCode = 997;
                }

                // Sell-by, used-by and packed dates are kept as the decoded two-byte integers. No
                // conversion to DateTime is done for them here.
                if (((int)(plu_status_2_3) & 1) == 1)
                {
                    fieldBytes = new byte[2];

                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    pluFile.SellByDate = EncodeHelper.BCDToInt(fieldBytes);
                }

                // Two-byte sell-by time. Values above 59 are treated as minutes, so 90 becomes 1 h
                // 30 min through 90 / 60 and 90 % 60. Values up to 59 are parsed from the digit
                // string with a colon inserted after two characters, so digits 0045 give 00:45,
                // the same 45 minutes the first branch would give.
                if (((int)plu_status_2_3 & 2) == 2)
                {
                    fieldBytes = new byte[2];

                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    string strSellByTime = EncodeHelper.BCDToString(fieldBytes);
                    int sellByTime = EncodeHelper.BCDToInt(fieldBytes);

                    if (sellByTime > 59)
                    {
                        int hh = sellByTime / 60;
                        int mm = sellByTime % 60;

                        pluFile.SellByTime = new TimeSpan(hh, mm, 0);
                    }
                    else
                    {
                        pluFile.SellByTime = TimeSpan.Parse(strSellByTime.Insert(2, ":"));
                    }
                }

                if (((int)plu_status_2_3 & 4) == 4)
                {
                    fieldBytes = new byte[2];

                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    pluFile.UsedByDate = EncodeHelper.BCDToInt(fieldBytes);
                }

                if (((int)plu_status_2_3 & 8) == 8)
                {
                    fieldBytes = new byte[2];

                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    pluFile.PackedDate = EncodeHelper.BCDToInt(fieldBytes);
                }

                // Packed time follows the same rule as sell-by time. Values above 59 are split
                // into hours and minutes, so 125 gives 2:05; smaller values are parsed as HH:mm
                // digits.
                if (((int)plu_status_2_3 & 16) == 16)
                {
                    fieldBytes = new byte[2];

                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    string strPackedTime = EncodeHelper.BCDToString(fieldBytes);
                    int packedTime = EncodeHelper.BCDToInt(fieldBytes);

                    if (packedTime > 59)
                    {
                        int hh = packedTime / 60;
                        int mm = packedTime % 60;

                        pluFile.PackedTime = new TimeSpan(hh, mm, 0);
                    }
                    else
                    {
                        pluFile.PackedTime = TimeSpan.Parse(strPackedTime.Insert(2, ":"));
                    }
                }

                // Cost is the only field in this group decoded with BCDToDouble. Tare and
                // quantity, read next, are two-byte integers.
                if (((int)plu_status_2 & 32) == 32)
                {
                    fieldBytes = new byte[4];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    fieldBytes[2] = bytes[index++];
                    fieldBytes[3] = bytes[index++];

                    pluFile.Cost = EncodeHelper.BCDToDouble(fieldBytes);

                }

                if (((int)plu_status_2 & 64) == 64)
                {
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    pluFile.PLUTare = EncodeHelper.BCDToInt(fieldBytes);

                }

                if (((int)plu_status_2 & 128) == 128)
                {
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    pluFile.Quantity = EncodeHelper.BCDToInt(fieldBytes);

                }

                // Single-byte fields gated by the second byte of the second status group. Each one
                // advances index by one and goes through the BCD helper before any enum cast.
                if (((int)plu_status_2_2 & 1) == 1)
                {
                    fieldBytes = new byte[1];
                    fieldBytes[0] = bytes[index++];

                    pluFile.QuantitySymbolType = (YapQuantitySymbolTypes)EncodeHelper.BCDToInt(fieldBytes);
                }

                if (((int)plu_status_2_2 & 2) == 2)
                {
                    fieldBytes = new byte[1];
                    fieldBytes[0] = bytes[index++];

                    pluFile.LinkedSpecialMessageNumber = EncodeHelper.BCDToInt(fieldBytes);
                }

                if (((int)plu_status_2_2 & 4) == 4)
                {
                    fieldBytes = new byte[1];
                    fieldBytes[0] = bytes[index++];

                    pluFile.LinkedIngredientNumber = EncodeHelper.BCDToInt(fieldBytes);
                }

                // Production place is stored from the raw byte value without the BCD helper, so
                // 0x12 gives 18.
                if (((int)plu_status_2_3 & 32) == 32)
                {
                    pluFile.ProductionPlaceNumber = (int)bytes[index++];
                }

                // The image layout depends on the device. SM5500 and SM780 with specification
                // 141C022 equal to 1 use ten one-byte slots. Those same models without that
                // specification use five two-byte slots. All other models use ten one-byte slots.
                // Zero entries leave the matching Images slot untouched. Images is indexed
                // directly, so it must already hold enough slots.
                if (((int)plu_status_2_3 & 64) == 64)
                {
                    int imageNumber;

                    if (((BaseDevice)this.Device).DeviceType == "SM5500" ||
                        ((BaseDevice)this.Device).DeviceType == "SM780")
                    {
                        if (((BaseDevice)this.Device).Specifications.HasValue("141C022", 1))
                        {
                            for (int i = 0; i < 10; i++)
                            {
                                fieldBytes = new byte[1];
                                fieldBytes[0] = bytes[index++];

                                imageNumber = EncodeHelper.BCDToInt(fieldBytes);

                                if (imageNumber > 0) { pluFile.Images[i] = imageNumber; }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < 5; i++)
                            {
                                fieldBytes = new byte[2];
                                fieldBytes[0] = bytes[index++];
                                fieldBytes[1] = bytes[index++];

                                imageNumber = EncodeHelper.BCDToInt(fieldBytes);

                                if (imageNumber > 0) { pluFile.Images[i] = imageNumber; }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            fieldBytes = new byte[1];
                            fieldBytes[0] = bytes[index++];

                            imageNumber = EncodeHelper.BCDToInt(fieldBytes);

                            if ((imageNumber > 0)&&(imageNumber != 1515)) { pluFile.Images[i] = imageNumber; }
                        }
                    }
                }

                // When bit 128 is set, four bytes are passed over without being stored.
                if (((int)plu_status_2_3 & 128) == 128)
                {
                    var unknown1 = bytes[index++];
                    var unknown2 = bytes[index++];
                    index++;
                    index++;
                }

                // The eight-byte second status block, named 2B here, is always present. Its first
                // and fifth bytes are kept as plain bytes and the others as enums. The four-byte
                // second price that follows is always read as well.
                var plu_status_2B_1 = bytes[index++];

                plu_status_2B_2 = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_2ndByte)bytes[index++];
                plu_status_2B_3 = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_3rdByte)bytes[index++];
                plu_status_2B_4 = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_4thByte)bytes[index++];

                var plu_status_2B_5 = bytes[index++];

                plu_status_2B_6 = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_6thByte)bytes[index++];
                plu_status_2B_7 = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_7thByte)bytes[index++];
                plu_status_2B_8 = (Synenia.Driver.YapDigiDevice.Enums.YapPLUStatus2B_8thByte)bytes[index++];

                fieldBytes = new byte[4];
                fieldBytes[0] = bytes[index++];
                fieldBytes[1] = bytes[index++];
                fieldBytes[2] = bytes[index++];
                fieldBytes[3] = bytes[index++];

                pluFile.SecondPrice = EncodeHelper.BCDToInt(fieldBytes);

                // Bits 2 and 4 of the first 2B byte only move the index, by 2 and 33 bytes,
                // without storing anything.
                if ((plu_status_2B_1 & 2) == 2)
                {
                    index += 2;
                }

                if ((plu_status_2B_1 & 4) == 4)
                {
                    index += 33;
                }

                // Discount days: when the device supplies DiscountDaysDecodePartialJob, that job
                // decodes the field itself. It receives bytes and index by reference, so it must
                // leave index just past what it consumed. Otherwise one byte is read here.
                if ((plu_status_2B_1 & 32) == 32)
                {
                    if ((this.Device as YapDigiSMTCPDevice).DiscountDaysDecodePartialJob != null)
                    {
                        (this.Device as YapDigiSMTCPDevice).DiscountDaysDecodePartialJob.Process(pluFile, ref bytes, ref index);
                    }
                    else
                    {
                        // The byte is inverted, and bit 7 is then cleared by shifting left and
                        // right inside a byte. For example, 0xF0 inverts to 0x0F, shifts to 0x1E
                        // and back to 0x0F, while 0x00 ends as 0x7F. The result is cast directly
                        // to YapDiscountDays.
                        byte tmpByte = bytes[index++];
                        tmpByte = (byte)~tmpByte;

                        tmpByte = (byte)(tmpByte << 1);
                        tmpByte = (byte)(tmpByte >> 1);

                        pluFile.Discount.DiscountDays = (YapDiscountDays)(int)tmpByte;
                    }
                }

                if ((plu_status_2B_1 & 128) == 128)
                {
                    fieldBytes = new byte[1];
                    fieldBytes[0] = bytes[index++];

                    pluFile.TaxNumber = EncodeHelper.BCDToInt(fieldBytes);
                }

                // The fields of the second 2B byte are tested in the order 16, 1, 2, 4, 8, not in
                // bit order, so percentage tare comes first in the record. Keep this order when
                // editing.
                if (((int)plu_status_2B_2 & 16) == 16)
                {
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    pluFile.PercentageTare = EncodeHelper.BCDToInt(fieldBytes);
                }

                // Bit 1 skips one byte; bit 8 below skips two.
                if (((int)plu_status_2B_2 & 1) == 1)
                {
                    index++;
                }

                if (((int)plu_status_2B_2 & 2) == 2)
                {
                    // Any non-zero byte gives true.
                    pluFile.BeefLabeling = Convert.ToBoolean(bytes[index++]);
                }

                if (((int)plu_status_2B_2 & 4) == 4)
                {
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    pluFile.TraceabilityNumber = EncodeHelper.BCDToInt(fieldBytes);
                }

                if (((int)plu_status_2B_2 & 8) == 8)
                {
                    index += 2;
                }

                // Storage temperatures: when both top bits of the first byte (mask 192, 0xC0) are
                // set, the value is negative. Those bits are cleared before decoding, so bytes
                // 0xC1 0x05 are decoded as 0x01 0x05 and the result is negated. If only one of the
                // two bits is set, the bytes are decoded unchanged as a positive value.
                if (((int)plu_status_2B_3 & 32) == 32)
                {
                    bool isNegTemp = false;
                    byte signOfTemp = 192;

                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    if((fieldBytes[0] & signOfTemp) == signOfTemp)
                    {
                        fieldBytes[0] -= signOfTemp;
                        isNegTemp = true;
                    }

                    if (isNegTemp) { pluFile.StorageTemperatureFirstLimit = -EncodeHelper.BCDToInt(fieldBytes); }
                    else { pluFile.StorageTemperatureFirstLimit = EncodeHelper.BCDToInt(fieldBytes); }
                }

                if (((int)plu_status_2B_3 & 64) == 64)
                {
                    bool isNegTemp = false;
                    byte signOfTemp = 192;

                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    if ((fieldBytes[0] & signOfTemp) == signOfTemp)
                    {
                        fieldBytes[0] -= signOfTemp;
                        isNegTemp = true;
                    }

                    if (isNegTemp) { pluFile.StorageTemperatureSecondLimit = -EncodeHelper.BCDToInt(fieldBytes); }
                    else { pluFile.StorageTemperatureSecondLimit = EncodeHelper.BCDToInt(fieldBytes); }
                }

                // Each multi-barcode is one type byte, 49 bytes of text, and one code byte: 51
                // bytes in all. Trailing NUL padding is trimmed from the text.
                if (((int)plu_status_2B_3 & 2) == 2)
                {
                    YapMultiBarcodeTypes barcodeType = (YapMultiBarcodeTypes)bytes[index++];
                    string multibarcode = string.Empty;

                    fieldBytes = new byte[49];
                    for(int i = 0; i < 49; i++)
                    {
                        fieldBytes[i] = bytes[index++];
                    }
                    // The text is decoded with this.CharacterEncoding, so the result depends on
                    // the encoding configured for the job.
                    multibarcode = EncodeHelper.BytesToString(fieldBytes, this.CharacterEncoding);

                    YapMultiBarcodeCodes barcodeCode = (YapMultiBarcodeCodes)bytes[index++];

                    pluFile.MultiBarcode1 = new YapDigiMultiBarcode()
                                    {
                                        Type = barcodeType,
                                        Data = multibarcode.TrimEnd('\0'),
                                        Code = barcodeCode
                                    };
                }

                // The second multi-barcode uses the same 51-byte layout as the first.
                if (((int)plu_status_2B_3 & 4) == 4)
                {
                    YapMultiBarcodeTypes barcodeType = (YapMultiBarcodeTypes)bytes[index++];
                    string multibarcode = string.Empty;

                    fieldBytes = new byte[49];
                    for (int i = 0; i < 49; i++)
                    {
                        fieldBytes[i] = bytes[index++];
                    }
                    multibarcode = EncodeHelper.BytesToString(fieldBytes, this.CharacterEncoding);

                    YapMultiBarcodeCodes barcodeCode = (YapMultiBarcodeCodes)bytes[index++];

                    pluFile.MultiBarcode2 = new YapDigiMultiBarcode()
                                    {
                                        Type = barcodeType,
                                        Data = multibarcode.TrimEnd('\0'),
                                        Code = barcodeCode
                                    };
                }

                // Five one-byte linked text numbers are appended to LinkedTexts. The sixteen
                // four-byte entries below go to the same list, so when both are present the five
                // come first and the sixteen after.
                if (((int)plu_status_2B_4 & 1) == 1)
                {
                    for(int i = 0; i < 5; i++)
                        pluFile.LinkedTexts.Add(EncodeHelper.BCDToInt(
                                                                          new byte[]
                                                                          {
                                                                              bytes[index++]
                                                                          }
                                                                     )
                                                 );
                }

                // Skipped on SM51001 and SM51002 even when bit 8 is set, and no bytes are consumed
                // on those models. The fieldBytes array is reused and overwritten on each of the
                // 16 iterations.
                if ((((int)plu_status_2B_6 & 8) == 8) && 
                    (((BaseDevice)base.Device).DeviceType != "SM51001") && (((BaseDevice)base.Device).DeviceType != "SM51002"))
                {
                    fieldBytes = new byte[4];

                    for (int i = 0; i < 16; i++)
                    {
                        fieldBytes[0] = bytes[index++];
                        fieldBytes[1] = bytes[index++];
                        fieldBytes[2] = bytes[index++];
                        fieldBytes[3] = bytes[index++];

                        pluFile.LinkedTexts.Add(EncodeHelper.BCDToInt(fieldBytes));
                    }
                }

                if (((int)plu_status_2B_6 & 128) == 128)
                {
                    index += 2; // unknown
                }

                if (((int)plu_status_2B_7 & 1) == 1)
                {
                    index += 30; // unknown
                }

                // Discount block: start date, end date, two limits each with its discount, then
                // the discount type and markdown type bytes, 30 bytes in total.
                if (((int)plu_status_2_2 & 8) == 8)
                {
                    fieldBytes = new byte[4];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    fieldBytes[2] = bytes[index++];
                    fieldBytes[3] = bytes[index++];

                    // The four date bytes give a digit string whose first two characters are
                    // dropped, leaving the part parsed as ddMMyy. The two bytes after it supply
                    // HHmm, and both are parsed with the invariant culture, so the result does not
                    // depend on the machine's locale.
                    string endDatePartOne = EncodeHelper.BCDToString(fieldBytes).Substring(2);

                    // If the date digits do not parse as ddMMyy, the date part falls back to
                    // DateTime.MinValue as "010101". The exact parse below can still throw on bad
                    // time digits.
                    try { DateTime tempDate = DateTime.ParseExact(endDatePartOne, "ddMMyy", System.Globalization.CultureInfo.InvariantCulture); }
                    catch { DateTime tempDate = DateTime.MinValue; endDatePartOne = tempDate.ToString("ddMMyy"); }

                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    string endDatePartTwo = EncodeHelper.BCDToString(fieldBytes);

                    pluFile.Discount.StartDate = DateTime.ParseExact(endDatePartOne + endDatePartTwo, "ddMMyyHHmm", System.Globalization.CultureInfo.InvariantCulture);

                    fieldBytes = new byte[4];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    fieldBytes[2] = bytes[index++];
                    fieldBytes[3] = bytes[index++];

                    // The end date uses the same layout as the start date and the same MinValue
                    // fallback for its date digits.
                    endDatePartOne = EncodeHelper.BCDToString(fieldBytes).Substring(2);
                    
                    try { DateTime tempDate = DateTime.ParseExact(endDatePartOne, "ddMMyy", System.Globalization.CultureInfo.InvariantCulture); }
                    catch { DateTime tempDate = DateTime.MinValue; endDatePartOne = tempDate.ToString("ddMMyy"); }

                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];

                    endDatePartTwo = EncodeHelper.BCDToString(fieldBytes);

                    pluFile.Discount.EndDate = DateTime.ParseExact(endDatePartOne + endDatePartTwo, "ddMMyyHHmm", System.Globalization.CultureInfo.InvariantCulture);

                    // Each limit and each discount comes from four bytes. Limits are decoded as
                    // integers and discounts as doubles.
                    fieldBytes = new byte[4];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    fieldBytes[2] = bytes[index++];
                    fieldBytes[3] = bytes[index++];

                    pluFile.Discount.FirstLimit = EncodeHelper.BCDToInt(fieldBytes);

                    fieldBytes = new byte[4];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    fieldBytes[2] = bytes[index++];
                    fieldBytes[3] = bytes[index++];

                    pluFile.Discount.DiscountForFirstLimit = EncodeHelper.BCDToDouble(fieldBytes);

                    fieldBytes = new byte[4];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    fieldBytes[2] = bytes[index++];
                    fieldBytes[3] = bytes[index++];

                    pluFile.Discount.SecondLimit = EncodeHelper.BCDToInt(fieldBytes);

                    fieldBytes = new byte[4];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    fieldBytes[2] = bytes[index++];
                    fieldBytes[3] = bytes[index++];

                    pluFile.Discount.DiscountForSecondLimit = EncodeHelper.BCDToDouble(fieldBytes);

                    // Discount type and markdown type are one byte each, decoded through the BCD
                    // helper before the enum cast.
                    pluFile.Discount.DiscountType = (YapDiscountTypes)EncodeHelper.BCDToInt(new byte[] { bytes[index++] });
                    pluFile.Discount.MarkdownType = (YapMarkdownTypes)EncodeHelper.BCDToInt(new byte[] { bytes[index++] });
                }

                // The nutrition block is decoded only on SM5500. On other models no bytes are
                // consumed here. The block starts with a 20-byte serving size text, an attribute
                // byte, a 10-byte container text and a second attribute byte.
                if ((((int)plu_status_2_2 & 16) == 16) && (((BaseDevice)this.Device).DeviceType == "SM5500"))
                {
                    string tmpString = string.Empty;
                    fieldBytes = new byte[20];

                    for (int i = 0; i < 20; i++)
                    {
                        fieldBytes[i] = bytes[index++];
                    }
                    tmpString = EncodeHelper.BytesToString(fieldBytes, this.CharacterEncoding);
                    pluFile.Nutritions.ServingSize = tmpString.TrimEnd('\0');

                    // This byte is the decimal-place count later applied to Cholesterol. The byte
                    // after the container text does the same for Sodium.
                    byte numericAttribute_1 = bytes[index++];

                    tmpString = string.Empty;
                    fieldBytes = new byte[10];

                    for (int i = 0; i < 10; i++)
                    {
                        fieldBytes[i] = bytes[index++];
                    }
                    tmpString = EncodeHelper.BytesToString(fieldBytes, this.CharacterEncoding);
                    pluFile.Nutritions.ServingContainer = tmpString.TrimEnd('\0');

                    byte numericAttribute_2 = bytes[index++];

                    YapDigiNutritionField tempField = null;
                    byte decimalPlaces;

                    // Two ServingSize fields are added, the first in grams and the second in
                    // millilitres. Each comes from two bytes without scaling.
                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.ServingSize };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    tempField.NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.g;
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.ServingSize };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    tempField.NumericValueUnitSymbol = YapNutritionUnitSymbolTypes.ml;
                    pluFile.Nutritions.Fields.Add(tempField);

                    // Calories and the fat fields take four bytes each: a two-byte value, a
                    // one-byte percentage and a raw decimal-place byte. The value is divided by 10
                    // to that power, so 125 with 2 gives 1.25.
                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.Calories };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    tempField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++] });
                    decimalPlaces = bytes[index++];
                    tempField.NumericValue = tempField.NumericValue / Math.Pow(10, decimalPlaces);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.CaloriesFromFat };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    tempField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++] });
                    decimalPlaces = bytes[index++];
                    tempField.NumericValue = tempField.NumericValue / Math.Pow(10, decimalPlaces);
                    pluFile.Nutritions.Fields.Add(tempField);

                    // Four bytes between CaloriesFromFat and TotalFat are passed over.
                    index += 4;

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.TotalFat };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    tempField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++] });
                    decimalPlaces = bytes[index++];
                    tempField.NumericValue = tempField.NumericValue / Math.Pow(10, decimalPlaces);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.SaturatedFat };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    tempField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++] });
                    decimalPlaces = bytes[index++];
                    tempField.NumericValue = tempField.NumericValue / Math.Pow(10, decimalPlaces);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.TransFat };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    tempField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++] });
                    decimalPlaces = bytes[index++];
                    tempField.NumericValue = tempField.NumericValue / Math.Pow(10, decimalPlaces);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.Cholesterol };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    tempField.NumericValue = tempField.NumericValue / Math.Pow(10, numericAttribute_1);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.Sodium };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    tempField.NumericValue = tempField.NumericValue / Math.Pow(10, numericAttribute_2);
                    pluFile.Nutritions.Fields.Add(tempField);

                    // From TotalCarbohydrate to Thiamin, each field is a two-byte value with no
                    // percentage and no scaling.
                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.TotalCarbohydrate };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.DietaryFiber };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.Sugars };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.Protein };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.VitaminA };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.VitaminC };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    pluFile.Nutritions.Fields.Add(tempField);

                    tempField = new YapDigiNutritionField() { FieldName = YapNutritionFieldNames.Thiamin };
                    fieldBytes = new byte[2];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    tempField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                    pluFile.Nutritions.Fields.Add(tempField);

                    // The nutrition block ends with two bytes that are passed over.
                    index++;
                    index++;
                }

                // Vitamins and minerals, again only on SM5500. The loop creates a field for every
                // enum value from VitaminsAndMinerals_1 through VitaminsAndMinerals_19 by casting
                // integers, so it relies on those members being numbered consecutively. Each field
                // takes four bytes in the calorie-style layout, and four trailing bytes are
                // skipped afterwards.
                if (((int)plu_status_2B_6 & 32) == 32)
                {
                    if (((BaseDevice)this.Device).DeviceType == "SM5500")
                    {
                        YapDigiNutritionField nutritionField = null;

                        for (int i = (int)YapNutritionFieldNames.VitaminsAndMinerals_1;
                            i < ((int)YapNutritionFieldNames.VitaminsAndMinerals_19 + 1);
                            i++)
                        {
                            nutritionField = new YapDigiNutritionField() { FieldName = (YapNutritionFieldNames)i };
                            fieldBytes = new byte[2];
                            fieldBytes[0] = bytes[index++];
                            fieldBytes[1] = bytes[index++];
                            nutritionField.NumericValue = EncodeHelper.BCDToInt(fieldBytes);
                            nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++] });
                            var decimalPlaces = bytes[index++];
                            nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, decimalPlaces);
                            pluFile.Nutritions.Fields.Add(nutritionField);
                        }

                        index += 2;
                        index += 2;
                    }
                }

                // Commodity texts: each entry is a font size byte, a length byte, that many text
                // bytes, then one separator byte. 0x0C ends the list, and any other value starts
                // the next entry. For example, font, 3, 'a', 'b', 'c', 0x0C yields one entry
                // "abc". Before each entry the loop also stops if index has reached mLength - 1.
                if (((int)plu_status_2_2 & 32) == 32)
                {
                    byte currentByte;
                    do
                    {
                        if (index >= (mLength - 1))
                        {
                            break;
                        }

                        YapDigiDeviceString tmp_cTxt = new YapDigiDeviceString();
                        string strTemp = string.Empty;

                        // The font size byte is mapped through GetFontSize. The text bytes are
                        // decoded with this.CharacterEncoding and keep any padding, unlike the
                        // trimmed barcode and nutrition texts.
                        tmp_cTxt.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[index++]);

                        byte tempLength = bytes[index++];
                        fieldBytes = new byte[tempLength];

                        for (int i = 0; i < tempLength; i++)
                        {
                            fieldBytes[i] = bytes[index++];
                        }
                        strTemp = EncodeHelper.BytesToString(fieldBytes, this.CharacterEncoding);

                        tmp_cTxt.Text = strTemp;
                        pluFile.CommodityTexts.Add(tmp_cTxt);

                        currentByte = bytes[index++];
                    }
                    while (currentByte != 0x0C);
                }

                // Ingredients use the same entry layout and the same stop rules as the commodity
                // texts. They are read before special messages, matching the record order.
                if (((int)plu_status_2_2 & 128) == 128)
                {
                    byte currentByte;
                    do
                    {
                        if (index >= (mLength - 1))
                        {
                            break;
                        }

                        YapDigiDeviceString tmp_ingredient = new YapDigiDeviceString();
                        string strTemp = string.Empty;

                        tmp_ingredient.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[index++]);

                        byte tempLength = bytes[index++];
                        fieldBytes = new byte[tempLength];

                        for (int i = 0; i < tempLength; i++)
                        {
                            fieldBytes[i] = bytes[index++];
                        }
                        strTemp = EncodeHelper.BytesToString(fieldBytes, this.CharacterEncoding);

                        tmp_ingredient.Text = strTemp;
                        pluFile.Ingredients.Add(tmp_ingredient);

                        currentByte = bytes[index++];
                    }
                    while (currentByte != 0x0C);
                }

                // Special messages use the same entry layout and the same stop rules.
                if (((int)plu_status_2_2 & 64) == 64)
                {
                    byte currentByte;
                    do
                    {
                        if (index >= (mLength - 1))
                        {
                            break;
                        }

                        YapDigiDeviceString tmp_sMsg = new YapDigiDeviceString();
                        string strTemp = string.Empty;

                        tmp_sMsg.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[index++]);

                        byte tempLength = bytes[index++];
                        fieldBytes = new byte[tempLength];

                        for (int i = 0; i < tempLength; i++)
                        {
                            fieldBytes[i] = bytes[index++];
                        }
                        strTemp = EncodeHelper.BytesToString(fieldBytes, this.CharacterEncoding);

                        tmp_sMsg.Text = strTemp;
                        pluFile.SpecialMessages.Add(tmp_sMsg);

                        currentByte = bytes[index++];
                    }
                    while (currentByte != 0x0C);
                }

                // The container table number is four bytes and is read on every model when bit 32
                // of the seventh 2B byte is set.
                if (((int)plu_status_2B_7 & 32) == 32)
                {
                    fieldBytes = new byte[4];
                    fieldBytes[0] = bytes[index++];
                    fieldBytes[1] = bytes[index++];
                    fieldBytes[2] = bytes[index++];
                    fieldBytes[3] = bytes[index++];
                    
                    pluFile.ContainerTableNumber = EncodeHelper.BCDToInt(fieldBytes);
                }

                // On SM51002 one extra byte is skipped, and only on that model is the linked
                // nutrition number read afterwards.
                if (((BaseDevice)this.Device).DeviceType == "SM51002")
                {
                    index++;

                    if (((int)plu_status_2B_8 & 8) == 8)
                    {
                        fieldBytes = new byte[4];
                        fieldBytes[0] = bytes[index++];
                        fieldBytes[1] = bytes[index++];
                        fieldBytes[2] = bytes[index++];
                        fieldBytes[3] = bytes[index++];

                        pluFile.LinkedNutritionNumber = EncodeHelper.BCDToInt(fieldBytes);
                    }
                }
                                
            }
            catch(Exception ex)
            {
                // Any failure ends up here, most often reading past the end of bytes. The fields
                // decoded so far stay on pluFile, and CorruptedInfo records the index reached plus
                // the exception text. A truncated record therefore still comes back as a file, not
                // as null.
                pluFile.IsCorrupted = true;
                pluFile.CorruptedInfo = "i: " + index + " - " + ex.ToString();
            }

            return pluFile;
        }
    }
}
