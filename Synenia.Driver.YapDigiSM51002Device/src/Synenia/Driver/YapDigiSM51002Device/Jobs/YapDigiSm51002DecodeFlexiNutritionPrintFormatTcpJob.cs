/*
 * Decodes a flexi nutrition print format reply into a print format file. The layout is a four-byte
 * print format number, four header bytes that are passed over, then 74 eight-byte field records in
 * one fixed order. ProcessJob owns the read cursor and hands it by reference to the private
 * helper, which copies each eight-byte slice, moves the cursor on, has an inherited overload fill
 * a new field for the given name, and keeps the field only when its status is not StatusNone. Any
 * exception during decoding is caught once, leaving a partly filled file flagged as corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;


namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Decode job for flexi nutrition print formats; it declares no fields and reads the printer's
    /// dot dimensions from the inherited Device.
    /// </summary>
    internal sealed class YapDigiSm51002DecodeFlexiNutritionPrintFormatTcpJob : YapDigiSM51002AbstractDecodeJob
    {
        public YapDigiSm51002DecodeFlexiNutritionPrintFormatTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// A full record needs at least 600 bytes: an 8-byte header plus 74 field records of 8
        /// bytes (592 bytes), the first at offset 8 and the last at offset 592. Bytes after offset
        /// 599 are ignored.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // Created before the try so the catch can flag the same object and keep the fields
            // already added.
            var out1 = new YapDigiFlexiNutritionPrintFormatFile();
            var i = 0;

            try
            {
                byte[] tempBytes;

                tempBytes = new byte[4];
                tempBytes[0] = bytes[i++];
                tempBytes[1] = bytes[i++];
                tempBytes[2] = bytes[i++];
                tempBytes[3] = bytes[i++];

                // Offsets 0 to 3 hold the print format number, passed through BCDToInt.
                out1.PrintFormatNumber = tempBytes.BCDToInt();

                // Offsets 4 and 5 are read and thrown away, which also fails early if the buffer
                // is shorter than six bytes.
                _ = bytes[i++];
                _ = bytes[i++];

                // Offsets 6 and 7 are skipped by moving the cursor without reading them, so there
                // is no bounds check here; a buffer of six or seven bytes fails instead in the
                // first Array.Copy.
                i++;
                i++;



                // Call order is the wire order: each call takes the next eight bytes, so call N
                // reads from offset 8 + 8 × (N − 1). For example, the Title call is the 56th and
                // reads offsets 448 to 455. Reordering, adding or removing a call shifts every
                // later field.
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldBarcode);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldBarcodeHri);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldBarcode2);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldBarcode2Hri);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldText);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldText2);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldImage);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldImage2);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldLabelID);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldWeight);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldUnitPrice);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldMoney);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldData2);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDate);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldHour3);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldData2Reserve);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldSpanish);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldSpanishW);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldSpanishS);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldFat);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldFatSaturated);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldFatUnsaturated);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldCholesterol);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldCarbohydrates);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldCarbohydratesSufar);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldFiber);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldSodium);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldCholine);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldNicotinDisable);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldVitaminA);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldVitaminB1);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldVitaminB2);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldVitaminB6);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldVitaminB12);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldVitaminC);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldVitaminD);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldVitaminE);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldiIprofen);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldBiotin);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldCvitamin);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldClacium);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldChlor);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldChromium);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldFolic);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldIodine);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldIorn);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldMagnesiun);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldManganese);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldMolybdenium);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldNiacin);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldPhosphorus);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldSelenium);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldZinc);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldInulin);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldEnergyEuropeanUnion);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldTitle);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDailyValue);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldNutritionFacts);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableTotalFat);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableSatFat);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableTransFat);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableFibre);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableSugars);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableAddedSugars);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDIsableProtein);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldBasedOn);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableVitaminD);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableCalcium);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableIorn);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisablePotassium);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableVitaminA);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldDisableVitaminC);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldHeader1);
                BytesToPrintFormatField(ref bytes, ref i, ref out1, YapFieldNames.YapFieldHeader2);

            }
            catch (Exception ex)
            {
                // Fields added before the failure stay in the list, so a corrupted file can still
                // hold a partial set.
                out1.IsCorrupted = true;
                // When a field record fails, i is the start offset of that record, because the
                // helper moves i only after a successful copy; a failure in the header reads shows
                // one past the failing byte instead.
                out1.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return out1;
        }

        /// <summary>
        /// Takes exactly eight bytes at i and moves i by 8 through the ref parameter, which is how
        /// the calls walk the buffer in sequence. bytes and printFormat are passed by ref but never
        /// reassigned here; only the cursor needs ref to carry its new value back.
        /// </summary>
        private void BytesToPrintFormatField(ref byte[] bytes, ref int i, ref YapDigiFlexiNutritionPrintFormatFile printFormat, YapFieldNames fieldName)
        {
            var tempBytes = new byte[8];

            // Array.Copy throws when fewer than eight bytes remain from i. Because this happens
            // before i moves, the cursor still marks the start of the short record.
            Array.Copy(bytes, i, tempBytes, 0, 8);

            i += 8;

            // A new field per call, built from fieldName, so no two records share one field
            // instance.
            var field = new YapDigiPrintFormatField(fieldName);

                // The inherited overload gets the raw eight-byte slice, the Flexi field type and
                // the device's horizontal and vertical dot counts, and fills field through ref.
                // Fields whose status stays StatusNone are not added, so Fields can hold fewer
                // than 74 entries. Once any is dropped, a position in the list no longer matches
                // the call order.
                BytesToPrintFormatField(tempBytes, 
                    ref field, YapDigiSMTCPPrintFormatFieldTypes.Flexi, Device.DotsHorizontal, Device.DotsVertical);

            //ha  van a fieldnek státusz megad
            if (field.Status != YapStatusTypes.StatusNone)
                printFormat.Fields.Add(field);
        }
    }
}
