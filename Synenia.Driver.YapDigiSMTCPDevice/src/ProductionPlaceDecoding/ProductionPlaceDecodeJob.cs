/*
 * Parses a production place record from an array that begins at the record's first byte. The
 * record holds a 4-byte BCD place number, a 2-byte big-endian length, a label type byte and a
 * status byte, followed by names. Each name is a font size byte, a length byte and that many text
 * bytes, followed by one separator byte. Any exception is caught and marks the returned file as
 * corrupted, keeping the fields and names read before the failure.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpProductionPlaceDecoding
{
    internal sealed class ProductionPlaceDecodeJob
        : YapDigiSMTCPAbstractDecodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProductionPlaceDecodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice deviceDriver)
            : base(deviceDriver)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] iBytes)
        {
            var aFile = new YapDigiProductionPlaceFile();

            var aCurrentPos = 0;
            try
            {
                int aLength;
                //Production Place
                var aInt32_4Bytes = new byte[4];
                aInt32_4Bytes[0] = iBytes[aCurrentPos++];
                aInt32_4Bytes[1] = iBytes[aCurrentPos++];
                aInt32_4Bytes[2] = iBytes[aCurrentPos++];
                aInt32_4Bytes[3] = iBytes[aCurrentPos++];
                aFile.PlaceNumber = BCDToInt(aInt32_4Bytes);

                // The length counts from offset 0 and includes the 8 header bytes. A record with
                // no names therefore has length 8, and the name loop below does not run because 8
                // < 7 is false.
                aLength = (iBytes[aCurrentPos++] << 8) + iBytes[aCurrentPos++];

                aFile.PlaceLabelNumber =
                    GetLabelType((YapDigiSMTCPLabelTypes) iBytes[aCurrentPos++]);

                aFile.PlaceStatus = (YapPlaceStatusTypes) iBytes[aCurrentPos++];

                //Names
                while (aCurrentPos < aLength - 1)
                {
                    //Font Size
                    var aName = new YapDigiDeviceString();
                    string aData;

                    aName.FontSize =
                        GetFontSize((YapDigiSMTCPFontSizeTypes) iBytes[aCurrentPos++]);

                    var aDataLength = iBytes[aCurrentPos++];

                    aInt32_4Bytes = new byte[aDataLength];
                    for (var j = 0; j < aDataLength; j++)
                    {
                        aInt32_4Bytes[j] = iBytes[aCurrentPos++];
                    }

                    aData = BytesToString(aInt32_4Bytes);
                    aName.Text = aData;

                    aFile.PlaceNames.Add(aName);
                    // The encoder writes 13 between names and 12 after the last one, so only 12
                    // ends the loop early. Any other value lets it go on to the next name while
                    // the length allows.
                    if (iBytes[aCurrentPos++] == 12)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                aFile.IsCorrupted = true;
                // Stores the position reached when parsing stopped, together with the full
                // exception text.
                aFile.CorruptedInfo = "i: " + aCurrentPos + " - " + ex;
            }

            return aFile;
        }
    }
}
