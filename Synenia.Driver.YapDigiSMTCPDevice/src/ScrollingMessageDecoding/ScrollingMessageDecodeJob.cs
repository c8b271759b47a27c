/*
 * Parses a scrolling message record made of a 4-byte BCD message number, a 2-byte big-endian
 * length and one skipped byte. The text fills the rest of the record up to the stated length and
 * has trailing zero characters removed. Any exception marks the file as corrupted and records the
 * position reached.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ScrollingMessageDecoding
{
    internal sealed class ScrollingMessageDecodeJob
        : YapDigiSMTCPAbstractDecodeJob
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScrollingMessageDecodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice deviceDriver)
            : base(deviceDriver)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] iBytes)
        {
            var aFile = new YapDigiScrollingMessageFile();

            var aCurrentPos = 0;
            try
            {
                //Scrolling Message Number
                var aInt32_4Bytes = new byte[4];
                aInt32_4Bytes[0] = iBytes[aCurrentPos++];
                aInt32_4Bytes[1] = iBytes[aCurrentPos++];
                aInt32_4Bytes[2] = iBytes[aCurrentPos++];
                aInt32_4Bytes[3] = iBytes[aCurrentPos++];
                aFile.ScrollMessageNumber = BCDToInt(aInt32_4Bytes);

                var aLength = (iBytes[aCurrentPos++] << 8) + iBytes[aCurrentPos++];

                //Scrolling Message Data
                var aData = string.Empty;
                int aLen = iBytes[aCurrentPos++]; //Just skip string ID
                // The length counts from the record's first byte, and the text starts at offset 7.
                // A length of 27 therefore gives 20 text bytes at offsets 7 to 26. A length below
                // 7 makes the array size negative, so the allocation throws OverflowException,
                // which is caught below.
                aLen = aLength - aCurrentPos;

                aInt32_4Bytes = new byte[aLen];
                for (var i = 0; i < aLen; i++)
                {
                    aInt32_4Bytes[i] = iBytes[aCurrentPos++];
                }

                aData = BytesToString(aInt32_4Bytes);

                aFile.ScrollMessageData = aData.TrimEnd((char)0x00);
            }
            catch (Exception ex)
            {
                aFile.IsCorrupted = true;
                aFile.CorruptedInfo = "i: " + aCurrentPos + " - " + ex;
            }

            return aFile;
        }
    }
}
