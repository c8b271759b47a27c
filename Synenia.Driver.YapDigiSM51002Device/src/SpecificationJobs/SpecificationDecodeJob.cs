/*
 * Decodes a specification record into a YapDigiSpecificationFile holding a record number and 800
 * one-byte fields, each numbered by its position. The header is the BCD specification number, two
 * pack-size bytes and two skipped bytes. The fields therefore occupy offsets 8 to 807, and a full
 * record is 808 bytes.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using PluJobBases;

namespace SpecificationJobs
{
    sealed class SpecificationDecodeJob : AbstractFileParser
    {
        public SpecificationDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        public override YapDigiAbstractFile ProcessJob(byte[] buffer)
        {
            YapDigiSpecificationFile item = new YapDigiSpecificationFile();
            YapDigiSpecificationField spec;
            int i = 0;

            try
            {
                int packSize = 0;
                byte[] data = new byte[4];

                // Specification number 4
                data[0] = buffer[i++];
                data[1] = buffer[i++];
                data[2] = buffer[i++];
                data[3] = buffer[i++];
                item.SpecificationNumber = BCDToInt(data);

                // Pack size
                packSize = (buffer[i++] << 8) + (buffer[i++]);
                // Bytes 6 and 7 are stepped over so that the first field is read from offset 8.
                i += 2;

                for (int index = 0; index < 800; index++)
                {
                    spec = new YapDigiSpecificationField();
                    // The field's number is its position, 0 to 799, not the record's
                    // SpecificationNumber.
                    spec.SpecificationNumber = index;

                    switch (index)
                    { 
                        // These four positions keep the raw byte value, 0 to 255, while every
                        // other position decodes its single byte as BCD.
                        case 0:
                        case 7:
                        case 24:
                        case 25:
                            spec.SpecificationValue = (ulong)buffer[i++];
                            break;
                        default:
                            spec.SpecificationValue = (ulong)BCDToInt(new byte[] { buffer[i++] });
                            break;
                    }
                    // Fields are added as they are read, so on a short buffer the list keeps the
                    // ones decoded before the failure and IsCorrupted is set.
                    item.SpecificationFields.Add(spec);
                }
            }
            catch (Exception ex)
            {
                item.IsCorrupted = true;
                item.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return item;
        }
    }
}
