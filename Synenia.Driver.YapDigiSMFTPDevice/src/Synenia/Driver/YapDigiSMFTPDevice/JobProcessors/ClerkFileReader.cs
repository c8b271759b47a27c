/*
 * Parses one comma-separated clerk record into a YapDigiClerkFile, in the field order
 * ClerkFileWriter produces. The fields are the number, the delete flag (skipped), the name, a
 * numeric password and a status. An error during parsing marks the result corrupted instead of
 * propagating.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class ClerkFileReader : SmftpDecodeJobBase
    {
        #region Constructor
        public ClerkFileReader(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override YapDigiAbstractFile ProcessJob(string fileContent)
        {
            YapDigiClerkFile result = new YapDigiClerkFile();
            int index = 0;
            string[] parts = YapCSVKontroler.Interpretuj(fileContent, ',').ToArray();
            try
            {
                result.ClerkNumber = int.Parse(parts[index++]);
                index++;
                result.ClerkName = parts[index++];
                result.ClerkPassword = int.Parse(parts[index++]);                
                // The enum cast accepts any integer, so an unknown status code is stored without
                // error.
                result.ClerkStatus = (YapClerkStatusTypes)int.Parse(parts[index++]);


            }
            catch (Exception ex)
            {
                // Fields parsed before the failure stay set on the returned object, and
                // CorruptedInfo holds the index one past the failing read.
                result.IsCorrupted = true;
                result.CorruptedInfo = string.Format("i: {0} - {1}", index, ex.ToString());
            }
            return result;
        }
        #endregion
    }
}
