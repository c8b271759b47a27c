/*
 * Turns one already split CSV record into a YapDigiFlexiBarcodeFile, reading columns in a fixed
 * order with one running index that also steps past columns the object does not keep. Parsing
 * stops at the first field that fails, and the object is then returned marked as corrupted instead
 * of throwing, so the caller always gets a result.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;
using Synenia.Driver.YapFtpClient;
using System;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    /// <summary>
    /// Decode CSV file and get YapDigiFlexiBarcodeFile.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeFlexiBarcodeCSVJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeFlexiBarcodeCSVJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiFlexiBarcodeFile sourceFile = new YapDigiFlexiBarcodeFile();

            int index = 0;

            try
            {
                sourceFile.BarcodeNumber = Int32.Parse(fields[index++]);
                // Column 1 is passed over, so that property keeps its default in the decoded
                // object.
                index++;
                // The enum cast does not check the number against the defined members, so an
                // unknown code is stored as is.
                sourceFile.FlagType = (YapFlexiBarcodeFlagTypes)(Int32.Parse(fields[index++]));
                sourceFile.ItemCodeDigitNumber = Int32.Parse(fields[index++]);
                sourceFile.ProgramData1DigitNumber = Int32.Parse(fields[index++]);
                sourceFile.ProgramData2DigitNumber = Int32.Parse(fields[index++]);
                index++; // StartCheckDigit
                index++; // UpcEAWithAdd50
                // Any nonzero integer gives true, so "2" reads as true just like "1".
                sourceFile.FlagOfLastCheckDigit = Convert.ToBoolean(Int32.Parse(fields[index++]));
                index++; // Upc-EWithNoAssumedDigit1
                sourceFile.ProgramData1 = (YapFlexiBarcodeProgramDataTypes)(Int32.Parse(fields[index++]));
                sourceFile.ProgramData2 = (YapFlexiBarcodeProgramDataTypes)(Int32.Parse(fields[index++]));
                sourceFile.ProgramData1Shift = (YapFlexiBarcodeProgramDataShiftTypes)(Int32.Parse(fields[index++]));
                sourceFile.ProgramData2Shift = (YapFlexiBarcodeProgramDataShiftTypes)(Int32.Parse(fields[index++]));
                sourceFile.FlagOfIndiaCode128 = Convert.ToBoolean(Int32.Parse(fields[index++]));
                index++; // Jan/()
            }
            catch (Exception ex)
            {
                sourceFile.IsCorrupted = true;
                // Because index++ runs before the field is read or parsed, index is one past the
                // failing column: a bad value in column 2 reports i: 3. Fields set before the
                // failure keep their values.
                sourceFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }


            return sourceFile;
        }
    }
}
