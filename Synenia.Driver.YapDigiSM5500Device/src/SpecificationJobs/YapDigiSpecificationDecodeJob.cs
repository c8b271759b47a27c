/*
 * Turns a specification reply into a specification file by reading the bytes as UTF-8 text with
 * one key=value pair per line. Any parse failure stops decoding and marks the file corrupted, and
 * fields already added stay in the file.
 */
namespace SpecificationJobs
{
    using System;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    internal sealed class YapDigiSpecificationDecodeJob : DecodeJobs.YapDigiSM5500AbstractDecodeJob
    {
        public int BaseAddress { get; set; }

        public YapDigiSpecificationDecodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device, int Index) : base(device)
        {
            BaseAddress = Index;
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            YapDigiSpecificationFile specificationFile = new YapDigiSpecificationFile();

            int i = 0;
            try
            {
                string data = System.Text.Encoding.UTF8.GetString(bytes);
                // Removing carriage returns first lets both CRLF and LF endings split cleanly.
                string[] dataLines = data.Replace("\r", "").Split('\n');
                foreach (string dataLine in dataLines)
                {
                    string[] dataParts = dataLine.Split('=');
                    // Blank lines and lines with no '=' or more than one are skipped.
                    if (dataParts.Length != 2)
                        continue;

                    // The base address is joined as decimal text before the key, and the whole
                    // string is then read as hex: base 1 and key "0A" give "10A", which is 266.
                    int fieldNumber = Int32.Parse(BaseAddress + dataParts[0], System.Globalization.NumberStyles.HexNumber);
                    // A non-numeric or negative value throws here and ends decoding.
                    ulong fieldValue = UInt64.Parse(dataParts[1]);
                    var specificationField = new YapDigiSpecificationField() { SpecificationNumber = fieldNumber, SpecificationValue = fieldValue };
                    specificationFile.SpecificationFields.Add(specificationField);
                }
            }
            catch (Exception e)
            {
                specificationFile.IsCorrupted = true;
                specificationFile.CorruptedInfo = "i: " + i + " - " + e.ToString();
            }

            return specificationFile;
        }
    }
}
