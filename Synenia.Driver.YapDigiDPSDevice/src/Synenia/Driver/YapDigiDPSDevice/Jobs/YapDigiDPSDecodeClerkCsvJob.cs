/*
 * Turns one already split CSV row into a clerk file record by walking the fields with a running
 * index and skipping the columns it does not keep. Fields are read in a fixed order, so adding or
 * removing any increment shifts every later column; a failure flags the record as corrupted and
 * still returns the partly filled record.
 */
using System;
using Synenia.Driver.YapDevice.Execution;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;


namespace Synenia.Driver.YapDigiDPSDevice.Jobs {
    internal sealed class YapDigiDPSDecodeClerkCsvJob : YapDigiDPSAbstractDecodeCsvJob {
        public YapDigiDPSDecodeClerkCsvJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields) {
            var clerk = new YapDigiClerkFile();
            var i = 0;

            try {
                // Columns 0 to 2 are skipped, so the clerk number comes from fields[3] and, after
                // column 4 is skipped, the name comes from fields[5].
                i++;
                i++;
                i++;
                clerk.ClerkNumber = int.Parse(fields[i++]);
                i++;
                clerk.ClerkName = fields[i++];
                // Each of the five slots spans two columns, a flag and then a text, so the slots
                // cover fields[6] to fields[15] and the password is read from fields[16]; a slot
                // whose flag is "0" or whose text is empty adds no name but still consumes both
                // columns.
                for (int j = 0; j < 5; j++) {
                    if (fields[i] != "0" && fields[i + 1] != string.Empty) {
                        var name = new YapDigiDeviceString();
                        name.FontSize = YapFontSizeTypes.M1;
                        i++;
                        name.Text = fields[i++];
                        clerk.EmployeeName.Add(name);
                    } else {
                        i += 2;
                    }
                }

                clerk.ClerkPassword = int.Parse(fields[i++]);
                i++;
            } catch (Exception ex) {
                clerk.IsCorrupted = true;
                clerk.CorruptedInfo = "i: " + i + " - " + ex;
            }
            return clerk;
        }
    }
}
