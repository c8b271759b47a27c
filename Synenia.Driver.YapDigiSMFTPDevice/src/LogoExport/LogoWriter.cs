/*
 * Writes a logo record as one CSV line: logo number, delete flag as 0 or 1, and the bitmap bytes
 * from BitmapToBytes (run on a clone) as uppercase hex, with no row-size field and no splitting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace LogoExport
{
    internal sealed class LogoWriter : SmftpEncoding.SmftpEncodeJobBase
    {
        public LogoWriter(YapDigiAbstractDevice device) : base(device) { }
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiLogoFile logo = file as YapDigiLogoFile;

            string text = string.Empty;
            text += logo.LogoNumber + ",";
            text += Convert.ToByte(logo.FlagForDeleting) + ",";

            byte bytesPerRow;
            // LogoData must be set, since there is no null check here; the returned bytes per row
            // is not written.
            byte[] data = BitmapToBytes((Bitmap)logo.LogoData.Clone(), out bytesPerRow);

            text += BitConverter.ToString(data).Replace("-", string.Empty);

            StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));

            writer.WriteLine(text);
            writer.Flush();
        }
    }
}
