using System;
using System.IO;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV encode job class for the PrintFormat file type.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodePrintFormatCsvJob : YapDigiSMFTPAbstractEncodeJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPEncodePrintFormatCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapDigiAbstractDevice object.</param>
        public YapDigiSMFTPEncodePrintFormatCsvJob(YapDigiAbstractDevice device)
            : base(device) {
        }

        #endregion

        #region Implementation of YapAbstractJob

        /// <summary>
        ///  Processes the job.
        /// </summary>
        /// <param name="supportedFile">An instance of a YapAbstractFile object.</param>
        /// <param name="dataStream">The reference to the data stream.</param>
        /// <exception cref="ArgumentNullException"><paramref name="supportedFile"/> is null. -or- <paramref name="dataStream"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="supportedFile"/> must be of type YapDigiPrintFormatFile.</exception>
        /// <exception cref="IOException">Unknown device type!</exception>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
            YapDigiPrintFormatFile file = supportedFile as YapDigiPrintFormatFile;
            string content = string.Empty;

            // The scale numbers formats from zero, so the label type's byte value is shifted down
            // by 16 before it is written.
            content += ((byte)this.GetLabelType(file.LabelType) - 16).ToString() + ",";    // Format No.
            content += Convert.ToByte(file.FlagForDeleting) + ",";      // Delete Flag
            // Width and height are rounded to whole units, since the line carries no decimals for
            // them.
            content += Math.Round(file.PrintFormatWidth, 0) + ",";       // Format Width
            content += Math.Round(file.PrintFormatHeight, 0) + ",";      // Format Length
            // Grade is always written as zero and the comment field is left empty, so each line
            // has six fields.
            content += ("0" + ",");                                     // Format Grade
            content += ",";                                             // Format Comment

            // Write into the raw data stream.
            StreamWriter writer = new StreamWriter(dataStream, this.CharacterEncoding);
            // The writer is flushed but not disposed, so the caller's stream stays open for
            // further jobs.
            writer.WriteLine(content);
            writer.Flush();
        }
        #endregion
    }
}
