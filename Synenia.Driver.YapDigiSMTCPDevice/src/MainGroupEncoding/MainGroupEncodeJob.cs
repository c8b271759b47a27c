/*
 * Writes a main group file as one fixed 31-byte record into the caller's buffer, in the layout the
 * main group decoder reads. Each field goes at a fixed offset. Where there is nothing to write,
 * such as an unused department field or text padding, the index is moved on, and those bytes keep
 * whatever the buffer already held. The length slot is filled last.
 */
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace MainGroupEncoding
{
    sealed class MainGroupEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainGroupEncodeJob(YapDigiAbstractDevice device) : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractEncodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] stream, ref int index)
        {
            // The file must be a main group file; otherwise the as cast yields null and the first
            // property read throws.
            YapDigiMainGroupFile mainGroupFile = file as YapDigiMainGroupFile;

            int recordStart = index;

            #region write main group number in BCD format
            byte[] numberBCD = base.IntToBCD(mainGroupFile.MainGroupCode, 4);
            stream[index++] = numberBCD[0];
            stream[index++] = numberBCD[1];
            stream[index++] = numberBCD[2];
            stream[index++] = numberBCD[3];
            #endregion

            #region write lenght placeholder
            int lenghtIndex = index;

            index = index + 1;
            index = index + 1;
            #endregion

            #region write linked department
            // Codes below 100 go in the one-byte field; larger ones go only in the extended field
            // at the end.
            if (mainGroupFile.LinkedDepartmentCode < 100)
            {
                // The one-byte BCD field takes codes from 0 to 99, such as 42.
                numberBCD = base.IntToBCD(mainGroupFile.LinkedDepartmentCode, 1);
                stream[index++] = numberBCD[0];
            }
            else
            {
                // The byte is skipped rather than zeroed, so the field keeps the buffer's prior
                // content.
                index = index + 1;
            }
            #endregion

            #region main group text
            string text = mainGroupFile.MainGroupName.Text;
            byte[] bytes = base.StringToBytes(text);
            int textLen = bytes.Length;

            // Exactly 16 bytes are consumed whatever the name: a 5-byte name writes 5 and skips
            // 11, and a 20-byte name is cut to its first 16.
            for (int ii = 0; ii < 16; ii++)
            {
                if (ii < textLen)
                {
                    stream[index++] = bytes[ii];
                }
                else
                {
                    index = index + 1;
                }
            }
            #endregion

            #region code type
            // Only the low byte of the enum value is written.
            stream[index++] = (byte)mainGroupFile.CodeType;
            #endregion

            #region tax rate ref, traceability
            // The tax reference gets one BCD byte and the traceability link two, in the order the
            // decoder reads them.
            numberBCD = base.IntToBCD(mainGroupFile.TaxRateRef, 1);
            stream[index++] = numberBCD[0];

            numberBCD = base.IntToBCD(mainGroupFile.TraceabilityLink, 2);
            stream[index++] = numberBCD[0];
            stream[index++] = numberBCD[1];
            #endregion

            #region save extended linked department
            // The extended field is four BCD bytes and is written only for codes above 99,
            // otherwise skipped.
            if (mainGroupFile.LinkedDepartmentCode > 99)
            {
                numberBCD = base.IntToBCD(mainGroupFile.LinkedDepartmentCode, 4);
                stream[index++] = numberBCD[0];
                stream[index++] = numberBCD[1];
                stream[index++] = numberBCD[2];
                stream[index++] = numberBCD[3];
            }
            else
            {
                // Four bytes are skipped so that the record keeps its fixed size whichever branch
                // runs.
                index = index + 1;
                index = index + 1;
                index = index + 1;
                index = index + 1;
            }
            #endregion

            #region number to Hex placeholder: lenght
            // Every branch advances the same amount, so this is always 4 + 2 + 1 + 16 + 1 + 1 + 2
            // + 4 = 31.
            byte[] lengthBytes = base.IntToHexBigEndian(index - recordStart, 2);
            stream[lenghtIndex++] = lengthBytes[0];
            stream[lenghtIndex] = lengthBytes[1];
            #endregion
        }
        #endregion
    }
}
