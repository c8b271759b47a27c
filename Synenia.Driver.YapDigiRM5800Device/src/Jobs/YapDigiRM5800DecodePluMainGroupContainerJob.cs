/*
 * Decodes a main group container record into group code, object code, object type, container code,
 * short name and an optional button position. The fourth column, which the encode job writes as
 * the delete flag, is skipped. Failures are caught and stored on the returned object as corruption
 * info.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    internal sealed class YapDigiRM5800DecodePluMainGroupContainerJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiRM5800DecodePluMainGroupContainerJob(
           YapDigiAbstractDevice device)
            : base(device)
        { }


        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPluMainGroupContainerFile supportedFile = new YapDigiPluMainGroupContainerFile();
            int iterator = 0;

            try {
                // Each fields[iterator++] read past the end of the record throws
                // IndexOutOfRangeException into the catch below, so a record with fewer than six
                // columns is marked corrupted.
                supportedFile.MainGroupCode = int.Parse(fields[iterator++]);
                supportedFile.ObjectCode = int.Parse(fields[iterator++]);
                // The parsed integer is cast with no range check, so a number outside the enum's
                // named values is still stored.
                supportedFile.ObjectType = (YapDigiPluMainGroupContainerFileObjectType)int.Parse(fields[iterator++]);
                iterator++;
                supportedFile.ContainerCode = int.Parse(fields[iterator++]);
                supportedFile.ShortName = fields[iterator++];
                // If the record has no field at this index, ButtonPosition keeps its default.
                // A blank value leaves ButtonPosition at its default.
                if(iterator < fields.Length && !string.IsNullOrWhiteSpace(fields[iterator]))
                    supportedFile.ButtonPosition = int.Parse(fields[iterator++]);
            }
            catch (Exception ex) {
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + iterator + " - " + ex;
            }



            return supportedFile;
        }

    }
}
