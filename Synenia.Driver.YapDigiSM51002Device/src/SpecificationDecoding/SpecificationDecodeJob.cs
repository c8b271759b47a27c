/*
 * Decodes a specification record into a YapDigiSpecificationFile with exactly 800 one-byte fields
 * when the input is long enough. After a 4-byte BCD specification number, a 2-byte length and two
 * bytes that are stepped over, field i is read from offset 8 + i, so complete input needs 808
 * bytes. Fields 0, 7, 24 and 25 keep the raw byte, and all others pass through BCDToInt. If data
 * runs short, the fields added before the failure stay in SpecificationFields and the file is
 * flagged corrupted.
 */
namespace SpecificationDecoding
{
    using System;

    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    
    internal sealed class SpecificationDecodeJob : DecodeJobs.DecodeJobBase
    {
        public SpecificationDecodeJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiSpecificationFile file = new YapDigiSpecificationFile();

            YapDigiSpecificationField field;

            int index = 0;

            try
            {
                int length;

                byte[] buffer = new byte[4];

                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                file.SpecificationNumber = BCDToInt(buffer);

                length = (data[index++] << 8) + data[index++];

                // Offsets 6-7 are stepped over, so the fields start at offset 8.
                index += 2;

                for (var i = 0; i < 800; i++)
                {
                    field = new YapDigiSpecificationField();

                    field.SpecificationNumber = i;

                    switch (i)
                    {
                        case 0:
                        case 7:
                        case 24:
                        case 25:
                            // These four positions store the byte value itself; for example, 0x12
                            // is kept as 18 rather than decoded as BCD.
                            field.SpecificationValue = (ulong)data[index++];

                            break;

                        default:
                            field.SpecificationValue =
                                (ulong)BCDToInt(new byte[]{data[index++]});

                            break;
                    }

                    // A field is added only after its byte has been read, so a short input never
                    // leaves a half-filled field in the list.
                    file.SpecificationFields.Add(field);
                }
            }
            catch (Exception exception)
            {
                file.IsCorrupted    = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + exception.ToString();
            }

            return file;
        }
    }
}
