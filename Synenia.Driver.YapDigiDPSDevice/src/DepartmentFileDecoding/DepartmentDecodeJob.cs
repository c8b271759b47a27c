/*
 * Turns one comma-separated department record into a YapDigiDepartmentFile: the code comes from
 * column 3, the name from column 5 and an optional code type from column 8, and the other columns
 * are skipped. Any parse or index failure is caught and marks the result corrupted.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;

namespace DepartmentFileDecoding
{
    internal sealed class DepartmentDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        public DepartmentDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }

        public override YapDigiAbstractFile ProcessJob(string inString)
        {
            var source = new YapDigiDepartmentFile();

            int i = 0;

            string[] values = YapCSVKontroler.Interpretuj(inString, ',').ToArray();

            try
            {
                i++; // datum editace

                i++;
                i++;

                source.DepartmentCode = int.Parse(values[i++]);

                i++;

                source.DepartmentName.Text = values[i++];

                i++;
                i++;

                // An empty column 8 leaves CodeType unset. values[i - 1] reads the same column
                // again because i has already moved past it.
                if (values[i++] != string.Empty)
                {
                    source.CodeType = (YapCodeTypes)int.Parse(values[i - 1]);
                }
            }
            catch (Exception ex)
            {
                source.IsCorrupted = true;
                // i is already one past the failing column, since values[i++] advances before the
                // parse or index fails. A bad code in column 3 therefore reports i: 4.
                source.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return source;
        }
    }
}
