/*
 * Encodes one PLU record from a YapDigiPluFile into a byte buffer for a Yap Digi SM TCP device,
 * starting at the caller's offset i and leaving i just past the record. ProcessJob writes the PLU
 * number first and reserves the slots for the record length and the status bytes. It then derives
 * status flags from the file's fields and the device type. Every later optional field is written
 * only when its flag is set, so each flag has to be computed before the field it gates. Three text
 * lists share one byte budget, and the length field is back-filled once the record's end is known.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	/// <summary>
	/// PLU encoder for the SM TCP device family. It adds only ProcessJob to the abstract encode job
	/// and uses the inherited Device, CharacterEncoding and label, barcode and font lookups.
	/// </summary>
	internal sealed class YapDigiSMTCPEncodePluTcpJob : YapDigiSMTCPAbstractEncodeJob
	{
		public YapDigiSMTCPEncodePluTcpJob(YapDigiAbstractDevice device)  : base(device)
		{
		}

		/// <summary>
		/// Writes the record in place and advances i past it; nothing is returned. The buffer is
		/// never resized, so the caller must supply room for the largest possible record at offset
		/// i. Bytes skipped with i++ or i += n are not written and keep whatever the buffer already
		/// held.
		/// </summary>
		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			// The caller must pass a YapDigiPluFile. Any other type leaves pluFile null, and the
			// PLUNumber access below then throws.
			YapDigiPluFile pluFile = supportedFile as YapDigiPluFile;
			// Kept so the record length can be measured as i - recordStart once the last field has
			// been written.
			int recordStart = i;
			
			// Every status byte starts at zero and only gains flags by OR. The first five are
			// written at the end of the method, the 2B group inside the status-B block and the B
			// pair as they stand.
			var PLUStatus_1stByte = (YapPLUStatus_1stByte)0;
			var PLUStatus_2ndByte = (YapPLUStatus_2ndByte)0;
			var PLUStatus2_1stByte = (YapPLUStatus2_1stByte)0;
			var PLUStatus2_2ndByte = (YapPLUStatus2_2ndByte)0;
			var PLUStatus2_3rdByte = (YapPLUStatus2_3rdByte)0;
			var PLUStatusB_1stByte = (YapPLUStatusB_1stByte)0;
			var PLUStatusB_2ndByte = (YapPLUStatusB_2ndByte)0;
			var PLUStatus2B_1stByte = (YapPLUStatus2B_1stByte)0;
			var PLUStatus2B_2ndByte = (YapPLUStatus2B_2ndByte)0;
			var PLUStatus2B_3rdByte = (YapPLUStatus2B_3rdByte)0;
			var PLUStatus2B_4thByte = (YapPLUStatus2B_4thByte)0;
			var PLUStatus2B_5thByte = (YapPLUStatus2B_5thByte)0;
			var PLUStatus2B_6thByte = (YapPLUStatus2B_6thByte)0;
			var PLUStatus2B_7thByte = (YapPLUStatus2B_7thByte)0;
			var PLUStatus2B_8thByte = (YapPLUStatus2B_8thByte)0;
			
			// The PLU number takes four bytes from IntToBCD at recordStart to +3. For a record at
			// offset 2 these are bytes 2 to 5.
			Byte[] fieldBytes = EncodeHelper.IntToBCD(pluFile.PLUNumber, 4);
			
			buffer[i++] = fieldBytes[0];
			buffer[i++] = fieldBytes[1];
			buffer[i++] = fieldBytes[2];
			buffer[i++] = fieldBytes[3];
			
			// Two bytes are reserved for the record length and filled at the end. With a record at
			// 2 this is offsets 6 and 7.
			int lengthIndex = i; i++; i++;
			
			// This is a plain assignment, not an OR, and it is safe only because the byte is still
			// zero here. A weighted item leaves the byte empty until the date flags below.
			if (pluFile.IsWeighted == false) PLUStatus_1stByte = YapPLUStatus_1stByte.BytAutoTare;
			
			// A date of -1 means the date is absent, and 0 counts as present. Only the 2_3rd byte
			// flag decides whether the two-byte sell-by date is written later.
			if (pluFile.SellByDate > -1)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytSelByDte;
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytSelByDte;
			}
			else
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytSelByDte;
			}
			
			// Enabling sell-by time sets the 2_3rd byte flag that emits the two time bytes, even
			// when SellByTime is null. Only the 2nd byte flag depends on a non-null value.
			if (pluFile.SellByTimeEnabled == true)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytSelByTme;
				
				if (pluFile.SellByTime != null)
				{
					PLUStatus_2ndByte |= YapPLUStatus_2ndByte.BytSelByTme;
				}
				
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytSelByMte;
			}
			
			if (pluFile.UsedByDate > -1)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytUseByDte;
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytUseByDte;
			}
			
			if (pluFile.PackedDate > -1)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytPckDte;
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytPckDte;
			}
			
			// As with sell-by time, the time field is emitted whenever the feature is enabled, and
			// a null PackedTime only withholds BytPckByTme.
			if (pluFile.PackedTimeEnabled == true)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytPckTme;
				
				if (pluFile.PackedTime != null)
				{
					PLUStatus_1stByte |= YapPLUStatus_1stByte.BytPckByTme;
				}
				
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytPckMte;
			}
			
			if (pluFile.Images.Count > 0)
			{
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytImages;
			}
			
			// This flag is set unconditionally, so the status-B block further down is written for
			// every record.
			PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytProduceNumberCheck;
			
			if (pluFile.SellByDateSource == YapSellByDateSource.Item)
			{
				PLUStatus_2ndByte |= YapPLUStatus_2ndByte.BytSelByDteFrmBrc;
			}
			// The nutrition flags need both non-empty Fields and a device type of exactly SM5500.
			// The same test sets BytNttnLongFlg below, which gates the fixed nutrition block.
			if ((pluFile.Nutritions.Fields.Count > 0) && (this.Device.DeviceType == "SM5500"))
			{
				PLUStatus_2ndByte |= YapPLUStatus_2ndByte.BytNttnShortFlg;
			}
			
			// This skips the two slots for PLUStatus_1stByte and PLUStatus_2ndByte, which are
			// offsets 8 and 9 when the record starts at 2.
			i += 2;
			
			// Texts, ingredients, special messages and the read/write flag are always set in the
			// 2_1st byte, whatever the file contains.
			PLUStatus2_1stByte = YapPLUStatus2_1stByte.BytMgcRdWrFlg | YapPLUStatus2_1stByte.BytTexts | YapPLUStatus2_1stByte.BytIngrds | YapPLUStatus2_1stByte.BytSMsgs;
			
			if (pluFile.Label2Format != YapLabelTypes.Unused)
			{
				PLUStatus2_1stByte |= YapPLUStatus2_1stByte.BytLbl2Fmt;
			}
			if (pluFile.Cost > 0)
			{
				PLUStatus2_1stByte |= YapPLUStatus2_1stByte.BytCost;
			}
			if (pluFile.PLUTare > 0)
			{
				PLUStatus2_1stByte |= YapPLUStatus2_1stByte.BytTareWeight;
			}
			if (pluFile.Quantity > 0)
			{
				PLUStatus2_1stByte |= YapPLUStatus2_1stByte.BytQty;
			}
			
			// Each flag set in this 2_2nd byte block gates a field later in the record. Changing a
			// condition here changes the layout of every following byte.
			if (pluFile.QuantitySymbolType != YapQuantitySymbolTypes.Default)
			{
				PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytUnitDescFlg;
			}
			if (pluFile.Discount.DiscountType != YapDiscountTypes.NoDiscount)
			{
				PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytMkdwnFlg;
			}
			if (pluFile.LinkedIngredientNumber > 0)
			{
				PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytIgrdFlg;
			}
			if ((pluFile.Nutritions.Fields.Count > 0) && (this.Device.DeviceType == "SM5500"))
			{
				PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytNttnLongFlg;
			}
			
			// This skips the three slots for the 2_1st, 2_2nd and 2_3rd status bytes, which are
			// offsets 10 to 12 for a record at 2.
			i += 3;
			
			// The unit price takes four bytes from IntToBCD and is the first field after the fixed
			// header.
			fieldBytes = EncodeHelper.IntToBCD(pluFile.UnitPrice, 4);
			
			buffer[i++] = fieldBytes[0];
			buffer[i++] = fieldBytes[1];
			buffer[i++] = fieldBytes[2];
			buffer[i++] = fieldBytes[3];
			
			// The label 1 format is written as the byte value that GetLabelType returns.
			buffer[i++] = (Byte)GetLabelType(pluFile.Label1Format);
			
			// The label 2 byte exists only when Label2Format is not Unused. SM5500 and SM780 take
			// GetLabelType's value unchanged, while other devices get it minus 16, so 17 is
			// written as 1.
			if (PLUStatus2_1stByte.HasFlag(YapPLUStatus2_1stByte.BytLbl2Fmt))
			{
				if (this.Device.DeviceType == "SM5500" || this.Device.DeviceType == "SM780")
				{
					buffer[i++] = (Byte)GetLabelType(pluFile.Label2Format);
				}
				else
					buffer[i++] = (Byte)(((Byte)GetLabelType(pluFile.Label2Format))-16);
			}
			
			buffer[i++] = (Byte)GetBarcodeFormatType(pluFile.BarcodeFormat);
			
			// The barcode field is EANData with the numeric value of BarcodeRightSide appended,
			// packed into seven bytes. For example, "12345" with a right side value of 2 is
			// encoded as the string "123452".
			fieldBytes = EncodeHelper.StringToBCD((pluFile.EANData+((int)pluFile.BarcodeRightSide).ToString()), 7);
			buffer[i++] = fieldBytes[0];
			buffer[i++] = fieldBytes[1];
			buffer[i++] = fieldBytes[2];
			buffer[i++] = fieldBytes[3];
			buffer[i++] = fieldBytes[4];
			buffer[i++] = fieldBytes[5];
			buffer[i++] = fieldBytes[6];
			
			fieldBytes = EncodeHelper.IntToBCD(pluFile.MainGroupCode, 2);
			buffer[i++] = fieldBytes[0];
			buffer[i++] = fieldBytes[1];
			
			// The optional date and time fields follow in a fixed order: sell-by date, sell-by
			// time, use-by date, packed date, packed time. Each takes two bytes, and each is
			// present only when its 2_3rd byte flag is set.
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytSelByDte))
			{
				fieldBytes = EncodeHelper.IntToBCD(pluFile.SellByDate, 2);
				buffer[i++] = fieldBytes[0];
				buffer[i++] = fieldBytes[1];
			}
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytSelByMte))
			{
				// A null SellByTime becomes 00:00 through GetValueOrDefault. The time is written
				// as HHmm, so 14:05 gives "1405" in two bytes.
				System.TimeSpan time = pluFile.SellByTime.GetValueOrDefault();
				fieldBytes = EncodeHelper.StringToBCD(string.Format("{0:D2}", time.Hours) + string.Format("{0:D2}", time.Minutes), 2);
				buffer[i++] = fieldBytes[0];
				buffer[i++] = fieldBytes[1];
			}
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytUseByDte))
			{
				fieldBytes = EncodeHelper.IntToBCD(pluFile.UsedByDate, 2);
				buffer[i++] = fieldBytes[0];
				buffer[i++] = fieldBytes[1];
			}
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytPckDte))
			{
				fieldBytes = EncodeHelper.IntToBCD(pluFile.PackedDate, 2);
				buffer[i++] = fieldBytes[0];
				buffer[i++] = fieldBytes[1];
			}
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytPckMte))
			{
				System.TimeSpan time = pluFile.PackedTime.GetValueOrDefault();
				fieldBytes = EncodeHelper.StringToBCD(string.Format("{0:D2}", time.Hours) + string.Format("{0:D2}", time.Minutes), 2);
				buffer[i++] = fieldBytes[0];
				buffer[i++] = fieldBytes[1];
			}
			
			// Cost is a floating value packed by DoubleToBCD into four bytes and is present only
			// when Cost > 0. Tare and quantity follow as two bytes each, under their own
			// positive-value tests.
			if (PLUStatus2_1stByte.HasFlag(YapPLUStatus2_1stByte.BytCost))
			{
				fieldBytes = EncodeHelper.DoubleToBCD(pluFile.Cost, 4);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				buffer[i++] =  fieldBytes[2];
				buffer[i++] =  fieldBytes[3];
			}
			
			if (PLUStatus2_1stByte.HasFlag(YapPLUStatus2_1stByte.BytTareWeight))
			{
				fieldBytes = EncodeHelper.IntToBCD(pluFile.PLUTare, 2);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
			}
			
			if (PLUStatus2_1stByte.HasFlag(YapPLUStatus2_1stByte.BytQty))
			{
				fieldBytes = EncodeHelper.IntToBCD(pluFile.Quantity, 2);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
			}
			
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytUnitDescFlg))
			{
				// The quantity symbol type is written as a one-byte value of its enum number, and
				// only when it differs from Default.
				buffer[i++] =  EncodeHelper.IntToBCD((Int32)pluFile.QuantitySymbolType, 1)[0];
			}
			
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytSMsgFlg))
			{
				buffer[i++] =  EncodeHelper.IntToBCD(pluFile.LinkedSpecialMessageNumber, 1)[0];
			}
			
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytIgrdFlg))
			{
				buffer[i++] =  EncodeHelper.IntToBCD(pluFile.LinkedIngredientNumber, 1)[0];
			}
			
			// The production place number is written as a raw byte, not through IntToBCD. Its flag
			// lands in PLUStatus2_3rdByte, which is written only at the end of the method, so
			// setting it this late still takes effect.
			if (pluFile.ProductionPlaceNumber > 0)
			{
				buffer[i++] =  (Byte)pluFile.ProductionPlaceNumber;
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytProductionCodeFlg;
			}
			
			// The image slots need at least ten entries in Images, or five in the two-byte branch,
			// whenever the list is non-empty, because the loops index them directly.
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytImages))
			{
				if (this.Device.DeviceType == "SM5500" || this.Device.DeviceType == "SM780")
				{
					// This uses the device specification key as written. With it set, SM5500 and
					// SM780 take ten one-byte image numbers. Without it they take five two-byte
					// numbers and drop images 6 to 10.
					if (this.Device.Specifications.HasValue("141C022", 1))
					{
						for (int j=0;j<10;j++)
						{
							buffer[i++] =  EncodeHelper.IntToBCD(pluFile.Images[j], 1)[0];
						}
					}
					else
					{
						for (int j=0;j<5;j++)
						{
							fieldBytes = EncodeHelper.IntToBCD(pluFile.Images[j], 2);
							buffer[i++] =  fieldBytes[0];
							buffer[i++] =  fieldBytes[1];
						}
						// When any of the dropped images 6 to 10 is non-zero, the method writes a
						// warning to standard error and carries on.
						if (pluFile.Images.Skip(5).Any(x=>x != 0)) Console.Error.WriteLine("Uwaga: Obrazki 5-10 nie zostaly przypisane do PLU");
					}
				}
				else
				{
					for (int j=0;j<10;j++)
					{
						buffer[i++] =  EncodeHelper.IntToBCD(pluFile.Images[j], 1)[0];
					}
				}
			}
			
			// The status-B block always takes 12 bytes. These are the two B bytes, two
			// weight-per-piece bytes and eight 2B bytes, with the eighth only skipped on devices
			// other than SM51002.
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytProduceNumberCheck))
			{
				buffer[i++] =  (byte)PLUStatusB_1stByte;
				buffer[i++] =  (byte)PLUStatusB_2ndByte;
				buffer[i++] =  0; // Weight per pieces
				buffer[i++] =  0; // Weight per pieces
				// SecondPrice and TaxNumber are nullable. A null compares as not greater than 0,
				// so it sets no flag.
				if (pluFile.SecondPrice > 0) PLUStatus2B_1stByte |= YapPLUStatus2B_1stByte.BytOpc;
				// Any DiscountDays value other than DayOfTheWeekForPeriodicDiscount turns on the
				// discount date and time field written below.
				if (pluFile.Discount.DiscountDays != YapDiscountDays.DayOfTheWeekForPeriodicDiscount) PLUStatus2B_1stByte |= YapPLUStatus2B_1stByte.BytDiscountDateAndTime;
				if (pluFile.TaxNumber > 0) PLUStatus2B_1stByte |= YapPLUStatus2B_1stByte.BytTaxNumber;
				// Bone-in and rear label are always flagged. As a result the beef labeling byte
				// and the two traceability bytes are always present.
				PLUStatus2B_2ndByte |= YapPLUStatus2B_2ndByte.BytBoneIn | YapPLUStatus2B_2ndByte.BytRearLabel;
				if (pluFile.PercentageTare > 0) PLUStatus2B_2ndByte |= YapPLUStatus2B_2ndByte.BytPercentageTareWeight;
				// The limits -126 and 126 act as "no limit". A first limit of -126 or lower, or a
				// second limit of 126 or higher, leaves the matching temperature field out.
				if (pluFile.StorageTemperatureFirstLimit > -126) PLUStatus2B_3rdByte |= YapPLUStatus2B_3rdByte.BytStorageTempLimitMin;
				if (pluFile.StorageTemperatureSecondLimit < 126) PLUStatus2B_3rdByte |= YapPLUStatus2B_3rdByte.BytStorageTempLimitMax;
				if (pluFile.MultiBarcode1 != null) PLUStatus2B_3rdByte |= YapPLUStatus2B_3rdByte.BytGsBc1;
				if (pluFile.MultiBarcode2 != null) PLUStatus2B_3rdByte |= YapPLUStatus2B_3rdByte.BytGsBc2;
				// Linked texts are flagged only when the device specification key "320" has value
				// 1. Six or more texts choose the long form in the 6th byte, and one to five
				// choose the short form in the 4th byte.
				if (pluFile.LinkedTexts.Count > 0 && this.Device.Specifications.HasValue("320", 1))
				{
					if (pluFile.LinkedTexts.Count > 5)
						PLUStatus2B_6thByte |= YapPLUStatus2B_6thByte.BytLongCommodityStringNumsFlag;
					else
						PLUStatus2B_4thByte |= YapPLUStatus2B_4thByte.BytShortCommodityStringNumsFlag;
				}
				if (pluFile.LinkedNutritionNumber > 0 && this.Device.DeviceType == "SM51002")
					PLUStatus2B_8thByte |= YapPLUStatus2B_8thByte.BytLinkedNutritionLabelNumberFlag;
				if (pluFile.Nutritions.Fields.Count > 0 && this.Device.DeviceType == "SM5500")
					PLUStatus2B_6thByte |= YapPLUStatus2B_6thByte.BytNutritionLongNutritonEnabledFlag;
				if (pluFile.ContainerTableNumber > 0) PLUStatus2B_7thByte |= YapPLUStatus2B_7thByte.BytContainerTableFlag;
				
				buffer[i++] =  (byte)PLUStatus2B_1stByte;
				buffer[i++] =  (byte)PLUStatus2B_2ndByte;
				buffer[i++] =  (byte)PLUStatus2B_3rdByte;
				buffer[i++] =  (byte)PLUStatus2B_4thByte;
				buffer[i++] =  (byte)PLUStatus2B_5thByte;
				buffer[i++] =  (byte)PLUStatus2B_6thByte;
				buffer[i++] =  (byte)PLUStatus2B_7thByte;
				if (this.Device.DeviceType == "SM51002")
					buffer[i++] =  (byte)PLUStatus2B_8thByte;
				else
					i += 1; // Fill by 0
			}
			
			// The 2B flags gate the fields that follow, in this order: second price, discount
			// days, tax number, percentage tare, rear label, bone-in, the two temperature limits
			// and the two multi barcodes.
			if (PLUStatus2B_1stByte.HasFlag(YapPLUStatus2B_1stByte.BytOpc))
			{
				fieldBytes = EncodeHelper.IntToBCD(pluFile.SecondPrice.GetValueOrDefault(), 4);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				buffer[i++] =  fieldBytes[2];
				buffer[i++] =  fieldBytes[3];
			}
			
			if (PLUStatus2B_1stByte.HasFlag(YapPLUStatus2B_1stByte.BytDiscountDateAndTime))
			{
				// A device that has a DiscountDaysEncodePartialJob writes these bytes itself and
				// advances i through the shared ref. Otherwise a single byte is written holding
				// the bitwise complement of DiscountDays, so 0x05 becomes 0xFA.
				if ((this.Device as YapDigiSMTCPDevice).DiscountDaysEncodePartialJob != null)
				{
					(this.Device as YapDigiSMTCPDevice).DiscountDaysEncodePartialJob.Process(pluFile, ref buffer, ref i);
				}
				else
				{
					byte discountDaysByte = (byte)pluFile.Discount.DiscountDays;
					discountDaysByte = (byte)~discountDaysByte;
					buffer[i++] =  discountDaysByte;
				}
			}
			
			// The flag is set only when TaxNumber > 0, so the inner test repeats the same
			// condition before TaxNumber.Value is read.
			if (PLUStatus2B_1stByte.HasFlag(YapPLUStatus2B_1stByte.BytTaxNumber))
			{
				if (pluFile.TaxNumber > 0)
				{
					fieldBytes = EncodeHelper.IntToBCD(pluFile.TaxNumber.Value, 1);
					buffer[i++] =  fieldBytes[0];
				}
				else
					i++;
			}
			
			if (PLUStatus2B_2ndByte.HasFlag(YapPLUStatus2B_2ndByte.BytPercentageTareWeight))
			{
				fieldBytes = EncodeHelper.IntToBCD(pluFile.PercentageTare, 2);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
			}
			
			// The rear label byte is written before the bone-in traceability bytes, which is the
			// reverse of the order in which the flags were set.
			if (PLUStatus2B_2ndByte.HasFlag(YapPLUStatus2B_2ndByte.BytRearLabel))
			{
				buffer[i++] =  Convert.ToByte(pluFile.BeefLabeling);
			}
			
			if (PLUStatus2B_2ndByte.HasFlag(YapPLUStatus2B_2ndByte.BytBoneIn))
			{
				fieldBytes = EncodeHelper.IntToBCD(pluFile.TraceabilityNumber, 2);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
			}
			
			// A negative limit is encoded as its absolute value, with 0x40 added to the first byte
			// and a further 0x80 for the sign. For example, -5 packs 5 and then adds 0xC0 to the
			// first byte, while +5 adds only 0x40.
			if (PLUStatus2B_3rdByte.HasFlag(YapPLUStatus2B_3rdByte.BytStorageTempLimitMin))
			{
				int temperature;
				Boolean isMinus = false;
				if (pluFile.StorageTemperatureFirstLimit<0)
				{
					temperature = Math.Abs(pluFile.StorageTemperatureFirstLimit);
					isMinus = true;
				}
				else
				{
					temperature = pluFile.StorageTemperatureFirstLimit;
					isMinus = false;
				}
				fieldBytes = EncodeHelper.IntToBCD(temperature, 2);
				fieldBytes[0] += 0x40;
				if (isMinus) fieldBytes[0] += 0x80;
				buffer[i++] = fieldBytes[0];
				buffer[i++] = fieldBytes[1];
			}
			
			if (PLUStatus2B_3rdByte.HasFlag(YapPLUStatus2B_3rdByte.BytStorageTempLimitMax))
			{
				int temperature;
				Boolean isMinus = false;
				if (pluFile.StorageTemperatureSecondLimit<0)
				{
					temperature = Math.Abs(pluFile.StorageTemperatureSecondLimit);
					isMinus = true;
				}
				else
				{
					temperature = pluFile.StorageTemperatureSecondLimit;
					isMinus = false;
				}
				fieldBytes = EncodeHelper.IntToBCD(temperature, 2);
				fieldBytes[0] += 0x40;
				if (isMinus) fieldBytes[0] += 0x80;
				buffer[i++] = fieldBytes[0];
				buffer[i++] = fieldBytes[1];
			}
			
			// Each multi barcode takes 51 bytes: a type byte, 49 data bytes and a code byte. Data
			// longer than 49 bytes is cut off, and shorter data leaves the rest of the slot
			// unwritten.
			if (PLUStatus2B_3rdByte.HasFlag(YapPLUStatus2B_3rdByte.BytGsBc1))
			{
				buffer[i++] = (byte)pluFile.MultiBarcode1.Type;
				byte[] bData = EncodeHelper.StringToBytes(pluFile.MultiBarcode1.Data, this.CharacterEncoding);
				int bCount = bData.Length;
				for (int t=0;t<49;t++)
				{
					if (t < bCount)
						buffer[i++] = bData[t];
					else
						i++;
				}
				buffer[i++] = (byte)pluFile.MultiBarcode1.Code;
			}
			
			if (PLUStatus2B_3rdByte.HasFlag(YapPLUStatus2B_3rdByte.BytGsBc2))
			{
				buffer[i++] = (byte)pluFile.MultiBarcode2.Type;
				byte[] bData = EncodeHelper.StringToBytes(pluFile.MultiBarcode2.Data, this.CharacterEncoding);
				int bCount = bData.Length;
				for (int t=0;t<49;t++)
				{
					if (t < bCount)
						buffer[i++] = bData[t];
					else
						i++;
				}
				buffer[i++] = (byte)pluFile.MultiBarcode2.Code;
			}
			
			// The short form always takes five one-byte slots. Missing texts are skipped, so the
			// slot size does not depend on the list length.
			if (PLUStatus2B_4thByte.HasFlag(YapPLUStatus2B_4thByte.BytShortCommodityStringNumsFlag))
			{
				int linkedTextCount = pluFile.LinkedTexts.Count;
				for (int g=0;g<5;g++)
				{
					if (g < linkedTextCount)
						buffer[i++] =  EncodeHelper.IntToBCD(pluFile.LinkedTexts[g], 1)[0];
					else
						i++;
				}
			}
			
			// The long form writes 16 four-byte slots, 64 bytes in all, and only on devices other
			// than SM51001 and SM51002. Texts past the sixteenth are not encoded.
			if (PLUStatus2B_6thByte.HasFlag(YapPLUStatus2B_6thByte.BytLongCommodityStringNumsFlag))
			{
				int linkedTextCount = pluFile.LinkedTexts.Count;
				if (this.Device.DeviceType != "SM51001" && this.Device.DeviceType != "SM51002")
				{
					for (int g=0;g<16;g++)
					{
						if (g < linkedTextCount)
						{
							fieldBytes = EncodeHelper.IntToBCD(pluFile.LinkedTexts[g], 4);
							buffer[i++] =  fieldBytes[0];
							buffer[i++] =  fieldBytes[1];
							buffer[i++] =  fieldBytes[2];
							buffer[i++] =  fieldBytes[3];
						}
						else
							i += 4;
					}
				}
			}
			
			// The markdown block is 30 bytes. It holds the start date as ddMMyy in four bytes and
			// the start time as HHmm in two bytes, then the end date and end time the same way.
			// After that come four four-byte values (first limit, first discount, second limit,
			// second discount), and finally one byte each for the discount type and the markdown
			// type.
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytMkdwnFlg))
			{
				fieldBytes = EncodeHelper.StringToBCD(pluFile.Discount.StartDate.ToString("ddMMyy"), 4);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				buffer[i++] =  fieldBytes[2];
				buffer[i++] =  fieldBytes[3];
				fieldBytes = EncodeHelper.StringToBCD(pluFile.Discount.StartDate.ToString("HHmm"), 2);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				fieldBytes = EncodeHelper.StringToBCD(pluFile.Discount.EndDate.ToString("ddMMyy"), 4);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				buffer[i++] =  fieldBytes[2];
				buffer[i++] =  fieldBytes[3];
				fieldBytes = EncodeHelper.StringToBCD(pluFile.Discount.EndDate.ToString("HHmm"), 2);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				fieldBytes = EncodeHelper.IntToBCD(pluFile.Discount.FirstLimit, 4);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				buffer[i++] =  fieldBytes[2];
				buffer[i++] =  fieldBytes[3];
				fieldBytes = EncodeHelper.DoubleToBCD(pluFile.Discount.DiscountForFirstLimit, 4);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				buffer[i++] =  fieldBytes[2];
				buffer[i++] =  fieldBytes[3];
				fieldBytes = EncodeHelper.IntToBCD(pluFile.Discount.SecondLimit, 4);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				buffer[i++] =  fieldBytes[2];
				buffer[i++] =  fieldBytes[3];
				fieldBytes = EncodeHelper.DoubleToBCD(pluFile.Discount.DiscountForSecondLimit, 4);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				buffer[i++] =  fieldBytes[2];
				buffer[i++] =  fieldBytes[3];
				buffer[i++] =  EncodeHelper.IntToBCD((Int32)pluFile.Discount.DiscountType, 1)[0];
				buffer[i++] =  EncodeHelper.IntToBCD((Int32)pluFile.Discount.MarkdownType, 1)[0];
			}
			
			// The nutrition block always takes 80 bytes. Every absent field is skipped at its full
			// width, so the offsets of later fields do not depend on which nutrients exist.
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytNttnLongFlg) && this.Device.DeviceType == "SM5500")
			{
				fieldBytes = EncodeHelper.StringToBytes(pluFile.Nutritions.ServingSize, this.CharacterEncoding);
				int byteCount = fieldBytes.Length;
				// The serving size text gets a 20-byte slot, and the serving container text after
				// it gets a 10-byte slot. Longer text is cut off.
				for (int j=0;j<20;j++)
				{
					if (j < byteCount)
						buffer[i++] = fieldBytes[j];
					else
						i++;
				}
				Int32 dp1 = 0;
				YapDigiNutritionField xServingSizeDecimalField = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.XServingSizeDecimalPart);
				if (xServingSizeDecimalField != null)
				{
					// This counts the decimal places, up to three, of the fractional part. For
					// 2.25 the fraction is 0.25, the string is "0.25" and the result is 4 - 2 = 2.
					// For 3.0 the fraction is 0, the string is "0", and the result of -1 is
					// clamped to 0.
					dp1 = Math.Round(xServingSizeDecimalField.NumericValue % 1, 3).ToString().Length-2;
					dp1 = (dp1 > 0 ? dp1 : 0);
					buffer[i++] = (byte)dp1;
				}
				else
					i++;
				fieldBytes = EncodeHelper.StringToBytes(pluFile.Nutritions.ServingContainer, this.CharacterEncoding);
				byteCount = fieldBytes.Length;
				for (int j=0;j<10;j++)
				{
					if (j < byteCount)
						buffer[i++] = fieldBytes[j];
					else
						i++;
				}
				int dp2 = 0;
				YapDigiNutritionField servingSizeDecimalField = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ServingSizeDecimalPart);
				if (servingSizeDecimalField != null)
				{
					dp2 = Math.Round(servingSizeDecimalField.NumericValue % 1, 3).ToString().Length-2;
					dp2 = (dp2 > 0 ? dp2 : 0);
					buffer[i++] = (byte)dp2;
				}
				else
					i++;
				// The gram and ounce serving sizes are two-byte integers. The (int) cast drops any
				// fraction, so 12.9 grams is written as 12.
				YapDigiNutritionField field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ServingSize && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.grams);
				if (field != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)field.NumericValue, 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ServingSize && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.oz);
				if (field != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)field.NumericValue, 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				int  dp3 = 0;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.TotalFat);
				if (field != null)
				{
					dp3 = Math.Round(field.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					// The value is scaled by its own decimal count, so 2.25 with two places is
					// written as 225. The percentage byte and the decimal count byte follow, and
					// together these make the four-byte slot.
					fieldBytes = EncodeHelper.IntToBCD((int)Math.Round(field.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)field.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.SatFat);
				if (field != null)
				{
					dp3 = Math.Round(field.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					fieldBytes = EncodeHelper.IntToBCD((int)Math.Round(field.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)field.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				i += 4; // Empty YapNutritionFieldNames.Polyunsat
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.MonoUnsat);
				if (field != null)
				{
					dp3 = Math.Round(field.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					fieldBytes = EncodeHelper.IntToBCD((int)Math.Round(field.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)field.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.TransFat);
				if (field != null)
				{
					dp3 = Math.Round(field.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					fieldBytes = EncodeHelper.IntToBCD((int)Math.Round(field.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)field.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.CarbDietary);
				if (field != null)
				{
					dp3 = Math.Round(field.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					fieldBytes = EncodeHelper.IntToBCD((int)Math.Round(field.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)field.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				// The scaled serving size values come after the fat and carbohydrate slots. They
				// use the dp1 and dp2 counts that were already written into the bytes that follow
				// the serving text slots.
				if (xServingSizeDecimalField != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)Math.Round(xServingSizeDecimalField.NumericValue * Math.Pow(10, dp1)), 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				if (servingSizeDecimalField != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)Math.Round(servingSizeDecimalField.NumericValue * Math.Pow(10, dp2)), 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				// These seven nutrients take two bytes each, hold whole numbers only, and have no
				// decimal count byte.
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Cholesterol);
				if (field != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)field.NumericValue, 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ProteinDietary);
				if (field != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)field.NumericValue, 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Sodium);
				if (field != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)field.NumericValue, 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.VitaminC);
				if (field != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)field.NumericValue, 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.VitaminD);
				if (field != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)field.NumericValue, 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Calcium);
				if (field != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)field.NumericValue, 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				field = pluFile.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Iron);
				if (field != null)
				{
					fieldBytes = EncodeHelper.IntToBCD((int)field.NumericValue, 2);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
				}
				else
					i += 2;
				i++;
				buffer[i++] = 0x07; // FnParamYapBufCodesAllFix
			}
			// SM51002 doesn't support this block
			if (PLUStatus2B_6thByte.HasFlag(YapPLUStatus2B_6thByte.BytNutritionLongNutritonEnabledFlag) && this.Device.DeviceType == "SM5500")
			{
				// The fields are looked up by their integer enum value, covering the 19
				// consecutive values that start at VitaminA. This relies on those enum members
				// being numbered contiguously. Each slot uses the same four-byte layout as the fat
				// slots.
				int jj = (int)YapNutritionFieldNames.VitaminA;
				for (int j=jj;j<jj+19;j++)
				{
					int dp1;
					YapDigiNutritionField field = pluFile.Nutritions.Fields.FirstOrDefault(x => (int)x.FieldName == j);
					if (field != null)
					{
						dp1 = Math.Round(field.NumericValue % 1, 3).ToString().Length - 2;
						dp1 = (dp1 > 0 ? dp1 : 0);
						fieldBytes = EncodeHelper.IntToBCD((int)Math.Round(field.NumericValue * Math.Pow(10, dp1)), 2);
						buffer[i++] = fieldBytes[0];
						buffer[i++] = fieldBytes[1];
						buffer[i++] = EncodeHelper.IntToBCD((int)field.PercentageValue, 1)[0];
						buffer[i++] = (byte)dp1;
					}
					else
						i += 4;
				}
				// Four trailing bytes are skipped, which brings this block to 80 bytes: 19 slots
				// of four bytes plus 4.
				i += 2;
				i += 2;
			}
			
			// The commodity texts, ingredients and special messages all draw on this one budget.
			// The separators, font bytes, length bytes and text bytes are charged to it, but the
			// 0x0c list terminators are not.
			int left = 2855;
			Boolean textWritten;
			textWritten = false;
			int textCount = pluFile.CommodityTexts.Count;
			if (textCount > 0)
			{
				for (int v=0;v<textCount;v++)
				{
					YapDigiDeviceString deviceString = pluFile.CommodityTexts[v];
					if (deviceString.Text != String.Empty)
					{
						fieldBytes = EncodeHelper.StringToBytes(deviceString.Text, this.CharacterEncoding);
						int textLength = fieldBytes.Length;
						textWritten = true;
						// The 0x0d separator depends on the list index, not on whether an earlier
						// text was written. A list whose first entry is empty therefore starts
						// with a separator.
						if (v>0)
						{
							buffer[i++] = (byte)0x0d;
							left--;
						}
						buffer[i++] = (byte)GetFontSize(deviceString.FontSize);
						left--;
						if (textLength>0xff) textLength=0xff;
						// A text is cut to 255 bytes, and then to left - 1 if it still does not
						// fit. For example, with left at 11 after the font byte, a 20-byte text
						// becomes 10 bytes. The length byte leaves 10, and the text then uses the
						// budget up exactly.
						if (textLength>left) textLength=left-1;
						buffer[i++] = (byte)textLength;
						left--;
						for (int k=0;k<textLength;k++)
						{
							buffer[i++] = fieldBytes[k];
							left--;
						}
					}
					// Here the budget is checked only after an entry. The first commodity text is
					// therefore always attempted, even if the budget were already low.
					if (left<4) break;
				}
				// The terminator is written whenever the list is non-empty, even if every entry
				// was empty and no flag gets set.
				buffer[i++] = (byte)0x0c;
			}
			// This flag goes into PLUStatus2_2ndByte, which is written at the end of the method,
			// so it can still be set after the data has been written.
			if (textWritten) PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytCommodityStringCodeFlag;
			
			textWritten = false;
			textCount = pluFile.Ingredients.Count;
			if (textCount > 0)
			{
				for (int v=0;v<textCount;v++)
				{
					// Ingredients check the budget both before and after each entry, so the loop
					// stops as soon as fewer than four bytes remain.
					if (left<4) break;
					YapDigiDeviceString deviceString = pluFile.Ingredients[v];
					if (deviceString.Text != String.Empty)
					{
						fieldBytes = EncodeHelper.StringToBytes(deviceString.Text, this.CharacterEncoding);
						int textLength = fieldBytes.Length;
						textWritten = true;
						if (v>0)
						{
							buffer[i++] = (byte)0x0d;
							left--;
						}
						buffer[i++] = (byte)GetFontSize(deviceString.FontSize);
						left--;
						if (textLength>0xff) textLength=0xff;
						if (textLength>left) textLength=left-1;
						buffer[i++] = (byte)textLength;
						left--;
						for (int k=0;k<textLength;k++)
						{
							buffer[i++] = fieldBytes[k];
							left--;
						}
					}
					if (left<4) break;
				}
				buffer[i++] = (byte)0x0c;
			}
			if (textWritten) PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytIngredientCodeFlag;
			
			textWritten = false;
			textCount = pluFile.SpecialMessages.Count;
			if (textCount > 0)
			{
				for (int v=0;v<textCount;v++)
				{
					// Here the budget is checked before each message, unlike the commodity list above.
					if (left<4) break;
					YapDigiDeviceString deviceString = pluFile.SpecialMessages[v];
					if (deviceString.Text != String.Empty)
					{
						fieldBytes = EncodeHelper.StringToBytes(deviceString.Text, this.CharacterEncoding);
						int textLength = fieldBytes.Length;
						textWritten = true;
						if (v>0)
						{
							buffer[i++] = (byte)0x0d;
							left--;
						}
						buffer[i++] = (byte)GetFontSize(deviceString.FontSize);
						left--;
						if (textLength>0xff) textLength=0xff;
						if (textLength>left) textLength=left-1;
						buffer[i++] = (byte)textLength;
						left--;
						for (int k=0;k<textLength;k++)
						{
							buffer[i++] = fieldBytes[k];
							left--;
						}
					}
				}
				buffer[i++] = (byte)0x0c;
			}
			if (textWritten) PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytSpecialMessageCodeFlag;
			
			// The container table number takes four bytes and is present only when
			// ContainerTableNumber > 0.
			if (PLUStatus2B_7thByte.HasFlag(YapPLUStatus2B_7thByte.BytContainerTableFlag))
			{
				fieldBytes = EncodeHelper.IntToBCD(pluFile.ContainerTableNumber, 4);
				buffer[i++] =  fieldBytes[0];
				buffer[i++] =  fieldBytes[1];
				buffer[i++] =  fieldBytes[2];
				buffer[i++] =  fieldBytes[3];
			}
			
			// On SM51002 one byte is skipped after the texts, and the linked nutrition label
			// number follows in four bytes when its flag is set.
			if (this.Device.DeviceType == "SM51002")
			{
				i +=1; // Empty space (seems that 0xFF is close port field, 0x00 is open port field)
				if (PLUStatus2B_8thByte.HasFlag(YapPLUStatus2B_8thByte.BytLinkedNutritionLabelNumberFlag))
				{
					fieldBytes = EncodeHelper.IntToBCD(pluFile.LinkedNutritionNumber, 4);
					buffer[i++] = fieldBytes[0];
					buffer[i++] = fieldBytes[1];
					buffer[i++] = fieldBytes[2];
					buffer[i++] = fieldBytes[3];
				}
			}
			
			// The length covers the whole record from recordStart, including the PLU number and
			// this length field itself. Example: a record spanning offsets 2 to 101 gives 100,
			// written big-endian as 0x00 0x64.
			fieldBytes = EncodeHelper.IntToHexBigEndian(i-recordStart, 2);
			
			// This back-fills the two bytes reserved right after the PLU number.
			buffer[lengthIndex++] = fieldBytes[0];
			buffer[lengthIndex] = fieldBytes[1];
			
			// The status bytes are written last, at fixed offsets 8 to 12, because later steps
			// still set flags (production code, commodity, ingredient and special message). These
			// offsets equal recordStart+6 to +10 only when the record starts at offset 2, so the record is
			// assumed to begin there.
			buffer[8] = (byte)PLUStatus_1stByte;
			buffer[9] = (byte)PLUStatus_2ndByte;
			buffer[10] = (byte)PLUStatus2_1stByte;
			buffer[11] = (byte)PLUStatus2_2ndByte;
			buffer[12] = (byte)PLUStatus2_3rdByte;
		}
	}
}
