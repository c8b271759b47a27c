/*
 * Turns one split CSV record into a YapDigiMainGroupFile. It reads the group code from field 3,
 * the name text from field 5, an optional code type from field 8 and the linked department from
 * field 9, stepping over all other fields. Failures are caught, and the record is returned marked
 * corrupted.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Декодирование группы товаров
    /// </summary>
    internal sealed class YapDigiDPSDecodeMainGroupCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeMainGroupCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiMainGroupFile information = new YapDigiMainGroupFile();
            
            int i = 0;
            try
            {
                i++;
                i++;
                i++;
                information.MainGroupCode = int.Parse(fields[i++]);
                i++;
                information.MainGroupName.Text = fields[i++];
                i++;
                i++;
                // i is advanced inside the test, so fields[i - 1] reads the same field 8. An empty
                // field 8 still leaves i at 9.
                if (fields[i++] != string.Empty)
                {
                    information.CodeType = (YapCodeTypes)int.Parse(fields[i - 1]);
                }
                information.LinkedDepartmentCode = int.Parse(fields[i++]);
            }
            catch (Exception x)
            {
                information.IsCorrupted = true;
                information.CorruptedInfo = "i: " + i.ToString() + " - " + x.ToString();
            }
            return information;
        }
    }
}
