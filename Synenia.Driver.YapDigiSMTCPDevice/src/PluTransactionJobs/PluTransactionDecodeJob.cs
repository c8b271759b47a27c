/*
 * Decodes one PLU transaction record from a fixed-layout byte array into a
 * YapDigiPLUTransactionFile, reading fields in wire order through a single running offset. Numeric
 * fields go through the inherited BCD helpers, the item code through the hex helper and the name
 * through the byte-to-string helper. Any exception raised while reading is caught and turned into
 * a result marked corrupted rather than being thrown.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace PluTransactionJobs {
    internal sealed class PluTransactionDecodeJob : YapDigiSMTCPAbstractDecodeJob {
        public PluTransactionDecodeJob( YapDigiAbstractDevice device )
            : base( device ) {
        }

        /// <summary>
        /// The fixed part runs from offset 0 to 56, so the name text starts at offset 57 and a
        /// record needs 57 plus the name length bytes; a 12-byte name, for example, makes a 69-byte
        /// record.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob( byte[] job ) {
            YapDigiPLUTransactionFile ret = new YapDigiPLUTransactionFile( );

            // Every read advances iOffset, so reordering or inserting a read shifts every later
            // field.
            int iOffset = 0;
            // A null job, an array that is too short or a date string that fails to parse all
            // throw inside this block and end in the corrupted branch.
            try {
                

                // read the Transaction Number..
                ret.TransactionNumber = BCDToInt( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ] } );
                
                // reserved..
                int reserved = ( job[ iOffset++ ] << 8 ) + job[ iOffset++ ];
                
                // read the PLU number..
                ret.PluNumber = BCDToInt( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ] } );
                
                // read the Unit Price..
                ret.UnitPrice = BCDToDouble( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ] } ); 
                
                // read the Weight..
                ret.Weight = BCDToInt( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ] } );

                // read the Quantity..
                ret.Quantity = BCDToInt( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ] } );

                // read the Price..
                ret.TotalPrice = BCDToDouble( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ] } );
                
                // read the Date..
                string sDateD = BCDToString( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ] } );
                // The date and time strings are joined and parsed exactly as ddMMyyHHmm, so
                // together they must form ten digits: day, month, two-digit year, hour and minute.
                string sDateT = string.Empty;

                try {
                    DateTime.Parse( sDateD );
                }
                catch {
                }


                // read the time..
                sDateT = BCDToString( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ] } );

                // set the datetime..
                ret.DateTime = DateTime.ParseExact( sDateD + sDateT, "ddMMyyHHmm", System.Globalization.CultureInfo.InvariantCulture );

                // skip another 10 bytes..
                iOffset += 10;

                // This is a single raw byte at offset 39, not BCD, read after the 10 skipped
                // bytes.
                ret.ScaleNumber = job[ iOffset++ ]; // scale checker..

                // read the BeforePrice..
                ret.BeforePrice = BCDToDouble( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ] } );
                
                // read the AfterPrice..
                ret.AfterPrice = BCDToDouble( new byte[ ] { job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ], job[ iOffset++ ] } );

                // read the itemcode..
                string sEstr = string.Empty;
                // The item code is a fixed 7-byte field at offsets 48 to 54.
                byte[ ] by = new byte[ 7 ];
                for ( int i = 0; i < 7; i++ ) {
                    by[ i ] = job[ iOffset++ ];
                }

                sEstr = HexLittleEndianToString( by );

                // NUL characters from the fixed-width field are removed so they don't appear in
                // ItemCode.
                ret.ItemCode = sEstr.Replace( "\0", string.Empty );
                // The item name is length-prefixed: a font-size byte cast to the font enum, a
                // length byte (0 to 255), then that many text bytes.
                Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString itName = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString( );
                sEstr = string.Empty;

                // font size..
                itName.FontSize = GetFontSize( ( Synenia.Driver.YapDigiSMTCPDevice.Enums.YapDigiSMTCPFontSizeTypes )job[ iOffset++ ] );

                // length..
                byte len = job[ iOffset++ ];

                by = new byte[ len ];
                
                // A zero length gives an empty name; a length reaching past the end of job throws
                // here, leaving ItemName unset.
                for ( int i = 0; i < len; i++ ) {
                    by[ i ] = job[ iOffset++ ];
                }

                sEstr = BytesToString( by );

                itName.Text = sEstr;

                ret.ItemName = itName;
                
            }
            catch( Exception e ) {
                // the file is corrupted..
                ret.IsCorrupted    = true;
                // For a failed array read, iOffset has already moved one past the index that
                // failed, which shows where the record broke.
                ret.CorruptedInfo  = "i: " + iOffset.ToString() + " - " + e.ToString(); 
            }

            // Both paths return here, so check IsCorrupted first; fields read before a failure are
            // filled, and later ones are not set by this method.
            return ret;
        }
    }
}
