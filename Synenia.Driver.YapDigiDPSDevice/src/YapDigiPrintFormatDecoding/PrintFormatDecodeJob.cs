/*
 * Decodes one raw print-format package from a device into a YapDigiPrintFormatFile made of a
 * 128-byte header and a run of 52-byte field records at fixed positions. ProcessJob moves a single
 * byte cursor forward through the package: it reads five header words, steps past the rest of the
 * header, then for each record either copies 52 bytes into a fresh buffer and decodes them or
 * steps over them untouched. The header's height and GAP are set first and passed to every field
 * decode through BytesToPrintFormatField. Records that decode to an Empty status are dropped. Any
 * exception ends decoding, and the partly filled file is returned flagged as corrupted.
 */
using System;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;

namespace YapDigiPrintFormatDecoding {
	/// <summary>
	/// Decode job for print-format packages; it adds no state of its own, so all it needs besides
	/// the package comes from the base class and the device handed to it.
	/// </summary>
	internal sealed class PrintFormatDecodeJob : YapDigiDPSAbstractDecodeJob {
		/// <summary>
		/// The device goes straight to the base constructor; the Device member read later for the
		/// horizontal and vertical dot counts is reached through the base class, so the device must
		/// carry valid dot values before ProcessJob runs.
		/// </summary>
		public PrintFormatDecodeJob (YapDigiAbstractDevice device) : base (device) {
		}

