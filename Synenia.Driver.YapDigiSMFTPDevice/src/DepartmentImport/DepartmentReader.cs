/*
 * Parses one CSV line into a department record: field 0 is the code, field 1 (the delete flag) is
 * skipped, and field 2 is the name.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace DepartmentImport
{
    internal sealed class DepartmentReader : SmftpDecoding.SmftpDecodeJobBase
    {
        public DepartmentReader(YapDigiAbstractDevice device) : base(device) { }
        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiDepartmentFile file = new YapDigiDepartmentFile();
            int i = 0;
            string[] fields = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                file.DepartmentCode = int.Parse(fields[i++]);
                i++;
                file.DepartmentName.Text = fields[i++];
            }
            catch (System.Exception ex)
            {
                file.IsCorrupted = true;
                // Any parse or index failure marks the record corrupted instead of throwing; i is
                // already past the failing field, so a non-numeric code reports "i: 1".
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
