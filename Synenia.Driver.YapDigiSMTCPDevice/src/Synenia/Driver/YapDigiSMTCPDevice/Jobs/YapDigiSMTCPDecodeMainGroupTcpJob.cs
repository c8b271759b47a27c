/*
 * Decodes a main group record from a received byte array into a YapDigiMainGroupFile by reading
 * fixed offsets, 25 bytes in all: a 4-byte BCD code, two discarded bytes, a 1-byte BCD department,
 * a 16-byte name, a code-type byte and a 1-byte BCD tax reference. Failures are recorded on the
 * returned file rather than thrown.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodeMainGroupTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSMTCPDecodeMainGroupTcpJob(YapDigiAbstractDevice device) :
            base(device) { }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var f = new YapDigiMainGroupFile();
            int index = 0;
            try
            {
                byte[] temp = new byte[4];
                temp[0] = bytes[index++];
                temp[1] = bytes[index++];
                temp[2] = bytes[index++];
                temp[3] = bytes[index++];
                f.MainGroupCode = EncodeHelper.BCDToInt(temp);

                // Offsets 4 and 5 are where the encode jobs put the record length; they are read
                // and discarded because decoding uses fixed offsets.
                byte temp2 = bytes[index++];
                temp2 = bytes[index++];

                temp = new byte[1];
                temp[0] = bytes[index++];
                f.LinkedDepartmentCode = EncodeHelper.BCDToInt(temp);

                string temp3 = string.Empty;
                temp = new byte[16];
                for (int i = 0; i < 16; ++i)
                {
                    temp[i] = bytes[index++];
                }
                temp3 = EncodeHelper.BytesToString(temp, CharacterEncoding);
                // Trailing NUL characters from zero padding are trimmed off the name.
                f.MainGroupName.Text = temp3.TrimEnd(new char[] { '\0' });

                f.CodeType = (YapDigiFiles.Enums.YapCodeTypes)bytes[index++];

                temp = new byte[1];
                temp[0] = bytes[index++];
                f.TaxRateRef = EncodeHelper.BCDToInt(temp);
            }
            catch (Exception exc)
            {
                // A short array or bad data lands here, and fields set earlier keep their values.
                // Because index++ runs before the array access throws, a 5-byte input reports i:
                // 6.
                f.IsCorrupted = true;
                f.CorruptedInfo = "i: " + index + " - " + exc.ToString();
            }
            return f;
        }
    }
}
