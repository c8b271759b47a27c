/*
 * Parses one fixed-layout main group record, 31 bytes in all, into a main group file. The fields
 * are a BCD code, a length, a one-byte BCD department, 16 text bytes, a code-type byte, a BCD tax
 * reference, a two-byte BCD traceability link and a four-byte BCD extended department. Fields are
 * read at fixed offsets, and the length value is read only to step past it. A failure flags the
 * file as corrupted with the failing index and exception text, keeping the fields read so far.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace MainGroupDecoding
{
    sealed class MainGroupDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainGroupDecodeJob(YapDigiAbstractDevice device) : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractDecodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] stream)
        {
            YapDigiMainGroupFile file = new YapDigiMainGroupFile();

            int index = 0;

            try
            {
                #region id: number (4 digits BCD)
                byte[] numberBCD = new byte[4];
                numberBCD[0] = stream[index++];
                numberBCD[1] = stream[index++];
                numberBCD[2] = stream[index++];
                numberBCD[3] = stream[index++];

                file.MainGroupCode = base.BCDToInt(numberBCD);
                #endregion

                // This is read only to advance the index; the later offsets do not depend on it.
                int lenghtData = (stream[index++] << 8) + stream[index++];

                #region linked department
                byte[] quantityBytes = new byte[1];
                quantityBytes[0] = stream[index++];
                // One BCD byte holds at most 99, so larger department codes come from the extended
                // field at the end.
                file.LinkedDepartmentCode = base.BCDToInt(quantityBytes);
                #endregion

                #region text
                string outText = string.Empty;
                quantityBytes = new byte[16];

                for (int ii = 0; ii < 16; ii++)
                {
                    quantityBytes[ii] = stream[index++];
                }

                outText = base.BytesToString(quantityBytes);
                // The name always occupies 16 bytes; trailing '\0' characters from the padding are
                // removed, leaving only the name itself.
                file.MainGroupName.Text = outText.TrimEnd('\0');
                #endregion

                #region code type
                // The byte is cast straight to the enum, so a value with no named member is kept
                // as a plain number.
                file.CodeType = (YapCodeTypes)stream[index++];
                #endregion

                #region tax rate reference
                quantityBytes = new byte[1];
                quantityBytes[0] = stream[index++];
                file.TaxRateRef = base.BCDToInt(quantityBytes);
                #endregion

                #region traceability link
                quantityBytes = new byte[2];
                quantityBytes[0] = stream[index++];
                quantityBytes[1] = stream[index++];
                file.TraceabilityLink = base.BCDToInt(quantityBytes);
                #endregion

                #region extended linked department
                quantityBytes = new byte[4];
                quantityBytes[0] = stream[index++];
                quantityBytes[1] = stream[index++];
                quantityBytes[2] = stream[index++];
                quantityBytes[3] = stream[index++];
                // Example: extended bytes holding 150 replace the one-byte code, while a value
                // from 0 to 99 leaves the one-byte code as read.
                int extendedLinkedDepartmentCode = base.BCDToInt(quantityBytes);

                // The extended code replaces the one-byte code only above 99, matching how the
                // encoder chooses where to write it.
                if (extendedLinkedDepartmentCode > 99)
                {
                    file.LinkedDepartmentCode = extendedLinkedDepartmentCode;
                }
                #endregion
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }

            return file;
        }
        #endregion
    }
}
