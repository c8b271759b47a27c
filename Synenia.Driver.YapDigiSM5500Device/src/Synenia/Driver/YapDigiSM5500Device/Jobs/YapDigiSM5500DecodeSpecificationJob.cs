/*
 * Decodes a text specification block into a YapDigiSpecificationFile. The bytes are read as UTF-8
 * with carriage returns removed, and each line of the form key=value becomes one specification
 * field. The key is parsed as hex after SpecificationNumberPrefix is prepended, and the value as
 * an unsigned decimal. A parse failure marks the file corrupted and stops decoding.
 */
using System;
using System.Globalization;
using System.Text;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;
using Synenia.Driver.YapDigiSM5500Device.Jobs.PLU;
using Synenia.Driver.YapDigiSM5500Device.Jobs.PLU.Partials;
using Synenia.Driver.YapDigiSM5500Device.Mappers;
using Encoding = System.Text.Encoding;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSM5500DecodeSpecificationJob : YapDigiSM5500AbstractDecodeJob
    {
        /// <summary>
        /// Prepended as decimal text to each key before the hex parse. Example: prefix 1 and key
        /// "0A" give "10A", which parses as 266.
        /// </summary>
        public int SpecificationNumberPrefix { get; set; }

        public YapDigiSM5500DecodeSpecificationJob(YapDigiAbstractDevice device, int specificationNumberPrefix) : base(device)
        {
            SpecificationNumberPrefix = specificationNumberPrefix;
        }

        /// <summary>
        /// Process the supported file
        /// </summary>
        /// <param name="bytes">Bytes to process</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiSpecificationFile specificationFile = new YapDigiSpecificationFile();
            var i = 0;
            try
            {
                var lines = Encoding.UTF8.GetString(bytes).Replace("\r", "").Split('\n');
                foreach (var line in lines)
                {
                    var record = line.Split('=');
                    // Only lines with exactly one '=' are used. Blank lines, lines without '=' and
                    // lines with more than one '=' are skipped silently.
                    if (record.Length == 2)
                    {
                        var number = int.Parse(SpecificationNumberPrefix + record[0],
                            NumberStyles.HexNumber);
                        var value = ulong.Parse(record[1]);
                        var field = new YapDigiFiles.CustomDataTypes.YapDigiSpecificationField
                        {
                            SpecificationNumber = number,
                            SpecificationValue = value
                        };
                        specificationFile.SpecificationFields.Add(field);
                    }
                }
            }
            catch (Exception ex)
            {
                // Fields parsed before the failing line stay in the list; the exception text is
                // stored for diagnosis.
                specificationFile.IsCorrupted = true;
                specificationFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return specificationFile;
        }
    }
}
