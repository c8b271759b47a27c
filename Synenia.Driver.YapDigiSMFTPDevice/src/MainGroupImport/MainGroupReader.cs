/*
 * Parses one main-group CSV line: code at field 0, linked department at field 2 and name at field
 * 4, with the delete flag and the empty field skipped.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace MainGroupImport
{
    internal sealed class MainGroupReader : SmftpDecoding.SmftpDecodeJobBase
    {
        public MainGroupReader(YapDigiAbstractDevice device) : base(device) { }
        public override YapDigiAbstractFile ProcessJob(string line)
        {
            YapDigiMainGroupFile file = new YapDigiMainGroupFile();
            int i = 0;
            string[] fields = YapCSVKontroler.Interpretuj(line, ',').ToArray();
            try
            {
                file.MainGroupCode = int.Parse(fields[i++]);
                i++;
                file.LinkedDepartmentCode = int.Parse(fields[i++]);
                i++;
                file.MainGroupName.Text = fields[i++];
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                // Failures mark the record corrupted; i is one past the failing field, so a bad
                // linked department code reports "i: 3".
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
