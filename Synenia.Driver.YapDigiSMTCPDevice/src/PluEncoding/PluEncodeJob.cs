/*
 * Serializes one PLU record into a caller-supplied byte buffer, in the layout expected by the
 * device this job was built with. ProcessJob writes the PLU number and reserves the length and
 * status positions. It then appends fixed fields and optional ones; which optional fields appear
 * depends on flag bytes it computes from the PLU file, and the text blocks come last. Some layouts
 * also vary with the device type string and specifications of base.Device. Once the body is
 * complete, it backfills the two-byte record length and the five status bytes, and the ref offset
 * ends just past the record.
 */
namespace PluEncoding
{
    #region Using Directives

    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
    using Synenia.Driver.YapDigiFiles.Enums;

    using System;
    using System.Linq;
    using Synenia.Driver.YapDigiDevice.Enums;

    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
    // The discount day and type enums of the PLU file, under the names this job uses.
    using YapDaysOfTheWeek = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapDiscountDays;
    using YapDiscountTypeField = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapDiscountTypes;

    #endregion

    /// <summary>
    /// Encodes a single PLU file per ProcessJob call. All number and text conversions (IntToBCD,
    /// DoubleToBCD, StringToBCD, StringToBytes, IntToHexBigEndian) and the GetLabelType,
    /// GetBarcodeFormatType and GetFontSize lookups are inherited members called through base or
    /// unqualified. Every device-specific choice goes through base.Device.
    /// </summary>
    internal sealed class PluEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        #region Constructors

