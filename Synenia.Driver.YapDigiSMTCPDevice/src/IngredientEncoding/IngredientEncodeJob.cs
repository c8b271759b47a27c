/*
 * Writes an ingredient file as one record into the caller's buffer. The record holds a BCD number,
 * a two-byte length slot filled at the end and a little-endian label type, then each non-empty
 * name as a font-size byte, a length byte and its text bytes. Lines are joined by 0x0D, and the
 * list is closed with 0x0C, which the decoder takes as its stop marker. A byte budget, lenghtText,
 * limits the text section and ends the list early when it is nearly spent.
 */
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpIngredientEncoding
{
    sealed class IngredientEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IngredientEncodeJob(YapDigiAbstractDevice device)
            : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractEncodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] stream, ref int index)
        {
            YapDigiIngredientFile ingredientFile = file as YapDigiIngredientFile;

            int recordStart = index;

            #region write ingredient number in BCD format
            byte[] numberBCD = base.IntToBCD(ingredientFile.IngredientNumber, 4);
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

            #region write label
            byte[] bytesLabelType = base.IntToHexLittleEndian((int)GetLabelType(ingredientFile.IngredientLabelNumber), 2);
            stream[index++] = bytesLabelType[0];
            stream[index++] = bytesLabelType[1];
            #endregion

            // This is the budget for the text section: every font, length, separator and text byte
            // written takes one from it.
            int lenghtText = 10196;

            #region write texts
            int stringNr = ingredientFile.IngredientNames.Count;
            bool lineWritten = false;

            if (stringNr > 0)
            {
                for (int i = 0; i < stringNr; i++)
                {
                    YapDigiDeviceString yapDigiString = ingredientFile.IngredientNames[i];

                    // Empty names are skipped entirely, with no bytes and no separator written for
                    // them.
                    if (yapDigiString.Text != string.Empty)
                    {
                        string text = yapDigiString.Text;
                        byte[] bytes = base.StringToBytes(text);
                        int textLen = bytes.Length;

                        // The 0x0D goes before every line except the first, so it separates lines
                        // rather than ending them.
                        if (lineWritten)
                        {
                            stream[index++] = (byte)0x0D; // new line

                            lenghtText = lenghtText - 1;
                        }

                        #region font size index
                        stream[index++] = (byte)GetFontSize(yapDigiString.FontSize);
                        lineWritten = true;
                        lenghtText = lenghtText - 1;
                        #endregion

                        // The length goes into one byte, so longer text is cut to its first 255
                        // bytes.
                        if (textLen > 255)
                        {
                            textLen = 255;
                        }

                        // When the text would overrun the remaining budget, it is cut to one less
                        // than what remains.
                        if (textLen > lenghtText)
                        {
                            textLen = lenghtText - 1;
                        }

                        #region string length
                        stream[index++] = (byte)textLen;
                        lenghtText = lenghtText - 1;
                        #endregion

                        #region send text bytes
                        for (int ii = 0; ii < textLen; ii++)
                        {
                            stream[index++] = bytes[ii];
                            lenghtText--;
                        }
                        #endregion
                    }

                    // With fewer than 4 bytes left, there is no room for a separator, font, length
                    // and text byte, so the list ends. This check also runs after skipped names.
                    if(lenghtText < 4)
                    {
                        break;
                    }
                }

                // The terminator is written only when there is at least one name; an empty list
                // ends the record after the label type, at length 8.
                stream[index++] = (byte)0x0c;
            }
            #endregion

            #region number to Hex placeholder: lenght
            // Example: the number, length slot and label take 8 bytes; one line "SALT" adds a font
            // byte, a length byte and 4 text bytes, and the terminator brings the total to 15.
            byte[] lengthBytes = base.IntToHexBigEndian(index - recordStart, 2);
            stream[lenghtIndex++] = lengthBytes[0];
            stream[lenghtIndex] = lengthBytes[1];
            #endregion
        }
        #endregion
    }
}
