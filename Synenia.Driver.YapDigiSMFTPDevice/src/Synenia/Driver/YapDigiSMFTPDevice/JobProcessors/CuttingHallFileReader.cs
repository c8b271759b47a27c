/*
 * Parses a comma-separated cutting hall record into a YapDigiCuttingHallFile, in the order
 * CuttingHallFileWriter writes it. The fields are the number, the delete flag (skipped), the
 * linked country number, then the name. Any exception is caught and turns the result into a
 * corrupted entry that keeps the fields parsed so far.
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
    internal sealed class CuttingHallFileReader : SmftpDecodeJobBase
    {
        #region Constructor
        public CuttingHallFileReader(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override YapDigiAbstractFile ProcessJob(string fileContent)
        {
            YapDigiCuttingHallFile result = new YapDigiCuttingHallFile();
            int index = 0;
            string[] parts = YapCSVKontroler.Interpretuj(fileContent, ',').ToArray();
            try
            {
                result.CuttingHallNumber = int.Parse(parts[index++]);
                index++;
                // This field must be an integer; anything else fails the parse and leaves only
                // CuttingHallNumber set.
                result.LinkedCuttingHallCountry = int.Parse(parts[index++]);
                result.CuttingHallName.Text = parts[index++];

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
