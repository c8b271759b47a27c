/*
 * Decodes one fixed-layout binary total-receipt record of 416 bytes into a
 * YapDigiRTTotalReceiptBufferFile. A single cursor walks the input in one pass. Each field is
 * copied into a fresh small buffer and handed to the base class's converters: BCDToInt,
 * BCDToString, BytesToString and HexLittleEndianToInt. Money fields are divided by 100, and
 * sixteen fixed-size payment entries follow the header fields. Any exception, including reading
 * past the end of the input, marks the result as corrupted instead of propagating, and the partly
 * filled object is still returned.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace TotalReceiptDecoding {
	/// <summary>
	/// Decoder job for the total-receipt record; it keeps no state of its own between calls, since
	/// everything lives in locals of ProcessJob.
	/// </summary>
	internal sealed class TotalReceiptDecodeJob : YapDigiSMTCPAbstractDecodeJob {
		public TotalReceiptDecodeJob(YapDigiAbstractDevice device) : base(device) {
		}

		/// <summary>
		/// Layout is positional only: every field is read at an offset that is the sum of all
		/// earlier field widths, so adding, removing or resizing any read shifts everything after
		/// it.
		/// </summary>
		public override YapDigiAbstractFile ProcessJob(byte[] data) {
			// Created outside the try so the catch block can still flag and return it.
			YapDigiRTTotalReceiptBufferFile unable = new YapDigiRTTotalReceiptBufferFile();
			// Sole read cursor; it is only ever advanced, never reset, so it always equals the
			// number of bytes consumed so far.
			Int32 jobpos = 0;

			try {
				Int32 temp2;
				byte[] temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				// The first four bytes, offsets 0 to 3, become the record index through the BCD
				// converter.
				unable.RecordIndex = this.BCDToInt(temp);

				// Two bytes combined high byte first as plain binary, not BCD; for example 0x01
				// then 0x2C gives 256 + 44 = 300.
				temp2 = data[jobpos++] << 8;
				temp2 += data[jobpos++];

				unable.TotalNominalTransaction = data[jobpos++];
				unable.ReceiptBufferStatus1 = data[jobpos++];

				temp = new byte[2];
				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				// This two-byte field at offsets 8 and 9 goes through the BCD converter, unlike
				// the binary pair at offsets 4 and 5.
				Int32 temp3 = BCDToInt(temp);

				unable.TotalActualTransaction = data[jobpos++];
				unable.TotalRefundTransaction = data[jobpos++];

				// Reserved 5
				byte temp7 = data[jobpos++];

				// The clerk name occupies the fixed 17 bytes at offsets 13 to 29.
				String temp6 = String.Empty;
				temp = new byte[17];
				for( Int32 i = 0; i < 17; i++ ) temp[ i ] = data[ jobpos++ ];
					temp6 = BytesToString( temp );

				// Strips only trailing NUL padding from the fixed-width name; NULs or spaces
				// inside the text are kept.
				unable.TotalClerkName = temp6.TrimEnd( new char[] { '\0' } );

				// These two single bytes, offsets 30 and 31, end the 32-byte header; the amount
				// fields begin at offset 40 after weight and quantity.
				byte temp8 = data[jobpos++];

				unable.StatusB = data[jobpos++];


				temp = new byte[4];
				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalWeight = this.BCDToInt( temp );


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalQuantity = this.BCDToInt( temp );


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				// Amounts are scaled by 100.0 into a Double, so a decoded 12345 becomes 123.45;
				// binary floating point may not hold such values exactly.
				unable.SubtotalGrossAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				// Reading this field still advances the cursor by four, which keeps every later
				// amount at its correct offset.
				Double SubtotalTaxAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.SubtotalNetAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				Double SubtotalDiscountAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalPriceWithTax = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				Double TotalPriceWithoutTax = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalAmountOfAddOnTax = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalAmountOfVatTax = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				Double AmountOfTaxWithoutNetItem = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				Double AmountOfIncruding10OffNetItem = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				Double AmountOfIncruding15OffNetItem = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				// The object's SubtotalDiscountAmount comes from this field at offset 84, not from
				// the like-named local read earlier at offset 52.
				unable.SubtotalDiscountAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				// The percentage uses the same divide-by-100 rule as the money fields.
				unable.SubtotalDiscountPercentage = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.SubtotalItemDiscountAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.SubtotalItemDiscountRemainer = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalAmountOfRebate = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalCashReceived = this.BCDToInt( temp ) / 100.0;


				temp = new byte[2];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];

				unable.TotalCountOfCashPayment = this.BCDToInt( temp );


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalValueOfCheques = this.BCDToInt( temp ) / 100.0;


				temp = new byte[2];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];

				unable.TotalCountOfCheques = this.BCDToInt( temp );


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalValueOfVoucher = this.BCDToInt( temp ) / 100.0;


				temp = new byte[2];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];

				unable.TotalCountOfVoucher = this.BCDToInt( temp );


				temp = new byte[2];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];

				// The customer number uses the little-endian converter rather than BCD, unlike the
				// fields around it.
				unable.FloatCustomerNumber = this.HexLittleEndianToInt( temp );

				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.FloatCustomerTable = this.BCDToInt( temp );


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalValueOfCredit = this.BCDToInt( temp ) / 100.0;


				temp = new byte[2];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];

				unable.TotalCountOfCredit = this.BCDToInt( temp );


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				// The date is kept as a digit string so it can be validated and then joined with
				// the time below.
				String TotalRealDate = this.BCDToString( temp );

				// If the digits are not a valid yyyyMMdd date, the string is replaced with
				// DateTime.MinValue formatted the same way, so the later combined parse still sees
				// eight date characters.
				try {
					DateTime test = DateTime.ParseExact( TotalRealDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture );
				} catch {
					DateTime Default = DateTime.MinValue;
					TotalRealDate = Default.ToString( "yyyyMMdd" );

				}

				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				// Keeps characters 4 to 7 of the decoded string as HHmm; a string shorter than
				// eight characters throws here, outside the inner try, so the outer catch marks
				// the whole record corrupted.
				String TotalRealTimeMinute = this.BCDToString( temp ).Substring( 4, 4 );

				try {
					// Joins 8 date and 4 time characters into a 12-character yyyyMMddHHmm value;
					// when the date was replaced above, a valid time still parses with year 1.
					unable.TotalRealTime = DateTime.ParseExact( TotalRealDate + TotalRealTimeMinute, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture );
				} catch {
					// A bad hour or minute falls back to DateTime.MinValue without marking the
					// record corrupted.
					unable.TotalRealTime = DateTime.MinValue;

				}


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalRealTimeClerk = this.BCDToInt( temp );


				temp = new byte[2];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];

				unable.TotalRealTimeRCTIndex = this.BCDToInt( temp );


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalRealTimeScaleNumber = this.BCDToInt( temp );


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalTenderAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalChangeAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalDiscountAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalNetAmount = this.BCDToInt( temp ) / 100.0;


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalNumberOfCustomer = this.BCDToInt( temp );

				temp = new byte[8];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];
				temp[4] = data[jobpos++];
				temp[5] = data[jobpos++];
				temp[6] = data[jobpos++];
				temp[7] = data[jobpos++];

				// The 8-byte barcode is kept as a string rather than converted to a number.
				unable.TotalBarcode = this.BCDToString( temp );


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				unable.TotalEFTChange = this.BCDToInt( temp ) / 100.0;


				temp = new byte[2];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];

				unable.TotalEFTChangeNumber = this.BCDToInt( temp );


				// This count is stored only; the loop below reads all 16 slots no matter what
				// value it holds.
				unable.TotalPaymentNumber = data[jobpos++];

				// One byte is skipped without being read, so the payment block starts at offset
				// 188.
				jobpos += 1;

				// Each slot is 14 bytes: a 2-byte number, a 4-byte quantity and two 4-byte
				// amounts; 16 slots span offsets 188 to 411.
				for( Int32 i = 0; i < 16; i++ ) {
					YapDigiPayment paymentdata = new YapDigiPayment();

					// Slot indexes are 1-based, so the first slot is 1 and the last is 16.
					paymentdata.PaymentRecordIndex = i + 1;


					temp = new byte[2];

					temp[0] = data[jobpos++];
					temp[1] = data[jobpos++];

					paymentdata.PaymentNumber = this.BCDToInt( temp );


					temp = new byte[4];

					temp[0] = data[jobpos++];
					temp[1] = data[jobpos++];
					temp[2] = data[jobpos++];
					temp[3] = data[jobpos++];

					paymentdata.PaymentQuantity = this.BCDToInt( temp );


					temp = new byte[4];

					temp[0] = data[jobpos++];
					temp[1] = data[jobpos++];
					temp[2] = data[jobpos++];
					temp[3] = data[jobpos++];

					paymentdata.PaymentAmountLocal = this.BCDToInt( temp ) / 100.0;


					temp = new byte[4];

					temp[0] = data[jobpos++];
					temp[1] = data[jobpos++];
					temp[2] = data[jobpos++];
					temp[3] = data[jobpos++];

					paymentdata.PaymentAmountEuro = this.BCDToInt( temp ) / 100.0;


					// Slots are appended in wire order; if a later slot throws, the slots already
					// added remain in the list.
					unable.Payments.Add( paymentdata );
				}


				temp = new byte[4];

				temp[0] = data[jobpos++];
				temp[1] = data[jobpos++];
				temp[2] = data[jobpos++];
				temp[3] = data[jobpos++];

				// The final 4 bytes, offsets 412 to 415, bring the total read to 416 bytes.
				unable.CreditRecordNumber = this.BCDToInt( temp );
			} catch( Exception ex ) {
				// Catches every exception, not only short input, so a failing converter also ends
				// decoding at that point.
				unable.IsCorrupted = true;
				// Because each read increments jobpos before the array access fails, the reported
				// value is one past the failing byte; a 100-byte input reports i: 101.
				unable.CorruptedInfo = String.Concat( "i: ", jobpos, " - ", ex.ToString() );
			}

			// The result is returned even when corrupted, so callers must check IsCorrupted before
			// trusting fields read after the failure point.
			return unable;
		}
	}
}
