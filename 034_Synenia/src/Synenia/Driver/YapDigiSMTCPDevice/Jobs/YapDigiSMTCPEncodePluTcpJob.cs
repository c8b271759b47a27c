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
	internal sealed class YapDigiSMTCPEncodePluTcpJob : YapDigiSMTCPAbstractEncodeJob
	{
		public YapDigiSMTCPEncodePluTcpJob(YapDigiAbstractDevice device)  : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			YapDigiPluFile m = supportedFile as YapDigiPluFile;
			int s = i;
			
			// All status bytes start at zero and are built up from the product's settings. They
			// are written at the end.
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
			
			Byte[] b = EncodeHelper.IntToBCD(m.PLUNumber, 4);
			
			buffer[i++] = b[0];
			buffer[i++] = b[1];
			buffer[i++] = b[2];
			buffer[i++] = b[3];
			
			// Two bytes are reserved here for the record length, which is filled in only after the
			// whole record has been written and its size is known.
			int n3 = i; i++; i++;
			
			// Non-weighted items get auto tare. This is the first assignment, not an OR.
			if (m.IsWeighted == false) PLUStatus_1stByte = YapPLUStatus_1stByte.BytAutoTare;
			
			if (m.SellByDate > -1)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytSelByDte;
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytSelByDte;
			}
			else
			{
				// The sell-by flag is set in status 1 whether or not a date exists. Only status2
				// controls whether the date field is written.
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytSelByDte;
			}
			
			if (m.SellByTimeEnabled == true)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytSelByTme;
				
				if (m.SellByTime != null)
				{
					PLUStatus_2ndByte |= YapPLUStatus_2ndByte.BytSelByTme;
				}
				
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytSelByMte;
			}
			
			if (m.UsedByDate > -1)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytUseByDte;
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytUseByDte;
			}
			
			if (m.PackedDate > -1)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytPckDte;
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytPckDte;
			}
			
			if (m.PackedTimeEnabled == true)
			{
				PLUStatus_1stByte |= YapPLUStatus_1stByte.BytPckTme;
				
				if (m.PackedTime != null)
				{
					PLUStatus_1stByte |= YapPLUStatus_1stByte.BytPckByTme;
				}
				
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytPckMte;
			}
			
			if (m.Images.Count > 0)
			{
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytImages;
			}
			
			PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytProduceNumberCheck;
			
			if (m.SellByDateSource == YapSellByDateSource.Item)
			{
				PLUStatus_2ndByte |= YapPLUStatus_2ndByte.BytSelByDteFrmBrc;
			}
			if ((m.Nutritions.Fields.Count > 0) && (this.Device.DeviceType == "SM5500"))
			{
				PLUStatus_2ndByte |= YapPLUStatus_2ndByte.BytNttnShortFlg;
			}
			
			// These two bytes are the first status pair. They are left as placeholders and filled
			// at the end from PLUStatus_1stByte and PLUStatus_2ndByte.
			i += 2;
			
			PLUStatus2_1stByte = YapPLUStatus2_1stByte.BytMgcRdWrFlg | YapPLUStatus2_1stByte.BytTexts | YapPLUStatus2_1stByte.BytIngrds | YapPLUStatus2_1stByte.BytSMsgs;
			
			if (m.Label2Format != YapLabelTypes.Unused)
			{
				PLUStatus2_1stByte |= YapPLUStatus2_1stByte.BytLbl2Fmt;
			}
			if (m.Cost > 0)
			{
				PLUStatus2_1stByte |= YapPLUStatus2_1stByte.BytCost;
			}
			if (m.PLUTare > 0)
			{
				PLUStatus2_1stByte |= YapPLUStatus2_1stByte.BytTareWeight;
			}
			if (m.Quantity > 0)
			{
				PLUStatus2_1stByte |= YapPLUStatus2_1stByte.BytQty;
			}
			
			if (m.QuantitySymbolType != YapQuantitySymbolTypes.Default)
			{
				PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytUnitDescFlg;
			}
			if (m.Discount.DiscountType != YapDiscountTypes.NoDiscount)
			{
				PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytMkdwnFlg;
			}
			if (m.LinkedIngredientNumber > 0)
			{
				PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytIgrdFlg;
			}
			if ((m.Nutritions.Fields.Count > 0) && (this.Device.DeviceType == "SM5500"))
			{
				PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytNttnLongFlg;
			}
			
			// These are three placeholder bytes for the PLUStatus2 bytes, which are also written
			// at the end.
			i += 3;
			
			b = EncodeHelper.IntToBCD(m.UnitPrice, 4);
			
			buffer[i++] = b[0];
			buffer[i++] = b[1];
			buffer[i++] = b[2];
			buffer[i++] = b[3];
			
			buffer[i++] = (Byte)GetLabelType(m.Label1Format);
			
			// Field presence below is driven by the flags set above. Each optional field must be
			// written in this exact order, because the scale parses the record by position.
			if (PLUStatus2_1stByte.HasFlag(YapPLUStatus2_1stByte.BytLbl2Fmt))
			{
				if (this.Device.DeviceType == "SM5500" || this.Device.DeviceType == "SM780")
				{
					buffer[i++] = (Byte)GetLabelType(m.Label2Format);
				}
				else
					buffer[i++] = (Byte)(((Byte)GetLabelType(m.Label2Format))-16);
			}
			
			buffer[i++] = (Byte)GetBarcodeFormatType(m.BarcodeFormat);
			
			// The right-side digit of the barcode is appended to the EAN data before packing into
			// 7 BCD bytes.
			b = EncodeHelper.StringToBCD((m.EANData+((int)m.BarcodeRightSide).ToString()), 7);
			buffer[i++] = b[0];
			buffer[i++] = b[1];
			buffer[i++] = b[2];
			buffer[i++] = b[3];
			buffer[i++] = b[4];
			buffer[i++] = b[5];
			buffer[i++] = b[6];
			
			b = EncodeHelper.IntToBCD(m.MainGroupCode, 2);
			buffer[i++] = b[0];
			buffer[i++] = b[1];
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytSelByDte))
			{
				b = EncodeHelper.IntToBCD(m.SellByDate, 2);
				buffer[i++] = b[0];
				buffer[i++] = b[1];
			}
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytSelByMte))
			{
				System.TimeSpan t = m.SellByTime.GetValueOrDefault();
				// The time is packed as HHMM BCD. Example: 07:45 gives "0745", which becomes 0x07
				// 0x45. A null time encodes as 00:00.
				b = EncodeHelper.StringToBCD(string.Format("{0:D2}", t.Hours) + string.Format("{0:D2}", t.Minutes), 2);
				buffer[i++] = b[0];
				buffer[i++] = b[1];
			}
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytUseByDte))
			{
				b = EncodeHelper.IntToBCD(m.UsedByDate, 2);
				buffer[i++] = b[0];
				buffer[i++] = b[1];
			}
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytPckDte))
			{
				b = EncodeHelper.IntToBCD(m.PackedDate, 2);
				buffer[i++] = b[0];
				buffer[i++] = b[1];
			}
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytPckMte))
			{
				System.TimeSpan t = m.PackedTime.GetValueOrDefault();
				b = EncodeHelper.StringToBCD(string.Format("{0:D2}", t.Hours) + string.Format("{0:D2}", t.Minutes), 2);
				buffer[i++] = b[0];
				buffer[i++] = b[1];
			}
			
			if (PLUStatus2_1stByte.HasFlag(YapPLUStatus2_1stByte.BytCost))
			{
				b = EncodeHelper.DoubleToBCD(m.Cost, 4);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				buffer[i++] =  b[2];
				buffer[i++] =  b[3];
			}
			
			if (PLUStatus2_1stByte.HasFlag(YapPLUStatus2_1stByte.BytTareWeight))
			{
				b = EncodeHelper.IntToBCD(m.PLUTare, 2);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
			}
			
			if (PLUStatus2_1stByte.HasFlag(YapPLUStatus2_1stByte.BytQty))
			{
				b = EncodeHelper.IntToBCD(m.Quantity, 2);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
			}
			
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytUnitDescFlg))
			{
				// This slot is written as one BCD byte. Only values 0 to 99 can be represented.
				buffer[i++] =  EncodeHelper.IntToBCD((Int32)m.QuantitySymbolType, 1)[0];
			}
			
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytSMsgFlg))
			{
				buffer[i++] =  EncodeHelper.IntToBCD(m.LinkedSpecialMessageNumber, 1)[0];
			}
			
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytIgrdFlg))
			{
				buffer[i++] =  EncodeHelper.IntToBCD(m.LinkedIngredientNumber, 1)[0];
			}
			
			if (m.ProductionPlaceNumber > 0)
			{
				buffer[i++] =  (Byte)m.ProductionPlaceNumber;
				// The flag is raised after the production place byte has been written, which is
				// fine because PLUStatus2_3rdByte is only emitted at the end. The byte cast keeps
				// only the low 8 bits of the number.
				PLUStatus2_3rdByte |= YapPLUStatus2_3rdByte.BytProductionCodeFlg;
			}
			
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytImages))
			{
				if (this.Device.DeviceType == "SM5500" || this.Device.DeviceType == "SM780")
				{
					// With spec 141C022 equal to 1, ten one-byte image numbers are sent. Otherwise
					// only five two-byte numbers are sent, and images 6 to 10 are dropped with a
					// warning. Images must hold at least ten entries in either case.
					if (this.Device.Specifications.HasValue("141C022", 1))
					{
						for (int j=0;j<10;j++)
						{
							buffer[i++] =  EncodeHelper.IntToBCD(m.Images[j], 1)[0];
						}
					}
					else
					{
						for (int j=0;j<5;j++)
						{
							b = EncodeHelper.IntToBCD(m.Images[j], 2);
							buffer[i++] =  b[0];
							buffer[i++] =  b[1];
						}
						if (m.Images.Skip(5).Any(x=>x != 0)) Console.Error.WriteLine("Uwaga: Obrazki 5-10 nie zostaly przypisane do PLU");
					}
				}
				else
				{
					for (int j=0;j<10;j++)
					{
						buffer[i++] =  EncodeHelper.IntToBCD(m.Images[j], 1)[0];
					}
				}
			}
			
			// BytProduceNumberCheck is always set above, so this extended status block is always
			// present.
			if (PLUStatus2_3rdByte.HasFlag(YapPLUStatus2_3rdByte.BytProduceNumberCheck))
			{
				buffer[i++] =  (byte)PLUStatusB_1stByte;
				buffer[i++] =  (byte)PLUStatusB_2ndByte;
				buffer[i++] =  0; // Weight per pieces
				buffer[i++] =  0; // Weight per pieces
				if (m.SecondPrice > 0) PLUStatus2B_1stByte |= YapPLUStatus2B_1stByte.BytOpc;
				if (m.Discount.DiscountDays != YapDiscountDays.DayOfTheWeekForPeriodicDiscount) PLUStatus2B_1stByte |= YapPLUStatus2B_1stByte.BytDiscountDateAndTime;
				if (m.TaxNumber > 0) PLUStatus2B_1stByte |= YapPLUStatus2B_1stByte.BytTaxNumber;
				PLUStatus2B_2ndByte |= YapPLUStatus2B_2ndByte.BytBoneIn | YapPLUStatus2B_2ndByte.BytRearLabel;
				if (m.PercentageTare > 0) PLUStatus2B_2ndByte |= YapPLUStatus2B_2ndByte.BytPercentageTareWeight;
				// The value -126 means no minimum limit and 126 means no maximum limit. A limit is
				// sent only when it lies inside that range.
				if (m.StorageTemperatureFirstLimit > -126) PLUStatus2B_3rdByte |= YapPLUStatus2B_3rdByte.BytStorageTempLimitMin;
				if (m.StorageTemperatureSecondLimit < 126) PLUStatus2B_3rdByte |= YapPLUStatus2B_3rdByte.BytStorageTempLimitMax;
				if (m.MultiBarcode1 != null) PLUStatus2B_3rdByte |= YapPLUStatus2B_3rdByte.BytGsBc1;
				if (m.MultiBarcode2 != null) PLUStatus2B_3rdByte |= YapPLUStatus2B_3rdByte.BytGsBc2;
				if (m.LinkedTexts.Count > 0 && this.Device.Specifications.HasValue("320", 1))
				{
					if (m.LinkedTexts.Count > 5)
						PLUStatus2B_6thByte |= YapPLUStatus2B_6thByte.BytLongCommodityStringNumsFlag;
					else
						PLUStatus2B_4thByte |= YapPLUStatus2B_4thByte.BytShortCommodityStringNumsFlag;
				}
				if (m.LinkedNutritionNumber > 0 && this.Device.DeviceType == "SM51002")
					PLUStatus2B_8thByte |= YapPLUStatus2B_8thByte.BytLinkedNutritionLabelNumberFlag;
				if (m.Nutritions.Fields.Count > 0 && this.Device.DeviceType == "SM5500")
					PLUStatus2B_6thByte |= YapPLUStatus2B_6thByte.BytNutritionLongNutritonEnabledFlag;
				if (m.ContainerTableNumber > 0) PLUStatus2B_7thByte |= YapPLUStatus2B_7thByte.BytContainerTableFlag;
				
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
			
			if (PLUStatus2B_1stByte.HasFlag(YapPLUStatus2B_1stByte.BytOpc))
			{
				b = EncodeHelper.IntToBCD(m.SecondPrice.GetValueOrDefault(), 4);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				buffer[i++] =  b[2];
				buffer[i++] =  b[3];
			}
			
			if (PLUStatus2B_1stByte.HasFlag(YapPLUStatus2B_1stByte.BytDiscountDateAndTime))
			{
				if ((this.Device as YapDigiSMTCPDevice).DiscountDaysEncodePartialJob != null)
				{
					(this.Device as YapDigiSMTCPDevice).DiscountDaysEncodePartialJob.Process(m, ref buffer, ref i);
				}
				else
				{
					byte b2 = (byte)m.Discount.DiscountDays;
					// The day mask is sent inverted. Example: 0x05 becomes 0xFA.
					b2 = (byte)~b2;
					buffer[i++] =  b2;
				}
			}
			
			if (PLUStatus2B_1stByte.HasFlag(YapPLUStatus2B_1stByte.BytTaxNumber))
			{
				if (m.TaxNumber > 0)
				{
					b = EncodeHelper.IntToBCD(m.TaxNumber.Value, 1);
					buffer[i++] =  b[0];
				}
				else
					i++;
			}
			
			if (PLUStatus2B_2ndByte.HasFlag(YapPLUStatus2B_2ndByte.BytPercentageTareWeight))
			{
				b = EncodeHelper.IntToBCD(m.PercentageTare, 2);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
			}
			
			if (PLUStatus2B_2ndByte.HasFlag(YapPLUStatus2B_2ndByte.BytRearLabel))
			{
				buffer[i++] =  Convert.ToByte(m.BeefLabeling);
			}
			
			if (PLUStatus2B_2ndByte.HasFlag(YapPLUStatus2B_2ndByte.BytBoneIn))
			{
				b = EncodeHelper.IntToBCD(m.TraceabilityNumber, 2);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
			}
			
			if (PLUStatus2B_3rdByte.HasFlag(YapPLUStatus2B_3rdByte.BytStorageTempLimitMin))
			{
				int temp;
				Boolean isMinus = false;
				if (m.StorageTemperatureFirstLimit<0)
				{
					temp = Math.Abs(m.StorageTemperatureFirstLimit);
					isMinus = true;
				}
				else
				{
					temp = m.StorageTemperatureFirstLimit;
					isMinus = false;
				}
				b = EncodeHelper.IntToBCD(temp, 2);
				// 0x40 marks the value as present, and 0x80 is added on top for a negative value.
				// Example: -18 becomes BCD 0x00 0x18, then 0xC0 0x18.
				b[0] += 0x40;
				if (isMinus) b[0] += 0x80;
				buffer[i++] = b[0];
				buffer[i++] = b[1];
			}
			
			if (PLUStatus2B_3rdByte.HasFlag(YapPLUStatus2B_3rdByte.BytStorageTempLimitMax))
			{
				int temp;
				Boolean isMinus = false;
				if (m.StorageTemperatureSecondLimit<0)
				{
					temp = Math.Abs(m.StorageTemperatureSecondLimit);
					isMinus = true;
				}
				else
				{
					temp = m.StorageTemperatureSecondLimit;
					isMinus = false;
				}
				b = EncodeHelper.IntToBCD(temp, 2);
				b[0] += 0x40;
				if (isMinus) b[0] += 0x80;
				buffer[i++] = b[0];
				buffer[i++] = b[1];
			}
			
			if (PLUStatus2B_3rdByte.HasFlag(YapPLUStatus2B_3rdByte.BytGsBc1))
			{
				buffer[i++] = (byte)m.MultiBarcode1.Type;
				byte[] bData = EncodeHelper.StringToBytes(m.MultiBarcode1.Data, this.CharacterEncoding);
				int bCount = bData.Length;
				// This is a fixed 49-byte data field. Shorter data is padded by skipping, which
				// leaves whatever the buffer already holds, and longer data is cut off.
				for (int t=0;t<49;t++)
				{
					if (t < bCount)
						buffer[i++] = bData[t];
					else
						i++;
				}
				buffer[i++] = (byte)m.MultiBarcode1.Code;
			}
			
			if (PLUStatus2B_3rdByte.HasFlag(YapPLUStatus2B_3rdByte.BytGsBc2))
			{
				buffer[i++] = (byte)m.MultiBarcode2.Type;
				byte[] bData = EncodeHelper.StringToBytes(m.MultiBarcode2.Data, this.CharacterEncoding);
				int bCount = bData.Length;
				for (int t=0;t<49;t++)
				{
					if (t < bCount)
						buffer[i++] = bData[t];
					else
						i++;
				}
				buffer[i++] = (byte)m.MultiBarcode2.Code;
			}
			
			if (PLUStatus2B_4thByte.HasFlag(YapPLUStatus2B_4thByte.BytShortCommodityStringNumsFlag))
			{
				int c = m.LinkedTexts.Count;
				// Exactly five slots are written, each a one-byte BCD text number. Missing entries
				// are skipped.
				for (int g=0;g<5;g++)
				{
					if (g < c)
						buffer[i++] =  EncodeHelper.IntToBCD(m.LinkedTexts[g], 1)[0];
					else
						i++;
				}
			}
			
			if (PLUStatus2B_6thByte.HasFlag(YapPLUStatus2B_6thByte.BytLongCommodityStringNumsFlag))
			{
				int c = m.LinkedTexts.Count;
				// SM51001 and SM51002 get the long-list flag but no 64-byte block. The 4-byte slot
				// count is 16, so at most 16 text numbers are sent.
				if (this.Device.DeviceType != "SM51001" && this.Device.DeviceType != "SM51002")
				{
					for (int g=0;g<16;g++)
					{
						if (g < c)
						{
							b = EncodeHelper.IntToBCD(m.LinkedTexts[g], 4);
							buffer[i++] =  b[0];
							buffer[i++] =  b[1];
							buffer[i++] =  b[2];
							buffer[i++] =  b[3];
						}
						else
							i += 4;
					}
				}
			}
			
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytMkdwnFlg))
			{
				// Start and end are packed as ddMMyy in 4 BCD bytes and HHmm in 2 BCD bytes. A
				// 6-digit string in 4 bytes leaves one byte for StringToBCD padding.
				b = EncodeHelper.StringToBCD(m.Discount.StartDate.ToString("ddMMyy"), 4);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				buffer[i++] =  b[2];
				buffer[i++] =  b[3];
				b = EncodeHelper.StringToBCD(m.Discount.StartDate.ToString("HHmm"), 2);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				b = EncodeHelper.StringToBCD(m.Discount.EndDate.ToString("ddMMyy"), 4);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				buffer[i++] =  b[2];
				buffer[i++] =  b[3];
				b = EncodeHelper.StringToBCD(m.Discount.EndDate.ToString("HHmm"), 2);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				b = EncodeHelper.IntToBCD(m.Discount.FirstLimit, 4);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				buffer[i++] =  b[2];
				buffer[i++] =  b[3];
				b = EncodeHelper.DoubleToBCD(m.Discount.DiscountForFirstLimit, 4);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				buffer[i++] =  b[2];
				buffer[i++] =  b[3];
				b = EncodeHelper.IntToBCD(m.Discount.SecondLimit, 4);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				buffer[i++] =  b[2];
				buffer[i++] =  b[3];
				b = EncodeHelper.DoubleToBCD(m.Discount.DiscountForSecondLimit, 4);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				buffer[i++] =  b[2];
				buffer[i++] =  b[3];
				buffer[i++] =  EncodeHelper.IntToBCD((Int32)m.Discount.DiscountType, 1)[0];
				buffer[i++] =  EncodeHelper.IntToBCD((Int32)m.Discount.MarkdownType, 1)[0];
			}
			
			if (PLUStatus2_2ndByte.HasFlag(YapPLUStatus2_2ndByte.BytNttnLongFlg) && this.Device.DeviceType == "SM5500")
			{
				b = EncodeHelper.StringToBytes(m.Nutritions.ServingSize, this.CharacterEncoding);
				int kk = b.Length;
				for (int j=0;j<20;j++)
				{
					if (j < kk)
						buffer[i++] = b[j];
					else
						i++;
				}
				Int32 dp1 = 0;
				YapDigiNutritionField f7 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.XServingSizeDecimalPart);
				if (f7 != null)
				{
					// This counts the decimal places left after rounding to 3, from the string
					// length of the fraction. Example: 2.25 gives "0.25", which is 2 places. This
					// depends on the culture producing a "0." prefix, and integers give "0", which
					// is 0 places.
					dp1 = Math.Round(f7.NumericValue % 1, 3).ToString().Length-2;
					dp1 = (dp1 > 0 ? dp1 : 0);
					buffer[i++] = (byte)dp1;
				}
				else
					i++;
				b = EncodeHelper.StringToBytes(m.Nutritions.ServingContainer, this.CharacterEncoding);
				kk = b.Length;
				for (int j=0;j<10;j++)
				{
					if (j < kk)
						buffer[i++] = b[j];
					else
						i++;
				}
				int dp2 = 0;
				YapDigiNutritionField f8 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ServingSizeDecimalPart);
				if (f8 != null)
				{
					dp2 = Math.Round(f8.NumericValue % 1, 3).ToString().Length-2;
					dp2 = (dp2 > 0 ? dp2 : 0);
					buffer[i++] = (byte)dp2;
				}
				else
					i++;
				YapDigiNutritionField f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ServingSize && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.grams);
				if (f9 != null)
				{
					b = EncodeHelper.IntToBCD((int)f9.NumericValue, 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ServingSize && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.oz);
				if (f9 != null)
				{
					b = EncodeHelper.IntToBCD((int)f9.NumericValue, 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				int  dp3 = 0;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.TotalFat);
				if (f9 != null)
				{
					dp3 = Math.Round(f9.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					// The value is scaled to an integer by its own decimal count, and that count
					// follows as a separate byte. Example: 3.5 g gives 35 and 1.
					b = EncodeHelper.IntToBCD((int)Math.Round(f9.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)f9.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.SatFat);
				if (f9 != null)
				{
					dp3 = Math.Round(f9.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					b = EncodeHelper.IntToBCD((int)Math.Round(f9.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)f9.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				// The Polyunsat slot is always left empty.
				i += 4; // Empty YapNutritionFieldNames.Polyunsat
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.MonoUnsat);
				if (f9 != null)
				{
					dp3 = Math.Round(f9.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					b = EncodeHelper.IntToBCD((int)Math.Round(f9.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)f9.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.TransFat);
				if (f9 != null)
				{
					dp3 = Math.Round(f9.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					b = EncodeHelper.IntToBCD((int)Math.Round(f9.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)f9.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.CarbDietary);
				if (f9 != null)
				{
					dp3 = Math.Round(f9.NumericValue % 1, 3).ToString().Length-2;
					dp3 = (dp3 > 0 ? dp3 : 0);
					b = EncodeHelper.IntToBCD((int)Math.Round(f9.NumericValue * Math.Pow(10, dp3)), 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
					buffer[i++] = EncodeHelper.IntToBCD((int)f9.PercentageValue, 1)[0];
					buffer[i++] = (byte)dp3;
				}
				else
					i += 4;
				if (f7 != null)
				{
					// The serving size decimal values reuse the decimal counts already written for
					// them earlier, in the same order as f7 and then f8.
					b = EncodeHelper.IntToBCD((int)Math.Round(f7.NumericValue * Math.Pow(10, dp1)), 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				if (f8 != null)
				{
					b = EncodeHelper.IntToBCD((int)Math.Round(f8.NumericValue * Math.Pow(10, dp2)), 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Cholesterol);
				if (f9 != null)
				{
					b = EncodeHelper.IntToBCD((int)f9.NumericValue, 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ProteinDietary);
				if (f9 != null)
				{
					b = EncodeHelper.IntToBCD((int)f9.NumericValue, 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Sodium);
				if (f9 != null)
				{
					b = EncodeHelper.IntToBCD((int)f9.NumericValue, 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.VitaminC);
				if (f9 != null)
				{
					b = EncodeHelper.IntToBCD((int)f9.NumericValue, 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.VitaminD);
				if (f9 != null)
				{
					b = EncodeHelper.IntToBCD((int)f9.NumericValue, 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Calcium);
				if (f9 != null)
				{
					b = EncodeHelper.IntToBCD((int)f9.NumericValue, 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				f9 = m.Nutritions.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.Iron);
				if (f9 != null)
				{
					b = EncodeHelper.IntToBCD((int)f9.NumericValue, 2);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
				}
				else
					i += 2;
				// One spare byte is skipped, then the fixed trailer code is written.
				i++;
				buffer[i++] = 0x07; // FnParamYapBufCodesAllFix
			}
			// SM51002 doesn't support this block
			if (PLUStatus2B_6thByte.HasFlag(YapPLUStatus2B_6thByte.BytNutritionLongNutritonEnabledFlag) && this.Device.DeviceType == "SM5500")
			{
				int jj = (int)YapNutritionFieldNames.VitaminA;
				// There are 19 consecutive field names starting at VitaminA, each taking 4 bytes.
				// This relies on the enum values being contiguous in that range.
				for (int j=jj;j<jj+19;j++)
				{
					int dp1;
					YapDigiNutritionField f9 = m.Nutritions.Fields.FirstOrDefault(x => (int)x.FieldName == j);
					if (f9 != null)
					{
						dp1 = Math.Round(f9.NumericValue % 1, 3).ToString().Length - 2;
						dp1 = (dp1 > 0 ? dp1 : 0);
						b = EncodeHelper.IntToBCD((int)Math.Round(f9.NumericValue * Math.Pow(10, dp1)), 2);
						buffer[i++] = b[0];
						buffer[i++] = b[1];
						buffer[i++] = EncodeHelper.IntToBCD((int)f9.PercentageValue, 1)[0];
						buffer[i++] = (byte)dp1;
					}
					else
						i += 4;
				}
				i += 2;
				i += 2;
			}
			
			// This is the shared byte budget for the commodity, ingredient and special message
			// blocks together. Every byte written in them reduces it, so long commodity text
			// leaves less room for the two blocks after it.
			int left = 2855;
			Boolean b2ts;
			b2ts = false;
			int n = m.CommodityTexts.Count;
			if (n > 0)
			{
				for (int v=0;v<n;v++)
				{
					YapDigiDeviceString t = m.CommodityTexts[v];
					if (t.Text != String.Empty)
					{
						b = EncodeHelper.StringToBytes(t.Text, this.CharacterEncoding);
						int u = b.Length;
						b2ts = true;
						if (v>0)
						{
							buffer[i++] = (byte)0x0d;
							left--;
						}
						buffer[i++] = (byte)GetFontSize(t.FontSize);
						left--;
						if (u>0xff) u=0xff;
						// When the text is longer than the budget, it is cut to one byte less than
						// what remains. The 0xFF clamp comes first because the length must fit in
						// a single byte.
						if (u>left) u=left-1;
						buffer[i++] = (byte)u;
						left--;
						for (int k=0;k<u;k++)
						{
							buffer[i++] = b[k];
							left--;
						}
					}
					// The check runs after the entry is written, so one entry can still go past
					// the point where the limit is hit. In the special message loop below, the
					// check runs before the entry instead.
					if (left<4) break;
				}
				// The terminator 0x0c is written whenever the list is non-empty, even if every
				// entry was empty text. Empty entries emit nothing, but they still count as
				// position v>0 for the 0x0d separator rule.
				buffer[i++] = (byte)0x0c;
			}
			// This flag is set after the status byte placeholders have already been skipped. It
			// only reaches the record because the status bytes are written at the very end.
			if (b2ts) PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytCommodityStringCodeFlag;
			
			b2ts = false;
			n = m.Ingredients.Count;
			if (n > 0)
			{
				for (int v=0;v<n;v++)
				{
					if (left<4) break;
					YapDigiDeviceString t = m.Ingredients[v];
					if (t.Text != String.Empty)
					{
						b = EncodeHelper.StringToBytes(t.Text, this.CharacterEncoding);
						int u = b.Length;
						b2ts = true;
						if (v>0)
						{
							buffer[i++] = (byte)0x0d;
							left--;
						}
						buffer[i++] = (byte)GetFontSize(t.FontSize);
						left--;
						if (u>0xff) u=0xff;
						if (u>left) u=left-1;
						buffer[i++] = (byte)u;
						left--;
						for (int k=0;k<u;k++)
						{
							buffer[i++] = b[k];
							left--;
						}
					}
					if (left<4) break;
				}
				buffer[i++] = (byte)0x0c;
			}
			if (b2ts) PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytIngredientCodeFlag;
			
			b2ts = false;
			n = m.SpecialMessages.Count;
			if (n > 0)
			{
				for (int v=0;v<n;v++)
				{
					// Here the budget is checked before each message, unlike the commodity list above.
					if (left<4) break;
					YapDigiDeviceString t = m.SpecialMessages[v];
					if (t.Text != String.Empty)
					{
						b = EncodeHelper.StringToBytes(t.Text, this.CharacterEncoding);
						int u = b.Length;
						b2ts = true;
						if (v>0)
						{
							buffer[i++] = (byte)0x0d;
							left--;
						}
						buffer[i++] = (byte)GetFontSize(t.FontSize);
						left--;
						if (u>0xff) u=0xff;
						if (u>left) u=left-1;
						buffer[i++] = (byte)u;
						left--;
						for (int k=0;k<u;k++)
						{
							buffer[i++] = b[k];
							left--;
						}
					}
				}
				buffer[i++] = (byte)0x0c;
			}
			if (b2ts) PLUStatus2_2ndByte |= YapPLUStatus2_2ndByte.BytSpecialMessageCodeFlag;
			
			if (PLUStatus2B_7thByte.HasFlag(YapPLUStatus2B_7thByte.BytContainerTableFlag))
			{
				b = EncodeHelper.IntToBCD(m.ContainerTableNumber, 4);
				buffer[i++] =  b[0];
				buffer[i++] =  b[1];
				buffer[i++] =  b[2];
				buffer[i++] =  b[3];
			}
			
			if (this.Device.DeviceType == "SM51002")
			{
				// Exactly one byte is skipped here before the linked nutrition number.
				i +=1; // Empty space (seems that 0xFF is close port field, 0x00 is open port field)
				if (PLUStatus2B_8thByte.HasFlag(YapPLUStatus2B_8thByte.BytLinkedNutritionLabelNumberFlag))
				{
					b = EncodeHelper.IntToBCD(m.LinkedNutritionNumber, 4);
					buffer[i++] = b[0];
					buffer[i++] = b[1];
					buffer[i++] = b[2];
					buffer[i++] = b[3];
				}
			}
			
			// The length covers the whole record from its start s, including the PLU number and
			// this length field itself. Example: a record spanning offsets 2 to 101 gives 100,
			// written big-endian as 0x00 0x64.
			b = EncodeHelper.IntToHexBigEndian(i-s, 2);
			
			buffer[n3++] = b[0];
			buffer[n3] = b[1];
			
			// The status bytes are written last, at fixed offsets 8 to 12, because later steps
			// still set flags (production code, commodity, ingredient and special message). These
			// offsets equal s+6 to s+10 only when the record starts at offset 2, so the record is
			// assumed to begin there.
			buffer[8] = (byte)PLUStatus_1stByte;
			buffer[9] = (byte)PLUStatus_2ndByte;
			buffer[10] = (byte)PLUStatus2_1stByte;
			buffer[11] = (byte)PLUStatus2_2ndByte;
			buffer[12] = (byte)PLUStatus2_3rdByte;
		}
	}
}
