/*
 * Turns one row of a '|'-separated print-format export, already split into string columns, into a
 * YapDigiPrintFormatField. ProcessJob walks the columns with a single cursor i through fifteen
 * fixed positions. The field name read from the first column decides, at each later position,
 * whether the value is parsed into a property, read as a status code, or skipped. Dot counts for
 * position and size are divided by the device's horizontal or vertical dot figures. Any exception
 * during decoding is caught, and the partly filled field is returned marked corrupted, with the
 * cursor value and the exception text attached.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Jobs {
    using System;
    using Synenia.Driver.YapDevice;
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiDPSDevice.Enums;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

    /// <summary>
    /// Decoder job for print-format field rows; the device passed to the constructor supplies the
    /// dot figures used for scaling.
    /// </summary>
    internal sealed class YapDigiDPSDecodePrintFormatFieldCsvJob : YapDigiDPSAbstractDecodeCsvJob {
        /// <summary>
        /// Separator character this job hands to its base CSV job.
        /// </summary>
        public override char Separator {
            get { return '|'; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public YapDigiDPSDecodePrintFormatFieldCsvJob( YapDigiAbstractDevice device ) : base( device ) {
        }

        /// <summary>
        /// Returns a field object on every path, because any failure is recorded on the object
        /// instead of being thrown. The cursor i advances exactly once per column on every branch,
        /// so a given index means the same column for all field kinds. A complete row therefore
        /// needs at least 15 columns (indices 0 to 14), and any columns beyond that are ignored.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob( string[] fields ) {
            var f = new YapDigiPrintFormatField();
            // Cursor into fields, also reported in CorruptedInfo. Because fields[i++] increments
            // before the array access and the parse run, on failure i is one past the failing
            // column.
            int i = 0;
            Int32 t_Int32;

            try {
                // Column 0 holds the numeric DPS field code, which is cast to the enum and mapped
                // to the common field name. A cast to an enum does not reject undefined numbers,
                // so any integer passes the cast itself.
                f.Fieldname  = this.GetFieldName( ( YapDigiDPSFieldNames ) Int32.Parse( fields[ i++ ] ) );
                // Columns 1 and 2 hold positions in dots, scaled by the device's dot figures. For
                // example, a raw X of 240 with DotsHorizontal 8 gives 240 / 8 = 30.
                f.X          = Int32.Parse( fields[ i++ ] ) / this.Device.DotsHorizontal;
                f.Y          = Int32.Parse( fields[ i++ ] ) / this.Device.DotsVertical;

                // Column 3 is the width. For Barcode128auto the column is skipped and Width stays
                // unset, but it is still consumed so later indices stay aligned.
                if ( f.Fieldname == YapFieldNames.Barcode128auto ) {
                    i++;

                } else {
                    f.Width = Int32.Parse( fields[ i++ ] ) / this.Device.DotsHorizontal;
                }

                // Column 4 is the height, skipped for the four date and time kinds.
                switch ( f.Fieldname ) {
                    case YapFieldNames.Date:
                    case YapFieldNames.Time:
                    case YapFieldNames.FullDate:
                    case YapFieldNames.Weekday:
                        i++;

                        break;

                    default:
                        f.Height = Int32.Parse( fields[ i++ ] ) / this.Device.DotsVertical;

                        break;
                }

                t_Int32 = 0;

                // Column 5 holds a different attribute per field kind: a font size code, a letter
                // size read through GetLetter2Size, a status code, a frame thickness, or nothing.
                switch ( f.Fieldname ) {
                    case YapFieldNames.Text:                            // fallthrough
                    case YapFieldNames.ReversedText:                    // fallthrough
                    case YapFieldNames.Picture:                         // fallthrough
                    case YapFieldNames.FilledBox:                       // fallthrough
                    case YapFieldNames.Barcode128a:                     // fallthrough
                    case YapFieldNames.Date:                            // fallthrough
                    case YapFieldNames.Barcode128b:                     // fallthrough
                    case YapFieldNames.Time:                            // fallthrough
                    case YapFieldNames.ReversedBarcode128b:             // fallthrough
                    case YapFieldNames.Barcode2Of5Iata:                 // fallthrough
                    case YapFieldNames.FullDate:                        // fallthrough
                    case YapFieldNames.Barcode3Of9Nw7:                  // fallthrough
                    case YapFieldNames.Barcode2Of5Interleaved:          // fallthrough
                    case YapFieldNames.Upca:                            // fallthrough
                    case YapFieldNames.Upce:                            // fallthrough
                    case YapFieldNames.Ean13:                           // fallthrough
                    case YapFieldNames.Ean8:                            // fallthrough
                    case YapFieldNames.CodabarMatrix2D:                 // fallthrough
                    case YapFieldNames.CodePdf417:                      // fallthrough
                    case YapFieldNames.Weekday:
                        // For text, picture, plain barcode and date/time kinds, the code is cast
                        // to the DPS font-size enum and translated by GetFontSize.
                        f.CharacterSize = this.GetFontSize( ( YapDigiDPSFontSizeTypes ) Int32.Parse( fields[ i++ ] ) );

                        break;

                    case YapFieldNames.Counter:                         // fallthrough
                    case YapFieldNames.PreparedData:                    // fallthrough
                    case YapFieldNames.LogicalData:                     // fallthrough
                    case YapFieldNames.LogicalPreparedData:             // fallthrough
                    case YapFieldNames.EanDivide:                       // fallthrough
                    case YapFieldNames.DataMatrix:                      // fallthrough
                    case YapFieldNames.BarcodeFitIATA:                  // fallthrough
                    case YapFieldNames.BarcodeUCC128m:                  // fallthrough
                    case YapFieldNames.SscC:                            // fallthrough
                    case YapFieldNames.QrCode:                          // fallthrough
                    case YapFieldNames.Gs1DataBarLimited:               // fallthrough
                    case YapFieldNames.Async:                           // fallthrough
                    case YapFieldNames.Analogic:                        // fallthrough
                    case YapFieldNames.BarcodeAztecUser: {
                        f.CharacterSize = this.GetLetter2Size( Int32.Parse( fields[ i++ ] ) );

                        break;
                    }

                    case YapFieldNames.StatBarcode128:                  // fallthrough
                    case YapFieldNames.StatEan13:                       // fallthrough
                    case YapFieldNames.StatEan8:                        // fallthrough
                    case YapFieldNames.StatUpca:                        // fallthrough
                    case YapFieldNames.StatUpce:                        // fallthrough
                    case YapFieldNames.StatInterleaved2Of5:             // fallthrough
                    case YapFieldNames.StatIata2Of5:                    // fallthrough
                    case YapFieldNames.StatMatrix2Of5:                  // fallthrough
                    case YapFieldNames.Stat3Of9Nw7:                     // fallthrough
                    case YapFieldNames.StatExadecimal:                  // fallthrough
                    case YapFieldNames.StatBidimentional:               // fallthrough
                    case YapFieldNames.Ean128Stat:                      // fallthrough
                    case YapFieldNames.StatIata2Of5Pdf:                 // fallthrough
                    case YapFieldNames.StatPostNet:                     // fallthrough
                    case YapFieldNames.StatKodabar:                     // fallthrough
                    case YapFieldNames.StatFedEx:                       // fallthrough
                    case YapFieldNames.StatDataMatrix:                  // fallthrough
                    case YapFieldNames.StatPdf417Code2d:                // fallthrough
                    case YapFieldNames.StatAztec:                       // fallthrough
                    case YapFieldNames.StatMaxiCode:                    // fallthrough
                    case YapFieldNames.StatNumberQrCode:                // fallthrough
                    case YapFieldNames.StatNumberDatalogic2Of5:         // fallthrough
                    case YapFieldNames.StatCode93:                      // fallthrough
                    case YapFieldNames.StatGs1DataBar:                  // fallthrough
                    case YapFieldNames.StatMicroPdf417:                 // fallthrough
                    case YapFieldNames.StatPharmaCode:                  // fallthrough
                    case YapFieldNames.StatText:                        // fallthrough
                    case YapFieldNames.StatReversedText:                // fallthrough
                    case YapFieldNames.StatNumber:                      // fallthrough
                    case YapFieldNames.StatReversedNumber: {
                        // For statistic kinds the column is a status code, mapped as 1 to Option1,
                        // 2 to Option0 and 3 to Option2. For example, a raw 2 gives Option0, not
                        // Option2.
                        t_Int32 = Int32.Parse( fields[ i++ ] );

                        switch ( t_Int32 ) {
                            case 1:
                                f.Status = YapStatusTypes.Option1;

                                break;
                            case 2:
                                f.Status = YapStatusTypes.Option0;

                                break;
                            case 3:
                                f.Status = YapStatusTypes.Option2;

                                break;

                            default:
                                // Any status code other than 1, 2 or 3 sets no status. Only the
                                // status column already read is consumed.
                                break;
                        }

                        break;
                    }

                    case YapFieldNames.DigitCode:                       // fallthrough
                    case YapFieldNames.MaterialCode: {
                        // Only code 1 sets Option1; any other number leaves Status as it was. A
                        // non-numeric value still throws and lands in the catch.
                        t_Int32 = Int32.Parse( fields[ i++ ] );

                        if ( t_Int32 == 1 ) {
                            f.Status = YapStatusTypes.Option1;
                        }

                        break;
                    }

                    case YapFieldNames.Box:                     // fallthrough
                    case YapFieldNames.Bar25:                   // fallthrough
                    case YapFieldNames.Bar50:                   // fallthrough
                    case YapFieldNames.Bar75:                   // fallthrough
                    case YapFieldNames.Bar100:                  // fallthrough
                    case YapFieldNames.Bar150:                  // fallthrough
                    case YapFieldNames.Bar200:                  // fallthrough
                    case YapFieldNames.Bar300:                  // fallthrough
                    case YapFieldNames.BarInverted25:           // fallthrough
                    case YapFieldNames.BarInverted50: {
                        // Box and bar kinds keep column 5 as the raw frame thickness, with no dot
                        // scaling.
                        f.ThicknessFrame = Int32.Parse( fields[ i++ ] );

                        break;
                    }

                    default: {
                        // Kinds not listed above, including Barcode128auto, skip column 5.
                        i++;

                        break;
                    }
                }

                // Columns 6 and 7 are consumed without being decoded.
                i++;                                            // Miscellaneous
                i++;                                            // Miscellaneous

                // Column 8 is the angle code, cast to the DPS angle enum and mapped through
                // GetAngleType. Column 9, right after it, is skipped.
                f.Angle         = this.GetAngleType( ( YapDigiDPSAngleTypes ) Int32.Parse( fields[ i++ ] ) );
                i++;

                // Column 10 is the digit count, kept only for text, picture and fixed barcode
                // kinds. The date and time kinds are not in this list and get NumberDigits from
                // column 13 instead.
                switch ( f.Fieldname ) {
                    case YapFieldNames.Text:                    // fallthrough
                    case YapFieldNames.ReversedText:            // fallthrough
                    case YapFieldNames.Picture:                 // fallthrough
                    case YapFieldNames.FilledBox:               // fallthrough
                    case YapFieldNames.Barcode128a:             // fallthrough
                    case YapFieldNames.Barcode2Of5Iata:         // fallthrough
                    case YapFieldNames.Barcode3Of9Nw7:          // fallthrough
                    case YapFieldNames.Barcode2Of5Interleaved:  // fallthrough
                    case YapFieldNames.Upca:                    // fallthrough
                    case YapFieldNames.Upce:                    // fallthrough
                    case YapFieldNames.Ean13:                   // fallthrough
                    case YapFieldNames.Ean8:                    // fallthrough
                    case YapFieldNames.CodabarMatrix2D:         // fallthrough
                    case YapFieldNames.CodePdf417: {
                        f.NumberDigits = Int32.Parse( fields[ i++ ] );

                        break;
                    }

                    default:
                        i++;

                        break;
                }

                // Column 11 is consumed without being decoded.
                i++;                                            // Miscellaneous

                // Column 12 is the text number, read only for the four statistic text and number
                // kinds; every other kind skips it.
                switch ( f.Fieldname ) {
                    case YapFieldNames.Barcode128auto: {
                        i++;

                        break;
                    }

                    case YapFieldNames.StatText:                // fallthrough
                    case YapFieldNames.StatReversedText:        // fallthrough
                    case YapFieldNames.StatNumber:              // fallthrough
                    case YapFieldNames.StatReversedNumber: {
                        f.TextNumber = Int32.Parse( fields[ i++ ] );

                        break;
                    }

                    default: {
                        i++;

                        break;
                    }
                }

                switch ( f.Fieldname ) {
                    case YapFieldNames.Date:                // fallthrough
                    case YapFieldNames.Time:                // fallthrough
                    case YapFieldNames.FullDate:            // fallthrough
                    case YapFieldNames.Weekday: {
                        // For date and time kinds, column 13 is a flag where 1 selects 4 digits
                        // and any other number, such as 0 or 5, selects 2.
                        if ( Int32.Parse( fields[ i++ ] ) == 1 ) {
                            f.NumberDigits = 4;

                        } else {
                            f.NumberDigits = 2;
                        }

                        break;
                    }

                    default: {
                        i++;

                        break;
                    }
                }

                // Column 14, the last one read, is converted by GetLetter1Size into CharacterSize.
                f.CharacterSize = this.GetLetter1Size( Int32.Parse( fields[ i++ ] ) );

            } catch ( Exception e ) {
                // Catches every exception type. That includes a short row
                // (IndexOutOfRangeException), non-numeric text (FormatException) and numbers
                // outside the Int32 range (OverflowException). Properties set before the failure
                // keep their values. For example, if the height column reads "x", i is already 5
                // when the message is built.
                f.IsCorrupted     = true;
                f.CorruptedInfo   = "i: "  + i.ToString() + " - " + e.ToString();
            }

            // The same object is returned whether decoding finished or stopped early. IsCorrupted
            // set to true marks the partial case, and this method never sets it to false.
            return f;
        }
    }
}
