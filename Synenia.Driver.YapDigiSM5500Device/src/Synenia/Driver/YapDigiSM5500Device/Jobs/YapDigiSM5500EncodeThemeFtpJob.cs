/*
 * Produces the theme payload for the scale by fetching, with WebClient, the bytes that the theme
 * file's ThemeFile value names and copying them unchanged. The stream overload writes into the
 * caller's stream. The buffer overload runs the stream overload against a MemoryStream and swaps
 * in the result.
 */
using System.IO;
using System.Net;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;


namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSM5500EncodeThemeFtpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSM5500EncodeThemeFtpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var themeFile = supportedFile as YapDigiThemeFile;

            byte[] arrFile;

            using (var c = new WebClient())
            {
                arrFile = c.DownloadData(themeFile.ThemeFile);
            }

            // The writer is flushed but not disposed, because disposing a BinaryWriter also closes
            // the stream it wraps, and that stream belongs to the caller.
            var bw = new BinaryWriter(dataStream);
            bw.Write(arrFile);
            bw.Flush();
            
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var memoryStream = new MemoryStream();
            ProcessJob(supportedFile, memoryStream);

            // The caller's buffer is replaced by an array exactly the size of the download, and i
            // is left unchanged.
            buffer = memoryStream.ToArray();
            memoryStream.Close();
        }

    }
}
