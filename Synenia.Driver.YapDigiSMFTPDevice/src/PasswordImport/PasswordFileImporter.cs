/*
 * Parses one comma-separated password line back into a password record, reading fields by a
 * running index in the order PasswordExport writes them. Any parse failure or missing field throws
 * and is caught. The record is then still returned, flagged as corrupted, with the index reached
 * and the exception text, and it keeps the fields set before the failure.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using SmftpDecoding;

namespace PasswordImport
{
    internal sealed class PasswordFileImporter : SmftpDecodeJobBase
    {
        public PasswordFileImporter(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string data)
        {
            YapDigiPasswordFile result = new YapDigiPasswordFile();

            int i = 0;
            string[] itms = YapCSVKontroler.Interpretuj(data, ',').ToArray();
            try
            {
                result.PasswordCode = int.Parse(itms[i++]);

                // Skips the delete flag field without reading it back into the record.
                i++;

                result.XModePassword = int.Parse(itms[i++]);
                result.SModePassword = int.Parse(itms[i++]);
                result.ZModePassword = int.Parse(itms[i++]);
                result.PModePassword = int.Parse(itms[i++]);
                result.UModePassword = int.Parse(itms[i++]);
                result.RModePassword = int.Parse(itms[i++]);
            }
            catch (Exception ex)
            {
                result.IsCorrupted = true;
                // Because i has already advanced past a field whose parse failed, the index shows
                // how far reading got.
                result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return result;
        }
    }
}
