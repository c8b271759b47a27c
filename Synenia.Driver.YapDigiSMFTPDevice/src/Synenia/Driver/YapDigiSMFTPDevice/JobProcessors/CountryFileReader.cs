/*
 * Parses a comma-separated country record into a YapDigiCountryFile. It reads the number, skips
 * the second field (where CountryFileWriter puts the delete flag), then reads the name. Parsing
 * errors are caught and mark the result corrupted, with the index and exception text in
 * CorruptedInfo.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class CountryFileReader : SmftpDecodeJobBase
    {
        #region Constructor
        public CountryFileReader(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override YapDigiAbstractFile ProcessJob(string fileContent)
        {
            YapDigiCountryFile result = new YapDigiCountryFile();
            int index = 0;
            string[] parts = YapCSVKontroler.Interpretuj(fileContent, ',').ToArray();
            try
            {
                result.CountryNumber = int.Parse(parts[index++]);
                index++;
                // A record with only two fields fails here and leaves CountryNumber set on the
                // corrupted result.
                result.CountryName.Text = parts[index++];
            }
            catch (Exception ex)
            {
                result.IsCorrupted = true;
                result.CorruptedInfo = string.Format("i: {0} - {1}", index, ex.ToString());
            }
            return result;
        }
        #endregion
    }
}