        /// <summary>
        /// Hands the device to the base constructor; ProcessJob later reads base.Device.DeviceType
        /// and base.Device.Specifications to pick field widths and which optional blocks are
        /// written.
        /// </summary>
        public PluEncodeJob ( YapDigiAbstractDevice device ) : base( device )
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The file must be a PLU file, and buffer must already be large enough for the whole
        /// record starting at offset, since the array is indexed but never grown or replaced here.
        /// On return, offset points just past the record. Bytes that are skipped rather than
        /// written keep whatever the buffer held before, so a caller needing zero padding must
        /// supply a zeroed buffer.
        /// </summary>
        public override void ProcessJob(
            YapDigiAbstractFile file,
            ref byte[] buffer,
            ref int offset )
        {
            // The as-cast gives null for any other file type, and the first property read below
            // would then throw a NullReferenceException.
            YapDigiPLUFile pluFile = file as YapDigiPLUFile;

            // Kept so the length field and the status bytes can be addressed relative to the
            // record start after offset has moved on. The record length is also computed from it
            // at the end.
            int startOffset = offset;

            // These flag variables all start at zero and only ever gain bits through |=. Each one
            // controls whether an optional field is written further down, so a flag must be set
            // before the write that tests it. The exceptions are the status flags patched in at
            // the end.
            YapPLUStatus_1stByte status1st = 0;
            YapPLUStatus_2ndByte status2nd = 0;

            YapPLUStatus2_1stByte status2First = 0;
            YapPLUStatus2_2ndByte status2Second = 0;
            YapPLUStatus2_3rdByte status2Third = 0;

            YapPLUStatusB_1stByte statusBFirst = 0;
            YapPLUStatusB_2ndByte statusBSecond = 0;

            YapPLUStatus2B_1stByte status2BFirst = 0;
            YapPLUStatus2B_2ndByte status2BSecond = 0;
            YapPLUStatus2B_3rdByte status2BThird = 0;
            YapPLUStatus2B_4thByte status2BFourth = 0;
            YapPLUStatus2B_5thByte status2BFifth = 0;
            YapPLUStatus2B_6thByte status2BSixth = 0;
            YapPLUStatus2B_7thByte status2BSeventh = 0;
            YapPLUStatus2B_8thByte status2BEighth = 0;

            // The PLU number goes out as four BCD bytes at record positions 0 to 3.
            byte[] bytes = base.IntToBCD( pluFile.PLUNumber, 4 );

            buffer[ offset++ ] = ( byte )bytes[ 0 ];
            buffer[ offset++ ] = ( byte )bytes[ 1 ];
            buffer[ offset++ ] = ( byte )bytes[ 2 ];
            buffer[ offset++ ] = ( byte )bytes[ 3 ];

            // Positions 4 and 5 hold the record length, which is unknown until the body is
            // written; lengthOffset remembers where to put it.
            int lengthOffset = offset;

            offset += 2;

            // This is the only plain assignment to status1st, so it must stay ahead of every |= on
            // that variable; moving it later would erase flags already set.
            if ( !pluFile.IsWeighted )
            {
                status1st = YapPLUStatus_1stByte.PLUNotWeightManaged;
            }

            // A SellByDate of -1 or below means no date. The 1st-byte flag is set on both
            // branches, but only the status2Third flag makes the two-byte date value appear in the
            // body, so that flag alone decides the record length here.
            if ( pluFile.SellByDate > -1 )
            {
                status1st |= YapPLUStatus_1stByte.SellByDate;
                status2nd |= YapPLUStatus_2ndByte.SellByDateSet;
                status2Third |= YapPLUStatus2_3rdByte.SetSellByDateInLabel;
            }
            else
            {
                status1st |= YapPLUStatus_1stByte.SellByDate;
            }

            // Same scheme as the sell-by date, but absence is judged from SellByTime.Hours alone.
            // A negative hour means no time, and then no time bytes are written.
            if ( pluFile.SellByTime.Hours > -1 )
            {
                status1st |= YapPLUStatus_1stByte.SellByTime;
                status2nd |= YapPLUStatus_2ndByte.SellByTimeSet;
                status2Third |= YapPLUStatus2_3rdByte.SetSellByTimeInLabel;
            }
            else
            {
                status1st |= YapPLUStatus_1stByte.SellByTime;
            }

            // The used-by and packed dates have no else branch; with a value of -1 or below,
            // neither the status flag nor the body field is produced.
            if ( pluFile.UsedByDate > -1 )
            {
                status1st |= YapPLUStatus_1stByte.SetUsedByDateInLabel;
                status2Third |= YapPLUStatus2_3rdByte.SetUsedByDateInLabel;
            }

            if ( pluFile.PackedDate > -1 )
            {
                status1st |= YapPLUStatus_1stByte.SetPackedDateInLabel;
                status2Third |= YapPLUStatus2_3rdByte.SetPackedDateInLabel;
            }

            // As with the sell-by time, the PackedTime 1st-byte flag is set either way, and only
            // SetPackedTimeInLabel in status2Third controls the two time bytes written later.
            if ( pluFile.PackedTime.Hours > -1 )
            {
                status1st |= YapPLUStatus_1stByte.PackedTime;
                status1st |= YapPLUStatus_1stByte.SetPackedTimeInLabel;
                status2Third |= YapPLUStatus2_3rdByte.SetPackedTimeInLabel;
            }
            else
            {
                status1st |= YapPLUStatus_1stByte.PackedTime;
            }

            // The image flag depends only on the list being non-empty, yet the image writer below
            // indexes fixed positions (up to 9 or up to 4). The list must therefore hold enough
            // entries whenever it has any.
            if ( pluFile.Images.Count > 0 )
            {
                status2Third |= YapPLUStatus2_3rdByte.SetImageNumbersInLabel;
            }

            // This flag is set unconditionally, so the statusB and status2B block further down is
            // written for every record.
            status2Third |= YapPLUStatus2_3rdByte.SetPrintDateInLabel;

            // Nutrition flags are raised only for one device type. Here and at the two later
            // checks of the same string, other device types never get the nutrition header or
            // field blocks, even when nutrition fields exist.
            if ( pluFile.Nutritions.Fields.Count > 0 )
            {
                if ( base.Device.DeviceType == "SM5500" )
                {
                    status2nd |= YapPLUStatus_2ndByte.NutrionInformation;
                }
            }

            // Leaves the remaining status-1 bytes for later. Together with the six bytes written
            // above, and the three skipped at the next step, this puts the five status bytes at
            // positions 6 to 10 of the record, matching the writes at the end of the method.
            offset += 2;

            // These four flags are always on, matching the unit price, barcode format, barcode
            // data and main group code that are written for every record.
            status2First = YapPLUStatus2_1stByte.SetPLUUnitPriceInLabel | YapPLUStatus2_1stByte.BarcodeFormatNbr | YapPLUStatus2_1stByte.BarcodeData | YapPLUStatus2_1stByte.MainGroupCode;

            // A Label2Format of 0 means no second label; then no second label byte is written, and
            // every later field sits one byte earlier.
            if ( pluFile.Label2Format != 0 )
            {
                status2First |= YapPLUStatus2_1stByte.SecondLabelNbr;
            }

            // Cost, tare and quantity are included only when positive; zero and negative values
            // leave both the flag and the body field out.
            if ( pluFile.Cost > 0.00 )
            {
                status2First |= YapPLUStatus2_1stByte.SetPLUCostPriceInLabel;
            }

            if ( pluFile.PLUTare > 0 )
            {
                status2First |= YapPLUStatus2_1stByte.PLUTareInUnits;
            }

            if ( pluFile.Quantity > 0 )
            {
                status2First |= YapPLUStatus2_1stByte.SetQuantityInLabel;
            }

            // Any symbol type other than NoSymbol adds a one-byte symbol field after the quantity.
            if ( pluFile.QuantitySymbolType != YapQuantitySymbolTypes.NoSymbol )
            {
                status2Second |= YapPLUStatus2_2ndByte.QuantitySymbolType;
            }

            // Any discount type other than NoDiscount adds the 30-byte discount block that follows
            // the linked texts.
            if ( pluFile.Discount.DiscountType != YapDiscountTypeField.NoDiscount )
            {
                status2Second |= YapPLUStatus2_2ndByte.UsingDiscountSystem;
            }

            // A positive linked ingredient number adds one BCD byte after the quantity symbol.
            if ( pluFile.LinkedIngredientNumber > 0 )
            {
                status2Second |= YapPLUStatus2_2ndByte.LinkedIngredient;
            }

            if ( pluFile.Nutritions.Fields.Count > 0 )
            {
                if ( base.Device.DeviceType == "SM5500" )
                {
                    status2Second |= YapPLUStatus2_2ndByte.SpecificNutritionNumber;
                }
            }

            // Skips the three status2 positions, so after this offset is at record position 11.
            // Together with the length and status-1 skips, this keeps positions 6 to 10 free for
            // the final status writes.
            offset += 3;
            // The unit price takes positions 11 to 14 as four BCD bytes, and the first label type
            // follows at position 15.
            bytes = base.DoubleToBCD( pluFile.UnitPrice, 4 );

            buffer[ offset++ ] = ( byte )bytes[ 0 ];
            buffer[ offset++ ] = ( byte )bytes[ 1 ];
            buffer[ offset++ ] = ( byte )bytes[ 2 ];
            buffer[ offset++ ] = ( byte )bytes[ 3 ];
            buffer[ offset++ ] = ( byte )GetLabelType( pluFile.Label1Format );

            // The second label byte is present only when its flag was set above. For the two
            // device types named in the condition, the GetLabelType value is written as is; for
            // every other type, 16 is subtracted first. For example, a value of 20 would be sent
            // as 4.
            if ( ( status2First & YapPLUStatus2_1stByte.SecondLabelNbr ) != 0 )
            {
                if ((base.Device.DeviceType == "SM5500") || ( base.Device.DeviceType == "SM780"))
                {
                    buffer[ offset++ ] = ( byte )GetLabelType( pluFile.Label2Format );
                }
                else
                {
                    buffer[offset++] = (byte)((byte)GetLabelType(pluFile.Label2Format) - 16);
                }
            }

            // Barcode format and barcode data are always written, because their status2First flags
            // are always set.
            buffer[ offset++ ] = ( byte )GetBarcodeFormatType( pluFile.BarcodeFormat );

            // BarcodeRightSide is appended as its integer value to EANData, and the combined text
            // is packed into seven BCD bytes.
            bytes = base.StringToBCD( pluFile.EANData + ( int )pluFile.BarcodeRightSide, 7 );

            buffer[ offset++ ] = ( byte )bytes[ 0 ];
            buffer[ offset++ ] = ( byte )bytes[ 1 ];
            buffer[ offset++ ] = ( byte )bytes[ 2 ];
            buffer[ offset++ ] = ( byte )bytes[ 3 ];
            buffer[ offset++ ] = ( byte )bytes[ 4 ];
            buffer[ offset++ ] = ( byte )bytes[ 5 ];
            buffer[ offset++ ] = ( byte )bytes[ 6 ];

            // Main group code: two BCD bytes, always present.
            bytes = base.IntToBCD( pluFile.MainGroupCode, 2 );

            buffer[ offset++ ] = ( byte )bytes[ 0 ];
            buffer[ offset++ ] = ( byte )bytes[ 1 ];

            // The optional date and time fields follow in a fixed order: sell-by date, sell-by
            // time, used-by date, packed date, packed time. Each is two bytes and is gated by its
            // status2Third flag, so reordering these blocks would shift every later field.
            if ( ( status2Third & YapPLUStatus2_3rdByte.SetSellByDateInLabel ) != 0 )
            {
                bytes = base.IntToBCD( pluFile.SellByDate, 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            if ( ( status2Third & YapPLUStatus2_3rdByte.SetSellByTimeInLabel ) != 0 )
            {
                // The time is built as four digits, HHmm, each part padded to two digits with D2.
                // For example, 9 hours and 5 minutes becomes "0905", which is then packed into two
                // BCD bytes.
                bytes = base.StringToBCD( string.Concat( string.Format( "{0:D2}", pluFile.SellByTime.Hours ), string.Format( "{0:D2}", pluFile.SellByTime.Minutes ) ), 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            if ( ( status2Third & YapPLUStatus2_3rdByte.SetUsedByDateInLabel ) != 0 )
            {
                bytes = base.IntToBCD( pluFile.UsedByDate, 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            if ( ( status2Third & YapPLUStatus2_3rdByte.SetPackedDateInLabel ) != 0 )
            {
                bytes = base.IntToBCD( pluFile.PackedDate, 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            // Packed time uses the same four-digit HHmm packing as the sell-by time above.
            if ( ( status2Third & YapPLUStatus2_3rdByte.SetPackedTimeInLabel ) != 0 )
            {
                bytes = base.StringToBCD( string.Concat( string.Format( "{0:D2}", pluFile.PackedTime.Hours ), string.Format( "{0:D2}", pluFile.PackedTime.Minutes ) ), 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            // Cost takes four BCD bytes from a double; tare and quantity take two BCD bytes each
            // from integers. All three depend on the positive-value checks made earlier.
            if ( ( status2First & YapPLUStatus2_1stByte.SetPLUCostPriceInLabel ) != 0 )
            {
                bytes = base.DoubleToBCD( pluFile.Cost, 4 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
                buffer[ offset++ ] = ( byte )bytes[ 2 ];
                buffer[ offset++ ] = ( byte )bytes[ 3 ];
            }

            if ( ( status2First & YapPLUStatus2_1stByte.PLUTareInUnits ) != 0 )
            {
                bytes = base.IntToBCD( pluFile.PLUTare, 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            if ( ( status2First & YapPLUStatus2_1stByte.SetQuantityInLabel ) != 0 )
            {
                bytes = base.IntToBCD( pluFile.Quantity, 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            // The quantity symbol type's enum value is packed into a single BCD byte.
            if ( ( status2Second & YapPLUStatus2_2ndByte.QuantitySymbolType ) != 0 )
            {
                buffer[ offset++ ] = base.IntToBCD( ( int )pluFile.QuantitySymbolType, 1 )[ 0 ];
            }

            if ( ( status2Second & YapPLUStatus2_2ndByte.LinkedSpecialMessage ) != 0 )
            {
                buffer[ offset++ ] = base.IntToBCD( pluFile.LinkedSpecialMessageNumber, 1 )[ 0 ];
            }

            // The linked ingredient number is packed into one BCD byte.
            if ( ( status2Second & YapPLUStatus2_2ndByte.LinkedIngredient ) != 0 )
            {
                buffer[ offset++ ] = base.IntToBCD( pluFile.LinkedIngredientNumber, 1 )[ 0 ];
            }

            // The production place byte is written here, but the SetProductionPlaceNumberInLabel
            // flag is only added to status2Third afterwards. It reaches the device only through
            // the final write at record position 10.
            if ( pluFile.ProductionPlaceNumber > 0 )
            {
                buffer[ offset++ ] = ( byte )pluFile.ProductionPlaceNumber;
                status2Third |= YapPLUStatus2_3rdByte.SetProductionPlaceNumberInLabel;
            }

            // Image numbers take ten bytes in every branch, either as ten one-byte values or as
            // five two-byte values. The entries read are fixed: Images[0] to Images[9], or
            // Images[0] to Images[4].
            if ( ( status2Third & YapPLUStatus2_3rdByte.SetImageNumbersInLabel ) != 0 )
            {
                if ( ( base.Device.DeviceType == "SM5500" ) || ( base.Device.DeviceType == "SM780" ) )
                {
                    // For the two device types in the condition, a specifications lookup decides
                    // the width. When that lookup reports 1, ten images go out at one BCD byte
                    // each; otherwise only five images go out at two BCD bytes each.
                    if ( base.Device.Specifications.HasValue( "141C022", 1 ) )
                    {
                        for ( int index = 0; index < 10; index++ )
                        {
                            buffer[ offset++ ] = base.IntToBCD( pluFile.Images[ index ], 1 )[ 0 ];
                        }
                    }
                    else
                    {
                        for ( int index = 0; index < 5; index++ )
                        {
                            bytes = base.IntToBCD( pluFile.Images[ index ], 2 );

                            buffer[ offset++ ] = ( byte )bytes[ 0 ];
                            buffer[ offset++ ] = ( byte )bytes[ 1 ];
                        }

                        // In the five-image layout, entries from index 5 onward are not encoded.
                        // If any of them is non-zero, a message is written to standard error, and
                        // encoding still continues.
                        if ( pluFile.Images.Skip( 5 ).Any( image => image != 0 ) )
                        {
                            Console.Error.WriteLine( "Uwaga: Obrazki 5-10 nie zostaly przypisane do PLU" );
                        }
                    }
                }
                else
                {
                    // All other device types always use ten one-byte image numbers.
                    for ( int index = 0; index < 10; index++ )
                    {
                        buffer[ offset++ ] = base.IntToBCD( pluFile.Images[ index ], 1 )[ 0 ];
                    }
                }
            }

            // Always entered, because SetPrintDateInLabel is set unconditionally above. The block
            // writes twelve bytes: two statusB bytes, two zero bytes and eight status2B positions.
            if ( ( status2Third & YapPLUStatus2_3rdByte.SetPrintDateInLabel ) != 0 )
            {
                // statusBFirst and statusBSecond are never changed in this method, so these two
                // positions carry their initial zero values.
                buffer[ offset++ ] = ( byte )statusBFirst;
                buffer[ offset++ ] = ( byte )statusBSecond;

                buffer[ offset++ ] = 0;
                buffer[ offset++ ] = 0;

                // Each status2B flag set in this block controls a field written after the block,
                // so all of them must be decided before the status2B bytes are written.
                if ( pluFile.Discount.DiscountDays != YapDaysOfTheWeek.None )
                {
                    status2BFirst |= YapPLUStatus2B_1stByte.SetPLUDiscountDays;
                }

                // Both customer message flags are always on, so the BeefLabeling byte and the
                // two-byte traceability number appear in every record.
                status2BSecond |= YapPLUStatus2B_2ndByte.SetLinkedCustomerMessage | YapPLUStatus2B_2ndByte.SetLinkedTextCustomerMessage;

                if ( pluFile.PercentageTare > 0 )
                {
                    status2BSecond |= YapPLUStatus2B_2ndByte.LinkedPercentageTare;
                }

                // The first limit counts only above -126 and the second only below 126; values at
                // or beyond these bounds omit the corresponding two-byte temperature field.
                if ( pluFile.StorageTemperatureFirstLimit > -126 )
                {
                    status2BThird |= YapPLUStatus2B_3rdByte.StorageTemperatureFirstLimit;
                }

                if ( pluFile.StorageTemperatureSecondLimit < 126 )
                {
                    status2BThird |= YapPLUStatus2B_3rdByte.StorageTemperatureSecondLimit;
                }

                // Each multi-barcode that is not null adds a fixed 51-byte field later: a type
                // byte, 49 data bytes and a code byte.
                if ( pluFile.MultiBarcode1 != null )
                {
                    status2BThird |= YapPLUStatus2B_3rdByte.SetMultiBarcode1;
                }

                if ( pluFile.MultiBarcode2 != null )
                {
                    status2BThird |= YapPLUStatus2B_3rdByte.SetMultiBarcode2;
                }

                // Up to five linked texts use the 4th-byte flag and five one-byte slots. Six or
                // more use the 6th-byte flag and up to sixteen four-byte slots. For example, three
                // texts fill three of the five short slots.
                if ( pluFile.LinkedTexts.Count > 0 )
                {
                    if ( pluFile.LinkedTexts.Count > 5 )
                    {
                        status2BSixth |= YapPLUStatus2B_6thByte.SetLinkedTexts;
                    }
                    else
                    {
                        status2BFourth |= YapPLUStatus2B_4thByte.SetLinkedTexts;
                    }
                }

                // The linked nutrition number is flagged only for the device type that also gets
                // the eighth status2B byte; its four bytes go at the very end of the record.
                if ( pluFile.LinkedNutritionNumber > 0 )
                {
                    if ( base.Device.DeviceType == "SM51002" )
                    {
                        status2BEighth |= YapPLUStatus2B_8thByte.SpecificNutritionNumber;
                    }
                }

                if ( pluFile.Nutritions.Fields.Count > 0 )
                {
                    if ( base.Device.DeviceType == "SM5500" )
                    {
                        status2BSixth |= YapPLUStatus2B_6thByte.NutritionFields;
                    }
                }

                // A positive container table number adds four BCD bytes after the text blocks.
                if ( pluFile.ContainerTableNumber > 0 )
                {
                    status2BSeventh |= YapPLUStatus2B_7thByte.LinkedContainerTable;
                }

                // Eight positions are always consumed here. For one device type, the eighth byte
                // carries status2BEighth; for all others it is skipped, so later fields line up
                // the same way.
                buffer[ offset++ ] = ( byte )status2BFirst;
                buffer[ offset++ ] = ( byte )status2BSecond;
                buffer[ offset++ ] = ( byte )status2BThird;
                buffer[ offset++ ] = ( byte )status2BFourth;
                buffer[ offset++ ] = ( byte )status2BFifth;
                buffer[ offset++ ] = ( byte )status2BSixth;
                buffer[ offset++ ] = ( byte )status2BSeventh;
                
                if ( base.Device.DeviceType == "SM51002" )
                {
                    buffer[ offset++ ] = ( byte )status2BEighth;
                }
                else
                {
                    offset++;
                }
            }

            // The discount days value is written as its raw enum byte, not BCD.
            if ( ( status2BFirst & YapPLUStatus2B_1stByte.SetPLUDiscountDays ) != 0 )
            {
                buffer[ offset++ ] = ( byte )pluFile.Discount.DiscountDays;
            }

            // The percentage tare is two BCD bytes and appears only when it is positive.
            if ( ( status2BSecond & YapPLUStatus2B_2ndByte.LinkedPercentageTare ) != 0 )
            {
                bytes = base.IntToBCD( pluFile.PercentageTare, 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            if ( ( status2BSecond & YapPLUStatus2B_2ndByte.SetLinkedCustomerMessage ) != 0 )
            {
                // Convert.ToByte turns BeefLabeling into this single byte; it is written for every
                // record because its flag is always set.
                buffer[ offset++ ] = Convert.ToByte( pluFile.BeefLabeling );
            }

            // Two BCD bytes for TraceabilityNumber, also written for every record.
            if ( ( status2BSecond & YapPLUStatus2B_2ndByte.SetLinkedTextCustomerMessage ) != 0 )
            {
                bytes = base.IntToBCD( pluFile.TraceabilityNumber, 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            // The temperature is encoded as magnitude plus markers. The absolute value is packed
            // into two BCD bytes, 64 is added to the first byte, and 128 more is added when the
            // limit is negative. For example, if the first BCD byte is 0x00, it is sent as 0x40
            // for a positive limit and as 0xC0 for a negative one.
            if ( ( status2BThird & YapPLUStatus2B_3rdByte.StorageTemperatureFirstLimit ) != 0 )
            {
                int temperature;

                bool isNegative = false;

                if ( pluFile.StorageTemperatureFirstLimit < 0 )
                {
                    temperature = Math.Abs( pluFile.StorageTemperatureFirstLimit );
                    isNegative = true;
                }
                else
                {
                    temperature = pluFile.StorageTemperatureFirstLimit;
                    isNegative = false;
                }

                bytes = base.IntToBCD( temperature, 2 );
                // The addition happens on a byte, so the result wraps modulo 256 if the first BCD
                // byte is already large.
                bytes[ 0 ] += 64;
                if ( isNegative )
                {
                    bytes[ 0 ] += 128;
                }

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            // Same encoding as the first limit: magnitude in BCD, 64 added to the first byte, plus
            // 128 for negative values.
            if ( ( status2BThird & YapPLUStatus2B_3rdByte.StorageTemperatureSecondLimit ) != 0 )
            {
                int temperature;
                bool isNegative = false;

                if ( pluFile.StorageTemperatureSecondLimit < 0 )
                {
                    temperature = Math.Abs( pluFile.StorageTemperatureSecondLimit );
                    isNegative = true;
                }
                else
                {
                    temperature = pluFile.StorageTemperatureSecondLimit;
                    isNegative = false;
                }

                bytes = base.IntToBCD( temperature, 2 );
                bytes[ 0 ] += 64;
                if ( isNegative )
                {
                    bytes[ 0 ] += 128;
                }

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
            }

            // The data string is converted by StringToBytes and placed in a fixed 49-byte slot.
            // Longer data is cut to 49 bytes, and shorter data leaves the remaining positions
            // skipped, not zeroed.
            if ( ( status2BThird & YapPLUStatus2B_3rdByte.SetMultiBarcode1 ) != 0 )
            {
                buffer[ offset++ ] = ( byte )pluFile.MultiBarcode1.Type;

                string data = pluFile.MultiBarcode1.Data;

                bytes = base.StringToBytes( data );

                int length = bytes.Length;

                for ( int index = 0; index < 49; index++ )
                {
                    if ( index < length )
                    {
                        buffer[ offset++ ] = bytes[ index ];
                    }
                    else
                    {
                        offset++;
                    }
                }

                buffer[ offset++ ] = ( byte )pluFile.MultiBarcode1.Code;
            }

            // Same 51-byte layout as the first multi-barcode, placed directly after it when both
            // are present.
            if ( ( status2BThird & YapPLUStatus2B_3rdByte.SetMultiBarcode2 ) != 0 )
            {
                buffer[ offset++ ] = ( byte )pluFile.MultiBarcode2.Type;

                string data = pluFile.MultiBarcode2.Data;

                bytes = base.StringToBytes( data );

                int length = bytes.Length;

                for ( int index = 0; index < 49; index++ )
                {
                    if ( index < length )
                    {
                        buffer[ offset++ ] = bytes[ index ];
                    }
                    else
                    {
                        offset++;
                    }
                }

                buffer[ offset++ ] = ( byte )pluFile.MultiBarcode2.Code;
            }

            // Five one-byte BCD slots. Missing texts leave their slots skipped, so the field is
            // always five bytes.
            if ( ( status2BFourth & YapPLUStatus2B_4thByte.SetLinkedTexts ) != 0 )
            {
                int count = pluFile.LinkedTexts.Count;

                for ( int index = 0; index < 5; index++ )
                {
                    if ( index < count )
                    {
                        buffer[ offset++ ] = base.IntToBCD( pluFile.LinkedTexts[ index ], 1 )[ 0 ];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }

            // Sixteen four-byte BCD slots, 64 bytes in all; texts past the sixteenth are dropped.
            // For the two device types excluded here, the flag is still set but no bytes are
            // written.
            if ( ( status2BSixth & YapPLUStatus2B_6thByte.SetLinkedTexts ) != 0 )
            {
                int count = pluFile.LinkedTexts.Count;

                if ( ( base.Device.DeviceType != "SM51001" ) && ( base.Device.DeviceType != "SM51002" ) )
                {
                    for ( int index = 0; index < 16; index++ )
                    {
                        if ( index < count )
                        {
                            bytes = base.IntToBCD( pluFile.LinkedTexts[ index ], 4 );

                            buffer[ offset++ ] = ( byte )bytes[ 0 ];
                            buffer[ offset++ ] = ( byte )bytes[ 1 ];
                            buffer[ offset++ ] = ( byte )bytes[ 2 ];
                            buffer[ offset++ ] = ( byte )bytes[ 3 ];
                        }
                        else
                        {
                            offset += 4;
                        }
                    }
                }
            }

            // The discount block is always 30 bytes: start date, start time, end date, end time,
            // two limit and discount pairs of four bytes each, and one byte each for the discount
            // type and the markdown type.
            if ( ( status2Second & YapPLUStatus2_2ndByte.UsingDiscountSystem ) != 0 )
            {
                // ddMMyy yields six digits for four BCD bytes, and HHmm yields four digits for two
                // BCD bytes.
                bytes = base.StringToBCD( pluFile.Discount.StartDate.ToString( "ddMMyy" ), 4 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
                buffer[ offset++ ] = ( byte )bytes[ 2 ];
                buffer[ offset++ ] = ( byte )bytes[ 3 ];

                bytes = base.StringToBCD( pluFile.Discount.StartDate.ToString( "HHmm" ), 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];

                bytes = base.StringToBCD( pluFile.Discount.EndDate.ToString( "ddMMyy" ), 4 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
                buffer[ offset++ ] = ( byte )bytes[ 2 ];
                buffer[ offset++ ] = ( byte )bytes[ 3 ];

                bytes = base.StringToBCD( pluFile.Discount.EndDate.ToString( "HHmm" ), 2 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];

                // Limits are integers packed by IntToBCD, while the discount amounts are doubles
                // packed by DoubleToBCD; each takes four bytes.
                bytes = base.IntToBCD( pluFile.Discount.FirstLimit, 4 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
                buffer[ offset++ ] = ( byte )bytes[ 2 ];
                buffer[ offset++ ] = ( byte )bytes[ 3 ];

                bytes = base.DoubleToBCD( pluFile.Discount.DiscountForFirstLimit, 4 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
                buffer[ offset++ ] = ( byte )bytes[ 2 ];
                buffer[ offset++ ] = ( byte )bytes[ 3 ];

                bytes = base.IntToBCD( pluFile.Discount.SecondLimit, 4 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
                buffer[ offset++ ] = ( byte )bytes[ 2 ];
                buffer[ offset++ ] = ( byte )bytes[ 3 ];

                bytes = base.DoubleToBCD( pluFile.Discount.DiscountForSecondLimit, 4 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
                buffer[ offset++ ] = ( byte )bytes[ 2 ];
                buffer[ offset++ ] = ( byte )bytes[ 3 ];

                // Discount type and markdown type are enum values, each packed into one BCD byte.
                buffer[ offset++ ] = base.IntToBCD( ( int )pluFile.Discount.DiscountType, 1 )[ 0 ];

                buffer[ offset++ ] = base.IntToBCD( ( int )pluFile.Discount.MarkdownType, 1 )[ 0 ];
            }

            // The nutrition header has a fixed width of 80 bytes. Absent fields are skipped, not
            // dropped, so every later field keeps its position.
            if ( ( status2Second & YapPLUStatus2_2ndByte.SpecificNutritionNumber ) != 0 )
            {
                if ( base.Device.DeviceType == "SM5500" )
                {
                    // The serving size text goes in a 20-byte slot; longer text is cut and shorter
                    // text leaves skipped bytes.
                    string text = pluFile.Nutritions.ServingSize;

                    bytes = base.StringToBytes( text );

                    int length = bytes.Length;

                    for ( int index = 0; index < 20; index++ )
                    {
                        if ( index < length )
                        {
                            buffer[ offset++ ] = bytes[ index ];
                        }
                        else
                        {
                            offset++;
                        }
                    }

                    int servingsDecimals = 0;

                    // The first entry whose FieldName matches is used, so duplicate entries after
                    // it are ignored.
                    YapDigiNutritionField servingsField = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.ServingsPerContainer );
                    
                    if(servingsField!=null)
                    {
                        // The decimal count is the length of the rounded fractional part as text,
                        // minus two for the leading "0." and clamped at zero. For example, 2.5
                        // gives "0.5", so one decimal; 12 gives "0", so -1, clamped to 0. Rounding
                        // to three places caps the count at three.
                        servingsDecimals = ((Math.Round((servingsField.NumericValue % 1), 3)).ToString()).Length - 2;
                        servingsDecimals = (servingsDecimals > 0) ? servingsDecimals : 0;

                        buffer[offset++] = (byte)servingsDecimals;
                    }
                    else
                    {
                        offset++;
                    }

                    // The serving container text goes in a 10-byte slot, padded by skipping and
                    // cut when longer.
                    text = pluFile.Nutritions.ServingContainer;

                    bytes = base.StringToBytes( text );

                    length = bytes.Length;

                    for ( int index = 0; index < 10; index++ )
                    {
                        if ( index < length )
                        {
                            buffer[ offset++ ] = bytes[ index ];
                        }
                        else
                        {
                            offset++;
                        }
                    }

                    int servingSizeDecimals = 0;

                    YapDigiNutritionField servingSizeField = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.ServingSizeNumerical );
                    
                    if(servingSizeField!=null)
                    {
                        servingSizeDecimals = ((Math.Round((servingSizeField.NumericValue % 1), 3)).ToString()).Length - 2;
                        servingSizeDecimals = (servingSizeDecimals > 0) ? servingSizeDecimals : 0;

                        buffer[offset++] = (byte)servingSizeDecimals;
                    }
                    else
                    {
                        offset++;
                    }

                    // The calorie entries are found by field name and unit symbol together, so
                    // kilocalories and kilojoules each get their own two-byte slot. Only the
                    // integer part is sent: 250.7 becomes 250.
                    YapDigiNutritionField field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.TotalCalories && item.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.Kilocalories );

                    if ( field != null )
                    {
                        bytes = base.IntToBCD( ( int )field.NumericValue, 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.TotalCalories && item.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.Kilojoules );

                    if ( field != null )
                    {
                        bytes = base.IntToBCD( ( int )field.NumericValue, 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }

                    // decimals is recomputed for each nutrient before use, so its value never
                    // carries over from the previous field.
                    int decimals = 0;

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.TotalFat );

                    if ( field != null )
                    {
                        decimals = ((Math.Round((field.NumericValue % 1), 3)).ToString()).Length - 2;
                        decimals = (decimals > 0) ? decimals : 0;

                        // The value is scaled by ten to the power of its decimal count and
                        // rounded, so the digits survive the integer BCD packing. For example,
                        // 12.25 gives two decimals and is sent as 1225, followed by the BCD
                        // percentage byte and the raw decimal count.
                        bytes = base.IntToBCD( ( int )Math.Round( field.NumericValue * Math.Pow( 10.0, ( int )decimals ) ), 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                        buffer[ offset++ ] = base.IntToBCD( ( int )field.PercentageValue, 1 )[ 0 ];
                        buffer[ offset++ ] = ( byte )decimals;
                    }
                    else
                    {
                        offset += 4;
                    }

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.TotalCarbohydrate );

                    if ( field != null )
                    {
                        decimals = ((Math.Round((field.NumericValue % 1), 3)).ToString()).Length - 2;
                        decimals = (decimals > 0) ? decimals : 0;

                        bytes = base.IntToBCD( ( int )Math.Round( field.NumericValue * Math.Pow( 10.0, ( int )decimals ) ), 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                        buffer[ offset++ ] = base.IntToBCD( ( int )field.PercentageValue, 1 )[ 0 ];
                        buffer[ offset++ ] = ( byte )decimals;
                    }
                    else
                    {
                        offset += 4;
                    }

                    // Four bytes between total carbohydrate and protein are always skipped.
                    offset += 4;

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.Protein );

                    if ( field != null )
                    {
                        decimals = ((Math.Round((field.NumericValue % 1), 3)).ToString()).Length - 2;
                        decimals = (decimals > 0) ? decimals : 0;

                        bytes = base.IntToBCD( ( int )Math.Round( field.NumericValue * Math.Pow( 10.0, ( int )decimals ) ), 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                        buffer[ offset++ ] = base.IntToBCD( ( int )field.PercentageValue, 1 )[ 0 ];
                        buffer[ offset++ ] = ( byte )decimals;
                    }
                    else
                    {
                        offset += 4;
                    }

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.VitaminA );

                    if ( field != null )
                    {
                        decimals = ((Math.Round((field.NumericValue % 1), 3)).ToString()).Length - 2;
                        decimals = (decimals > 0) ? decimals : 0;

                        bytes = base.IntToBCD( ( int )Math.Round( field.NumericValue * Math.Pow( 10.0, ( int )decimals ) ), 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                        buffer[ offset++ ] = base.IntToBCD( ( int )field.PercentageValue, 1 )[ 0 ];
                        buffer[ offset++ ] = ( byte )decimals;
                    }
                    else
                    {
                        offset += 4;
                    }

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.VitaminC );

                    if ( field != null )
                    {
                        decimals = ((Math.Round((field.NumericValue % 1), 3)).ToString()).Length - 2;
                        decimals = (decimals > 0) ? decimals : 0;

                        bytes = base.IntToBCD( ( int )Math.Round( field.NumericValue * Math.Pow( 10.0, ( int )decimals ) ), 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                        buffer[ offset++ ] = base.IntToBCD( ( int )field.PercentageValue, 1 )[ 0 ];
                        buffer[ offset++ ] = ( byte )decimals;
                    }
                    else
                    {
                        offset += 4;
                    }

                    // Servings and serving size are scaled with the decimal counts worked out and
                    // written earlier, so each value and its decimal byte agree. For example, 2.5
                    // servings is sent as 25 with a decimal byte of 1.
                    if ( servingsField != null )
                    {
                        bytes = base.IntToBCD( ( int )Math.Round( servingsField.NumericValue * Math.Pow( 10.0, ( int )servingsDecimals ) ), 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }

                    if ( servingSizeField != null )
                    {
                        bytes = base.IntToBCD( ( int )Math.Round( servingSizeField.NumericValue * Math.Pow( 10.0, ( int )servingSizeDecimals ) ), 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }

                    // The remaining nutrients are sent as integer parts only, with no percentage
                    // or decimal byte; each missing nutrient leaves two skipped bytes.
                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.TotalSaturatedFat );

                    if ( field != null )
                    {
                        bytes = base.IntToBCD( ( int )field.NumericValue, 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }
                    
                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.Cholesterol );

                    if ( field != null )
                    {
                        bytes = base.IntToBCD( ( int )field.NumericValue, 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.DietaryFiber );

                    if ( field != null )
                    {
                        bytes = base.IntToBCD( ( int )field.NumericValue, 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.TotalSugar );

                    if ( field != null )
                    {
                        bytes = base.IntToBCD( ( int )field.NumericValue, 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.Sodium );

                    if ( field != null )
                    {
                        bytes = base.IntToBCD( ( int )field.NumericValue, 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.Potassium );

                    if ( field != null )
                    {
                        bytes = base.IntToBCD( ( int )field.NumericValue, 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }

                    field = pluFile.Nutritions.Fields.FirstOrDefault( item => item.FieldName == YapNutritionFieldNames.Thiamine );

                    if ( field != null )
                    {
                        bytes = base.IntToBCD( ( int )field.NumericValue, 2 );

                        buffer[ offset++ ] = ( byte )bytes[ 0 ];
                        buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    }
                    else
                    {
                        offset += 2;
                    }
                    // One byte is skipped, and the header ends with a fixed 0x07 byte.
                    offset++;

                    buffer[ offset++ ] = 0x07;
                }
            }

            // This block writes 19 four-byte entries, one per field code counting up from 36, then
            // skips four more bytes, for 80 bytes in all.
            if ( ( status2BSixth & YapPLUStatus2B_6thByte.NutritionFields ) != 0 )
            {
                if ( base.Device.DeviceType == "SM5500" )
                {
                    for ( int fieldCode = 36; fieldCode < 36 + 19; fieldCode++ )
                    {
                        // Fields are matched by the integer value of FieldName, so an entry
                        // appears only if its enum value is one of the 19 codes walked here.
                        YapDigiNutritionField field = pluFile.Nutritions.Fields.FirstOrDefault( item => ( int )item.FieldName == fieldCode );

                        if ( field != null )
                        {
                            // Same decimal count and scaling as the header nutrients. For example,
                            // 3.125 gives three decimals and is sent as 3125.
                            int decimals = ((Math.Round((field.NumericValue % 1), 3)).ToString()).Length - 2;
                            decimals = (decimals > 0) ? decimals : 0;

                            bytes = base.IntToBCD( ( int )Math.Round( field.NumericValue * Math.Pow( 10.0, ( int )decimals ) ), 2 );

                            buffer[ offset++ ] = ( byte )bytes[ 0 ];
                            buffer[ offset++ ] = ( byte )bytes[ 1 ];
                            buffer[ offset++ ] = base.IntToBCD( ( int )field.PercentageValue, 1 )[ 0 ];
                            buffer[ offset++ ] = ( byte )decimals;
                        }
                        else
                        {
                            offset += 4;
                        }
                    }

                    offset += 2;
                    offset += 2;
                }
            }

            // A byte budget shared by the commodity texts, ingredients and special messages. Each
            // separator, font, length and text byte counts against it, and the closing 0x0C of
            // each block does not.
            int remaining = 2855;
            bool hasCommodityTexts = false;

            int commodityTextCount = pluFile.CommodityTexts.Count;

            // A non-empty list always gets the closing 0x0C, even if every entry is empty. The
            // article name flag is set only when at least one text was actually written.
            if ( commodityTextCount > 0 )
            {
                for ( int index = 0; index < commodityTextCount; index++ )
                {
                    YapDigiDeviceString text = pluFile.CommodityTexts[ index ];

                    if ( text.Text != string.Empty )
                    {
                        string content = text.Text;

                        bytes = base.StringToBytes( content );

                        int length = bytes.Length;

                        // A 0x0D separator is written only before texts after the first written
                        // one. Empty entries never write anything.
                        if ( hasCommodityTexts )
                        {
                            buffer[ offset++ ] = 0x0D;

                            remaining--;
                        }

                        hasCommodityTexts = true;

                        // Each text is framed as a font byte from GetFontSize, a length byte, then
                        // the text bytes.
                        buffer[ offset++ ] = ( byte )GetFontSize( text.FontSize );

                        remaining--;

                        // The length is capped at 255 so it fits in one byte, and then at one less
                        // than the remaining budget, leaving room for the length byte. For
                        // example, with 100 left and a 300-byte text, the cap gives 255, then 99;
                        // after the length byte and the text, the budget reaches 0.
                        if ( length > 255 )
                        {
                            length = 255;
                        }

                        if ( length > remaining )
                        {
                            length = ( remaining - 1 );
                        }

                        buffer[ offset++ ] = ( byte )length;

                        remaining--;

                        for ( int position = 0; position < length; position++ )
                        {
                            buffer[ offset++ ] = bytes[ position ];

                            remaining--;
                        }
                    }

                    // The budget is checked after each entry. Once fewer than four bytes remain,
                    // later entries are dropped, but the closing 0x0C is still written.
                    if ( remaining < 4 )
                    {
                        break;
                    }
                }

                buffer[ offset++ ] = 0x0C;
            }

            // This flag lands in status2Second, which is written only at the end, so setting it
            // here still reaches the record.
            if ( hasCommodityTexts )
            {
                status2Second |= YapPLUStatus2_2ndByte.ArticleNameInCommunication;
            }

            // Ingredients use the same framing, separator and caps as the commodity texts, and
            // they continue from whatever budget the commodity texts left.
            bool hasIngredients = false;

            int ingredientCount = pluFile.Ingredients.Count;

            if ( ingredientCount > 0 )
            {
                for ( int index = 0; index < ingredientCount; index++ )
                {
                    YapDigiDeviceString text = pluFile.Ingredients[ index ];

                    if ( text.Text != string.Empty )
                    {
                        string content = text.Text;

                        bytes = base.StringToBytes( content );

                        int length = bytes.Length;

                        if ( hasIngredients )
                        {
                            buffer[ offset++ ] = 0x0D;

                            remaining--;
                        }

                        hasIngredients = true;

                        buffer[ offset++ ] = ( byte )GetFontSize( text.FontSize );

                        remaining--;

                        if ( length > 255 )
                        {
                            length = 255;
                        }

                        if ( length > remaining )
                        {
                            length = ( remaining - 1 );
                        }

                        buffer[ offset++ ] = ( byte )length;

                        remaining--;

                        for ( int position = 0; position < length; position++ )
                        {
                            buffer[ offset++ ] = bytes[ position ];

                            remaining--;
                        }
                    }

                    if ( remaining < 4 )
                    {
                        break;
                    }
                }

                buffer[ offset++ ] = 0x0C;
            }

            if ( hasIngredients )
            {
                status2Second |= YapPLUStatus2_2ndByte.IngredientsInCommunication;
            }

            // Special messages use the same framing, but the budget is checked before each entry
            // rather than after. A message is therefore skipped as soon as fewer than four bytes
            // remain.
            bool hasSpecialMessages = false;

            int specialMessageCount = pluFile.SpecialMessages.Count;

            if ( specialMessageCount > 0 )
            {
                for ( int index = 0; index < specialMessageCount; index++ )
                {
                    if ( remaining < 4 )
                    {
                        break;
                    }

                    YapDigiDeviceString text = pluFile.SpecialMessages[ index ];

                    if ( text.Text != string.Empty )
                    {
                        string content = text.Text;

                        bytes = base.StringToBytes( content );

                        int length = bytes.Length;

                        if ( hasSpecialMessages )
                        {
                            buffer[ offset++ ] = 0x0D;

                            remaining--;
                        }

                        hasSpecialMessages = true;

                        buffer[ offset++ ] = ( byte )GetFontSize( text.FontSize );

                        remaining--;

                        if ( length > 255 )
                        {
                            length = 255;
                        }

                        if ( length > remaining )
                        {
                            length = ( remaining - 1 );
                        }

                        buffer[ offset++ ] = ( byte )length;

                        remaining--;

                        for ( int position = 0; position < length; position++ )
                        {
                            buffer[ offset++ ] = bytes[ position ];

                            remaining--;
                        }
                    }
                }

                buffer[ offset++ ] = 0x0C;
            }

            if ( hasSpecialMessages )
            {
                status2Second |= YapPLUStatus2_2ndByte.SpecialMessagesInCommunication;
            }

            // The container table number is four BCD bytes, placed after all text blocks.
            if ( ( status2BSeventh & YapPLUStatus2B_7thByte.LinkedContainerTable ) != 0 )
            {
                bytes = base.IntToBCD( pluFile.ContainerTableNumber, 4 );

                buffer[ offset++ ] = ( byte )bytes[ 0 ];
                buffer[ offset++ ] = ( byte )bytes[ 1 ];
                buffer[ offset++ ] = ( byte )bytes[ 2 ];
                buffer[ offset++ ] = ( byte )bytes[ 3 ];
            }

            // For the device type that has the eighth status2B byte, one byte is skipped here,
            // then the linked nutrition number follows as four BCD bytes when its flag was set.
            if ( base.Device.DeviceType == "SM51002" )
            {
                offset += 1;

                if ( ( status2BEighth & YapPLUStatus2B_8thByte.SpecificNutritionNumber ) != 0 )
                {
                    bytes = base.IntToBCD( pluFile.LinkedNutritionNumber, 4 );

                    buffer[ offset++ ] = ( byte )bytes[ 0 ];
                    buffer[ offset++ ] = ( byte )bytes[ 1 ];
                    buffer[ offset++ ] = ( byte )bytes[ 2 ];
                    buffer[ offset++ ] = ( byte )bytes[ 3 ];
                }
            }

            // The length counts from startOffset, so it includes the PLU number and the length
            // field itself. A record ending 300 bytes after its start stores 300, converted into
            // two bytes by IntToHexBigEndian.
            bytes = base.IntToHexBigEndian(offset - startOffset, 2);

            buffer[lengthOffset++] = bytes[0];
            buffer[lengthOffset] = bytes[1];

            // The five status bytes are patched in at positions 6 to 10 of the record after the
            // body is built, because flags such as ArticleNameInCommunication and
            // SetProductionPlaceNumberInLabel are only known once the texts and the production
            // place have been written. The positions are taken relative to startOffset.
            buffer[startOffset + 6] = (byte)status1st;
            buffer[startOffset + 7] = (byte)status2nd;
            buffer[startOffset + 8] = (byte)status2First;
            buffer[startOffset + 9] = (byte)status2Second;
            buffer[startOffset + 10] = (byte)status2Third;
        }

        #endregion
    }
}
