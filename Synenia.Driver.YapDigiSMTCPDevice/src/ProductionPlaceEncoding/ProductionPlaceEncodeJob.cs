/*
 * Writes a production place record into the caller's buffer at iBytePos and advances that
 * position. The record is a 4-byte BCD place number, a reserved 2-byte length, the label type and
 * status bytes, then the names. Non-empty names go out as font size, length and text, separated by
 * byte 13 and closed by byte 12, within a budget of 411 bytes. The reserved length is filled last
 * with the byte count from the place number onward.
 */
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpProductionPlaceEncoding
{
    internal sealed class ProductionPlaceEncodeJob
        : YapDigiSMTCPAbstractEncodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProductionPlaceEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice deviceDriver)
            : base(deviceDriver)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile iFile, ref byte[] iBytes, ref int iBytePos)
        {
            var aFile = iFile as YapDigiProductionPlaceFile;

            //Production Place
            var aStartCurPos = iBytePos;
            var aBytes = IntToBCD(aFile.PlaceNumber, 4);

            iBytes[iBytePos++] = aBytes[0];
            iBytes[iBytePos++] = aBytes[1];
            iBytes[iBytePos++] = aBytes[2];
            iBytes[iBytePos++] = aBytes[3];

            //Length
            var aLengthInBytesPos = iBytePos;

            iBytePos += 2;

            //Label
            iBytes[iBytePos++] = (byte) GetLabelType(aFile.PlaceLabelNumber);

            //Status
            iBytes[iBytePos++] = (byte) aFile.PlaceStatus;

            // Remaining byte budget for the name area. Each separator, font size, length and text
            // byte lowers it by one; the closing 12 is written outside the budget.
            var i = 411;
            var aCount = aFile.PlaceNames.Count;
            var aNameWritten = false;

            if (aCount > 0)
            {
                for (var j = 0; j < aCount; j++)
                {
                    var aName = aFile.PlaceNames[j];

                    // Empty names add nothing, so a CR separator is only written between names
                    // that are actually written.
                    if (aName.Text != string.Empty)
                    {
                        var aText = aName.Text;
                        aBytes = StringToBytes(aText);

                        var aNameLen = aBytes.Length;

                        if (aNameWritten)
                        {
                            iBytes[iBytePos++] = (byte) 13; //CR
                            i -= 1;
                        }

                        aNameWritten = true;

                        iBytes[iBytePos++] = (byte) GetFontSize(aName.FontSize);
                        i -= 1;

                        if (aNameLen > 255)
                        {
                            aNameLen = 255;
                        }

                        // A name longer than the remaining budget is cut to one byte less than
                        // that budget. For example, a 500-byte name is capped to 255 and leaves i
                        // at 154. A following 200-byte name then sees i at 152, is cut to 151, and
                        // brings i to 0, which ends the loop. The record length is then 420.
                        if (aNameLen > i)
                        {
                            aNameLen = i - 1;
                        }

                        iBytes[iBytePos++] = (byte) aNameLen;
                        i -= 1;

                        for (var k = 0; k < aNameLen; k++, i--)
                        {
                            iBytes[iBytePos++] = aBytes[k];
                        }
                    }

                    // Stops once fewer than 4 budget bytes remain; any later names are dropped.
                    if (i < 4)
                    {
                        break;
                    }
                }
                // Written whenever the list has at least one entry, even if every name is empty.
                // An empty list gives a record length of 8, and a list of only empty names gives
                // 9.
                iBytes[iBytePos++] = 12;
            }

            //Length
            aBytes = IntToHexBigEndian(iBytePos - aStartCurPos, 2);
            iBytes[aLengthInBytesPos++] = aBytes[0];
            iBytes[aLengthInBytesPos] = aBytes[1];
        }
    }
}
