/*
 * Parses one comma-separated main group record into a YapDigiMainGroupFile. It reads the code from
 * column 3, the name from column 5, an optional code type from column 8 and the linked department
 * code from column 9. Errors are caught and recorded on the file rather than thrown.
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

namespace MainGroupFileDecoding
{
    internal sealed class MainGroupDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        public MainGroupDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }

        public override YapDigiAbstractFile ProcessJob(string inString)
        {
            var source = new YapDigiMainGroupFile();

            int i = 0;

            string[] values = YapCSVKontroler.Interpretuj(inString, ',').ToArray();

            try
            {
                i++; // datum editace

                i++;
                i++;

                source.MainGroupCode = int.Parse(values[i++]);

                i++;

                source.MainGroupName.Text = values[i++];

                i++;
                i++;

                // An empty column 8 leaves CodeType unset. values[i - 1] reads that same column
                // again because i has already moved on.
                if (values[i++] != string.Empty)
                {
                    source.CodeType = (YapCodeTypes)int.Parse(values[i - 1]);
                }

                // Unlike the code type, this column is required. A record with only nine columns
                // fails here and is marked corrupted.
                source.LinkedDepartmentCode = int.Parse(values[i++]);
            }
            catch (Exception ex)
            {
                source.IsCorrupted = true;
                // i is one past the failing column, because each values[i++] advances first. A bad
                // column 9 reports i: 10.
                source.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return source;
        }
    }
}
