/*
 * Turns one clerk record from the SM5500 into a YapDigiClerkFile by moving a single read cursor i
 * through fixed-width fields in a fixed order: 4-byte BCD number, 2 skipped bytes, 16-byte name,
 * code type, file number, BCD scale number and password, status, access level, BCD lower and upper
 * PLU range, 2-byte BCD login time, 4-byte profile and a 64-byte password, 112 bytes in all. It
 * reads the layout that YapDigiSm5500EncodeClerkTcpJob writes. A record that is too short throws
 * inside the try, and the clerk is returned flagged as corrupted instead of the exception
 * escaping.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Jobs;


namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSm5500DecodeClerkTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSm5500DecodeClerkTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiClerkFile clerk = new YapDigiClerkFile();

            int i = 0;

            try
            {
                // CLERK# - 4 CHAR BCD
                byte[] tabBcd = { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                clerk.ClerkNumber = EncodeHelper.BCDToInt(tabBcd);

                // Attributes - 2 BYTE

                i++;
                // The two attribute bytes are skipped without being read, so their content never
                // reaches the clerk object; the cursor must still advance by two to keep every
                // later offset right.
                i++;

                // Clerk's Name - 16 CHAR
                string val = string.Empty;
                byte[] tabBytes = new byte[16];

                for (int x = 0; x < 16; x++)
                {
                    tabBytes[x] = bytes[i++];
                }
                val = EncodeHelper.BytesToString(tabBytes, CharacterEncoding);

                // Only trailing NUL padding is trimmed; trailing spaces and any NUL inside the
                // name stay.
                clerk.ClerkName = val.TrimEnd('\0');

                // PLU CODE TYPE - 1 CHAR
                clerk.CodeType = (YapCodeTypes)bytes[i++];

                // FILE # - 1 CHAR
                clerk.ClerkFileNumber = bytes[i++];

                // SCALE# - 4 DIGIT BCD
                tabBcd = new[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                clerk.ClerkScaleNumber = EncodeHelper.BCDToInt(tabBcd);

                // PASSWORD - 4 DIGIT BCD
                tabBcd = new[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                clerk.ClerkPassword = EncodeHelper.BCDToInt(tabBcd);

                // CLERK STATUS - 1 CHAR
                clerk.ClerkStatus = (YapClerkStatusTypes)bytes[i++];

                // ACCESS LEVEL - 1 CHAR
                clerk.ClerkAccessLevel = (YapClerkAccessLevelTypes)bytes[i++];

                // LOWER PLU RANGE - 4 DIGIT BCD
                tabBcd = new[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                clerk.ClerkLowerPluRange = EncodeHelper.BCDToInt(tabBcd);

                // UPPER PLU RANGE - 4 DIGIT BCD
                tabBcd = new[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                clerk.ClerkUpperPluRange = EncodeHelper.BCDToInt(tabBcd);

                // LAST LOGIN TIME - 2 DIGIT BCD
                tabBcd = new[] { bytes[i++], bytes[i++] };
                clerk.ClerkLastLoginTime = EncodeHelper.BCDToInt(tabBcd);


                // PROFILE - 4 BYTES
                tabBytes = new[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                // The profile goes through HexLittleEndianToInt, not BCDToInt like the numeric
                // fields above.
                clerk.ClerkProfile = EncodeHelper.HexLittleEndianToInt(tabBytes);

                // ALPHA NUMERIC PASSWORD - 64 CHAR
                val = string.Empty;
                tabBytes = new byte[64];

                for (int x = 0; x < 64; x++)
                {
                    tabBytes[x] = bytes[i++];
                }
                val = EncodeHelper.BytesToString(tabBytes, CharacterEncoding);

                // The 64 bytes here end at record offset 111, so a full record is 112 bytes long.
                clerk.ClerkAlphanumericPassword = val.TrimEnd('\0');
            }
            catch (System.Exception ex)
            {
                clerk.IsCorrupted = true;
                // Because each read is bytes[i++], i is already one past the offset that failed: a
                // 30-byte record fails at offset 30 inside the password and reports i: 31. Fields
                // set before the failure keep their decoded values, and enum casts never throw, so
                // an unknown status byte is kept as an undefined enum value.
                clerk.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }

            return clerk;
        }
    }
}
