/*
 * Parses one ingredient record into an ingredient file: a BCD number, a big-endian record length
 * and a little-endian label type, followed by text lines. Each line is a font-size byte, a length
 * byte, that many text bytes and one trailing byte. Lines are read until that trailing byte is
 * 0x0C or the index nears the record length. On any exception, the partly filled file is still
 * returned, flagged as corrupted with the failing index and the exception text.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpIngredientDecoding
{
    sealed class IngredientDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IngredientDecodeJob(YapDigiAbstractDevice device) : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractDecodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] stream)
        {
            YapDigiIngredientFile file = new YapDigiIngredientFile();

            int index = 0;

            try
            {
                #region ingredient: number (4 digits BCD)
                byte[] numberBCD = new byte[4];
                numberBCD[0] = stream[index++];
                numberBCD[1] = stream[index++];
                numberBCD[2] = stream[index++];
                numberBCD[3] = stream[index++];

                file.IngredientNumber = base.BCDToInt(numberBCD);
                #endregion

                // The length counts from the record start, which is index 0 here, so it can bound
                // the line loop directly.
                int lenghtData = (stream[index++] << 8) + stream[index++];

                #region label type
                byte[] quantityBytes = new byte[2];
                quantityBytes[0] = stream[index++];
                quantityBytes[1] = stream[index++];
                // Unlike the big-endian length, the label type is read low byte first.
                file.IngredientLabelNumber = GetLabelType((YapDigiSMTCPLabelTypes)base.HexLittleEndianToInt(quantityBytes));
                #endregion

                for (; ; )
                {
                    // Stops when at most one byte of the record remains; a record with no lines
                    // has length 8 and stops at once.
                    if (index >= lenghtData - 1) break;

                    YapDigiDeviceString deviceString = new YapDigiDeviceString();

                    string lineFull = string.Empty;

                    deviceString.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)stream[index++]);

                    // A single length byte caps each line at 255 bytes; a zero length gives an
                    // empty line.
                    byte lengthText = stream[index++];
                    quantityBytes = new byte[(int)lengthText];

                    for (int i = 0; i < lengthText; i++)
                    {
                        quantityBytes[i] = stream[index++];
                    }

                    lineFull = base.BytesToString(quantityBytes);

                    deviceString.Text = lineFull;

                    file.IngredientNames.Add(deviceString);

                    // The byte after each line is always consumed: 0x0C ends the list, and any
                    // other value, such as the encoder's 0x0D separator, moves on to the next
                    // line.
                    if (stream[index++] == 0x0c) break;
                }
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
