/*
 * Writes a clerk totals record as a single line in the device's code page. The line holds only the
 * clerk number and the delete flag, each followed by a comma; none of the totals that
 * ClerkTotalFileReader decodes are written.
 */
using System;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System.IO;
using SmftpEncoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class ClerkTotalFileWriter : SmftpEncodeJobBase
    {
        #region Constructor
        public ClerkTotalFileWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override void ProcessJob(YapDigiAbstractFile file, Stream destinationStream)
        {
            YapDigiClerkTotalFile ydFile = file as YapDigiClerkTotalFile;

            string line = string.Empty;
            line += ydFile.ClerkNumber.ToString() + ",";
            // The flag becomes 0 or 1, so deleting clerk 3 writes 3,1, with its trailing comma.
            line += Convert.ToByte(ydFile.FlagForDeleting) + ",";

            StreamWriter sw = new StreamWriter(destinationStream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }
        #endregion
    }
}
