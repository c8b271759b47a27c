/*
 * Turns one already-split CSV record into a password file by moving a running index through the
 * fields in a fixed order, parsing some as integers and stepping over the rest. Any exception,
 * from a bad number or a record too short for the index, is caught, and the partly filled result
 * is returned marked as corrupted instead of the error reaching the caller.
 */
#region Using Directives

using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

#endregion

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600DecodePasswordCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        #region Construction

        public YapDigiDPS5600DecodePasswordCsvJob(YapDigiAbstractDevice device) : base(device) { }

        #endregion

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPasswordFile result = new YapDigiPasswordFile();
            int i = 0;

            try
            {
                i++;      //ReadingDate
                i++;
                i++;      //RecordCode
                
                // Index 3 holds the password code; an empty field is stepped over and PasswordCode
                // keeps its initial value.
                if (fields[i] != string.Empty)
                    result.PasswordCode = int.Parse(fields[i++]);
                else
                    i++;

                i++;      //StdFlag
                result.SModePassword = int.Parse(fields[i++]);

                // An empty schedule field leaves SchedulePassword at its default but still advances
                // the index, so later fields keep their positions.
                if (fields[i] != string.Empty)
                    result.SchedulePassword = int.Parse(fields[i++]);
                else
                    i++;

                result.SModePassword = int.Parse(fields[i++]);
                result.XModePassword = int.Parse(fields[i++]);
                result.PModePassword = int.Parse(fields[i++]);
                result.PModePassword = int.Parse(fields[i++]);
            }
            catch (Exception ex)
            {
                // Reads use fields[i++], so i has already moved on when int.Parse throws, and the
                // recorded index is then one past the failing field.
                result.IsCorrupted = true;
                result.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return result;
        }
    }
}
