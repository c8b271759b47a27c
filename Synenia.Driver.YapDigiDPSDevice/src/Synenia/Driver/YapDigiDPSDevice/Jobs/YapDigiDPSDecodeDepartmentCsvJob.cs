/*
 * Decodes a department row into a YapDigiDepartmentFile with a code, a name and an optional code
 * type. Parse or index failures mark the file as corrupted instead of throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSDecodeDepartmentCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeDepartmentCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var decodedFile = new YapDigiDepartmentFile();

            int i = 0;
            try
            {
                // The code is at 3, the name text at 5 and the code type at 8. No font size is
                // read for the name.
                i++;
                i++;
                i++;
                decodedFile.DepartmentCode = int.Parse(fields[i++]);
                i++;
                decodedFile.DepartmentName.Text = fields[i++];
                i++;
                i++;
                // An empty code type field leaves CodeType at its default instead of failing in
                // int.Parse. A row that ends before index 8 still throws and marks the file
                // corrupted.
                if (fields[i] != string.Empty)
                    decodedFile.CodeType = (YapDigiFiles.Enums.YapCodeTypes)int.Parse(fields[i++]);
            }
            catch (Exception ex)
            {
                decodedFile.IsCorrupted = true;
                decodedFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return decodedFile;
        }
    }
}
