/*
 * Turns one split CSV record into a main-group advanced container file. It reads department code,
 * object code, object type, a skipped column, container code and short name, in that order. A
 * parse or index failure is caught and reported on the returned file rather than thrown.
 */
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiRM5800Device.Jobs;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    using System;

    using Synenia.Driver.YapDigiDevice;

    internal sealed class YapDigiRM5800DecodeMainGroupAdvancedContainerJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiRM5800DecodeMainGroupAdvancedContainerJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var supportedFile = new YapDigiMainGroupAdvancedContainerFile();

            var i = 0;
            try
            {
                supportedFile.DepartmentCode = Int32.Parse(fields[i++]);
                supportedFile.ObjectCode = Int32.Parse(fields[i++]);
                supportedFile.ObjectType = (YapDigiMainGroupAdvancedContainerObjectType)Int32.Parse(fields[i++]);
                // The fourth column is passed over; the matching encoder writes the deletion flag
                // there.
                i++;
                supportedFile.ContainerCode = Int32.Parse(fields[i++]);
                supportedFile.ShortName = fields[i++];
            }
            catch (Exception ex)
            {
                supportedFile.IsCorrupted = true;
                // The index has already moved past the failing column, so a bad department code
                // reports i: 1.
                supportedFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return supportedFile;
        }
    }

}
