/*
 * Turns one split CSV record into a YapDigiPasswordFile. It reads an optional password code at
 * field 3, skips field 4, then reads password fields 5 to 10 in the order
 * YapDigiDPSEncodePasswordCsvJob writes them. Failures are caught, and the record is returned
 * marked corrupted.
 */
using System;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Декодирование кодов доступа
    /// </summary>
    internal sealed class YapDigiDPSDecodePasswordCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodePasswordCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPasswordFile information = new YapDigiPasswordFile();
            int i = 0;
            try
            {
                i++;
                i++;
                i++;
                // Both branches leave i at 4. An empty code field therefore leaves PasswordCode
                // unset without shifting the later fields.
                if (fields[i] != string.Empty)
                {
                    information.PasswordCode = int.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }
                i++;
                information.SModePassword = int.Parse(fields[i++]);
                information.SchedulePassword = int.Parse(fields[i++]);
                information.SModePassword = int.Parse(fields[i++]);
                information.XModePassword = int.Parse(fields[i++]);
                information.PModePassword = int.Parse(fields[i++]);
                information.PModePassword = int.Parse(fields[i++]);
            }
            catch(Exception x)
            {
                information.IsCorrupted = true;
                // For example, a non-numeric value in field 5 is reported as "i: 6".
                information.CorruptedInfo = "i: " + i.ToString() + " - " + x.ToString();
            }
            return information;
        }
    }
}