		/// <summary>
		/// Builds the file by reading the package front to back with one cursor. Every position is
		/// fixed: the header ends at byte 128, and field record k starts at 128 + 52 * k, whether
		/// it is decoded or stepped over. A complete package therefore needs at least 10476 bytes,
		/// which is where the cursor stands after the last record. The method does not throw for
		/// short or malformed input; failure shows only through IsCorrupted and CorruptedInfo on
		/// the returned file.
		/// </summary>
		public override YapDigiAbstractFile ProcessJob (byte[] rawPackage) {
			// Created before the try block so that the same object, with whatever header values
			// and fields were filled in before a failure, is what gets returned from both the
			// normal and the exception path.
			YapDigiPrintFormatFile file = new YapDigiPrintFormatFile ();
			// Reused for every record: a new field object is assigned to it before each decode,
			// and BytesToPrintFormatField takes it by ref, so the object added to Fields is
			// whatever the call leaves in this variable.
			YapDigiPrintFormatField tempField;

			// The read cursor for the whole package. It advances on every header byte, every skip
			// and every record copy, and its value at the moment of a failure is written into
			// CorruptedInfo, which lets a maintainer see how far decoding got.
			int i = 0;

			// Everything from the first header byte to the last record sits inside this block, so
			// any out-of-range read, failed copy, division error or failure inside
			// BytesToPrintFormatField ends decoding at that point instead of leaving the method.
			try {
				// Reads bytes 0 to 3 through HexBigEndianToInt, adds 30 to the result, and only
				// then casts it to YapDigiDPSLabelTypes before GetLabelType maps it. For example,
				// a decoded value of 2 is passed on as enum value 32. The element initializer
				// evaluates the four i++ expressions left to right, so the bytes go in stream
				// order and the cursor ends at 4.
				file.LabelType = GetLabelType ((YapDigiDPSLabelTypes)(HexBigEndianToInt (new byte[] { rawPackage[i++], rawPackage[i++], rawPackage[i++], rawPackage[i++] }) + 30));

				// Bytes 4 to 7 give the width, which is divided by the device's horizontal dot
				// count. For example, a decoded value of 800 with 8 dots gives a width of 100. If
				// both operands are integers the remainder is dropped, so 805 would also give 100,
				// and a dot count of zero would throw and mark the file corrupted.
				file.PrintFormatWidth = HexBigEndianToInt (new byte[] { rawPackage[i++], rawPackage[i++], rawPackage[i++], rawPackage[i++] }) / Device.DotsHorizontal;
				// Bytes 8 to 11 give the height, scaled by the vertical dot count, not the
				// horizontal one. This value must be set here, before any record is decoded,
				// because every BytesToPrintFormatField call below receives it.
				file.PrintFormatHeight = HexBigEndianToInt (new byte[] { rawPackage[i++], rawPackage[i++], rawPackage[i++], rawPackage[i++] }) / Device.DotsVertical;

				// Bytes 12 to 15 give GAP, also divided by the vertical dot count. Like the
				// height, it has to be in place before the first record is decoded, since it is
				// passed to every field decode.
				file.GAP = HexBigEndianToInt (new byte[] { rawPackage[i++], rawPackage[i++], rawPackage[i++], rawPackage[i++] }) / Device.DotsVertical;
				// Bytes 16 to 19 give PrePrint, scaled vertically. Unlike height and GAP, it is
				// stored on the file only and is not passed to the field decoder.
				file.PrePrint = HexBigEndianToInt (new byte[] { rawPackage[i++], rawPackage[i++], rawPackage[i++], rawPackage[i++] }) / Device.DotsVertical;

				// These six 4-byte steps pass over bytes 20 to 43 without reading them. They are
				// counted out one by one so the cursor lands on byte 44, and removing or adding a
				// step would shift every record that follows.
				i += 4;
				i += 4;
				i += 4;
				i += 4;
				i += 4;
				i += 4;

				// Steps over 80 more bytes and then 4 more, bringing the cursor from 44 to 128.
				// That is where the first 52-byte field record begins, and all of the record
				// offsets given below are worked out from this base.
				i += 8 * 10;
				i += 4;

				// Scratch buffer for one record. A new 52-byte array is allocated before every
				// copy, so each BytesToPrintFormatField call gets its own buffer rather than a
				// shared one.
				byte[] package;

				package = new byte[52*1];
				// Record 0 at byte 128. Array.Copy throws if fewer than 52 bytes remain from i.
				// The cursor only moves on after a successful copy, so when a copy fails,
				// CorruptedInfo reports the start offset of the record that could not be read.
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Each record slot gets a new field object carrying its field name before
				// decoding. The name comes only from the slot's position in this sequence and not
				// from the bytes, so moving a block changes which name the decoded bytes are
				// given.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Graphic);
				// Decodes the 52 bytes into the field, using the label height and GAP read from
				// the header. Those two values are the same for every record.
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				// Only fields whose status after decoding is not Empty are added. Fields therefore
				// holds only the occupied slots, in package order, and its count can be anywhere
				// from zero up to the number of decoded slots.
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 1 at byte 180. The pattern here repeats for every decoded slot: allocate
				// a buffer, copy, advance by 52, name the field, decode, and keep it if it is not
				// Empty.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYSelfDefine_1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 2 at byte 232.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYSelfDefine_2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 3 at byte 284. After this copy the cursor stands at 336.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.LabelClientMessage);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Record 4, bytes 336 to 387, is stepped over without being decoded. The step
				// still has to stay in place, because every later record is located by counting
				// 52-byte slots.
				i += 52*1;

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 5 at byte 388.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.InternationDescription);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Five consecutive slots, records 6 to 10 at bytes 440 to 699, are stepped over.
				// That puts FieldRemarks at byte 700.
				i += 52*1;
				i += 52*1;
				i += 52*1;
				i += 52*1;
				i += 52*1;

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 11 at byte 700.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.FieldRemarks);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 12 at byte 752.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Content);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 13 to 18, at bytes 804 to 1115, alternate between Address1 and Address2
				// three times. Fields can therefore end up with as many as three entries for each
				// of these names. Entries that share a name are told apart only by their order in
				// Fields and by their decoded content.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Address1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 14 at byte 856.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Address2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 15 at byte 908. It reuses the Address1 name given to record 13.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Address1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 16 at byte 960. It reuses the Address2 name.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Address2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 17 at byte 1012, the third slot named Address1.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Address1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 18 at byte 1064, the third slot named Address2.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Address2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 19 at byte 1116. After it the cursor is at 1168.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Remarks);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Records 20 to 22, bytes 1168 to 1323, are stepped over. The next decoded slot
				// starts at 1324.
				i += 52*1;
				i += 52*1;
				i += 52*1;

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 23 at byte 1324.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.PhoneNo);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 24 at byte 1376.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.PostCode);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 25 at byte 1428. After it the cursor is at 1480.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.ReceiversName);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Records 26 and 27, bytes 1480 to 1583, are stepped over.
				i += 52*1;
				i += 52*1;

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 28 at byte 1584. It begins a run of seven decoded slots that ends with
				// BarCode at 1896.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.ConsignorsName);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 29 at byte 1636.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Weight);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 30 at byte 1688.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.SiteName);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 31 at byte 1740.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Consignor);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 32 at byte 1792.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.PacketSize);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 33 at byte 1844.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.RecipientName);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 34 at byte 1896. After it the cursor is at 1948.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.BarCode);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Record 35, at byte 1948, is stepped over just before the JNECode slot is copied,
				// so that JNECode is read from 2000.
				i += 52*1;
				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 36 at byte 2000.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.JNECode);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Records 37 to 40, bytes 2052 to 2259, are stepped over.
				i += 52*1;
				i += 52*1;
				i += 52*1;
				i += 52*1;

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 41 to 45 hold Line1 to Line5 at bytes 2260, 2312, 2364, 2416 and 2468.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 42 at byte 2312.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 43 at byte 2364.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 44 at byte 2416.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line4);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 45 at byte 2468.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line5);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 46 to 49 hold MYQRCode_1 to MYQRCode_4, starting at byte 2520 and ending
				// at 2727.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYQRCode_1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 47 at byte 2572.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYQRCode_2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 48 at byte 2624.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYQRCode_3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 49 at byte 2676.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYQRCode_4);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 50 to 52 hold FieldQRCode1 to FieldQRCode3 at bytes 2728, 2780 and 2832.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.FieldQRCode1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 51 at byte 2780.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.FieldQRCode2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 52 at byte 2832.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.FieldQRCode3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 53 at byte 2884.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYHorizontalLine);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 54 and 55 hold MYVerticalLine_1 and MYVerticalLine_2 at bytes 2936 and
				// 2988. The numbering continues later with MYVerticalLine_3 at record 77.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYVerticalLine_1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 55 at byte 2988. After it the cursor is at 3040.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYVerticalLine_2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Two single steps and then a loop of four together pass over six slots, records
				// 56 to 61 at bytes 3040 to 3351. Changing either count moves every later record.
				i += 52*1;
				i += 52*1;
				// The loop counter is used only to repeat the step. The cursor i is the only value
				// that carries forward.
				for (int i2 = 0; i2 < 4; i2++) {
					i += 52*1;
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 62 to 71 hold v1 to v10, running from byte 3352 to byte 3871.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 63 at byte 3404.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 64 at byte 3456.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 65 at byte 3508.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v4);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 66 at byte 3560.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v5);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 67 at byte 3612.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v6);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 68 at byte 3664.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v7);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 69 at byte 3716.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v8);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 70 at byte 3768.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v9);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 71 at byte 3820. After it the cursor is at 3872.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.v10);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Record 72, at byte 3872, is stepped over between the v-series and the
				// Dot-series.
				i += 52*1;

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 73 to 76 hold Dot1 to Dot4 at bytes 3924, 3976, 4028 and 4080.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Dot1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 74 at byte 3976.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Dot2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 75 at byte 4028.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Dot3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 76 at byte 4080.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Dot4);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 77 to 79 hold MYVerticalLine_3 to MYVerticalLine_5 at bytes 4132, 4184
				// and 4236.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYVerticalLine_3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 78 at byte 4184.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYVerticalLine_4);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 79 at byte 4236.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.MYVerticalLine_5);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 80 to 86 hold InterationDescription1 to InterationDescription7, starting
				// at byte 4288 and ending at 4651.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.InterationDescription1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 81 at byte 4340.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.InterationDescription2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 82 at byte 4392.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.InterationDescription3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 83 at byte 4444.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.InterationDescription4);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 84 at byte 4496.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.InterationDescription5);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 85 at byte 4548.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.InterationDescription6);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 86 at byte 4600. After it the cursor is at 4652.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.InterationDescription7);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// A loop of three steps here and the two single steps that follow pass over five
				// slots in all, records 87 to 91 at bytes 4652 to 4911.
				for (int i3 = 0; i3 < 3; i3++) {
					i += 52*1;
				}

				i += 52*1;
				i += 52*1;
				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 92 at byte 4912. After it the cursor is at 4964.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Message2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Seven single steps pass over records 93 to 99, bytes 4964 to 5327.
				i += 52*1;
				i += 52*1;
				i += 52*1;
				i += 52*1;
				i += 52*1;
				i += 52*1;
				i += 52*1;

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 100 at byte 5328. For example, a 5000-byte package decodes everything up
				// to Message2 and then fails on this copy, so CorruptedInfo begins with i: 5328.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.I5);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 101 and 102, at bytes 5380 and 5432, are both named I3, so Fields can
				// hold two entries with that name.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.I3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 102 at byte 5432, the second slot named I3.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.I3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 103 and 104, at bytes 5484 and 5536, are both named I4, in the same way
				// as the I3 pair.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.I4);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 104 at byte 5536. After it the cursor is at 5588.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.I4);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Sixteen slots, records 105 to 120 at bytes 5588 to 6419, are stepped over. That
				// is 832 bytes in total.
				for (int i4 = 0; i4 < 16; i4++) {
					i += 52*1;
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 121 at byte 6420.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Version);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 122 at byte 6472.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.I1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 123 at byte 6524. After it the cursor is at 6576.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.I2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Three steps together skip 2496 bytes, that is 416 + 52 + 52 * 39, which is 48
				// whole slots (records 124 to 171). This takes the cursor from 6576 to 9072. All
				// three are multiples of 52, so record alignment is kept.
				i += 416;
				i += 52*1;
				i += 52*39;

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 172 at byte 9072.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.FieldBarCode);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 173 at byte 9124.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.ClientCustomBarCode);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 174 at byte 9176.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.ITSCustomBarCode);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 175 to 182 hold Barcode1 to Barcode8, starting at byte 9228 and ending
				// at 9643.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Barcode1);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 176 at byte 9280.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Barcode2);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 177 at byte 9332.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Barcode3);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 178 at byte 9384.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Barcode4);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 179 at byte 9436.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Barcode5);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 180 at byte 9488.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Barcode6);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 181 at byte 9540.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Barcode7);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 182 at byte 9592. After it the cursor is at 9644.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Barcode8);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				// Skips 572 bytes, which is 11 whole slots (records 183 to 193). This takes the
				// cursor from 9644 to 10216.
				i += 572;
				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Records 194 to 198 hold Line1S to Line5S, starting at byte 10216. They are kept
				// apart from Line1 to Line5 at records 41 to 45 by their names.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line1S);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 195 at byte 10268.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line2S);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 196 at byte 10320.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line3S);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 197 at byte 10372.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line4S);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}

				package = new byte[52*1];
				Array.Copy (rawPackage, i, package, 0, 52*1);
				i += 52*1;
				// Record 198, the last one read, at byte 10424. A successful copy here requires
				// the package to be at least 10476 bytes long. Bytes after that are never looked
				// at.
				tempField = new YapDigiPrintFormatField (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Line5S);
				BytesToPrintFormatField (package, ref tempField, file.PrintFormatHeight, file.GAP);
				if (tempField.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldStatus.Empty) {
					file.Fields.Add (tempField);
				}
			} catch (Exception ex) {
				// Marks the result instead of rethrowing, so callers must check IsCorrupted. The
				// header values and any fields added before the failure stay on the file.
				file.IsCorrupted = true;
				// Puts the cursor position in front of the exception text. When a record copy
				// fails, i is that record's start offset. When a header byte read fails, i has
				// already been advanced past the failing index by i++, so a 10-byte package
				// reports i: 11.
				file.CorruptedInfo = "i: " + i.ToString () + " - " + ex.ToString ();
			}

			// The same file object is returned on both paths. Success and failure are told apart
			// only by IsCorrupted.
			return file;
		}
	}
}
