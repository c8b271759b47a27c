using System;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    /// <summary>
    /// Job meant to parse device Unit CSV data by YapDevice driver.
    /// </summary>
    /// <remarks>Contains complete device CSV model mapping table missed in <B>YapDigiDevice</B> class.</remarks>
    internal sealed class YapDigiRM5800DecodeUnitCSVJob : Synenia.Driver.YapDigiSMFTPDevice.Jobs.YapDigiSMFTPAbstractDecodeCsvJob
    {
        /// <summary>
        /// Creates a new instance of the job.
        /// </summary>
        /// <param name="device">Host device driver instance.</param>
        public YapDigiRM5800DecodeUnitCSVJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device)
            : base(device)
        {

        }

        /// <summary>
        /// Decodes parsed fields into appropriate YAP device file object.
        /// </summary>
        /// <param name="fields">An array of CSV fields</param>
        /// <returns>YapDigiAbstractFile object filled by values taken from array of field values.</returns>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            // Fields are read by position in the scale's unit column order.
            YapDigiUnitFile file = new YapDigiUnitFile();
            int i = 0;
            try
            {
            file.Code = Int32.Parse(fields[i++]);      // code = id0
            // The deletion flag column is skipped on decode, so decoded units never carry it.
            i++;                                 // flagForDeleting = id1
            file.TypeCode = fields[i++];         // typeCode = Flag Measure
            file.Name = fields[i++];             // name = Unit Name
            // Text fields are taken as is, with no trimming or unquoting.
            file.Description = fields[i++]; // description = Derived From
            file.Symbol = fields[i++];           // symbol = Unit Form
            
            }
            catch (Exception ex)
            {
                // Failures leave the remaining fields unset and the record flagged; i is one past
                // the failing column.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() +  " - " + ex.ToString();
            }
            return file;
        }
    }

    /// <summary>
    /// Job meant to encode incoming YAP device file object by YapDevice driver.
    /// </summary>
    /// <remarks>Contains complete device CSV model mapping table missed in <B>YapDigiDevice</B> class.</remarks>
    internal sealed class YapDigiRM5800EncodeUnitCSVJob : Synenia.Driver.YapDigiSMFTPDevice.Jobs.YapDigiSMFTPAbstractEncodeJob
    {
        /// <summary>
        /// Creates a new instance of the job.
        /// </summary>
        /// <param name="device">Host device driver instance.</param>
        public YapDigiRM5800EncodeUnitCSVJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device)
            : base(device)
        {

        }

        /// <summary>
        /// Encodes incoming YapDigiAbstractFile into YapDigiDevice supported stream.
        /// </summary>
        /// <param name="supportedFile">A YAP device file being encoded.</param>
        /// <param name="dataStream">The encoded YAP device file mapped to YapDigiDevice driver supported stream.</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            // A file that is not a unit makes unit null and the next line throws.
            YapDigiUnitFile unit = supportedFile as YapDigiUnitFile;

            string csv = string.Empty;
            // The column order must match the decoder so a written record reads back into the same
            // fields.
            csv += unit.Code.ToString() + ",";     // code = id0
            csv += Convert.ToByte(unit.FlagForDeleting) + ",";   // flagForDeleting = id1
            // Text values are written unescaped, so a comma inside one shifts the following
            // columns.
            csv += unit.TypeCode + ",";            // typeCode = Flag Measure
            csv += unit.Name + ",";                // name = Unit Name
            csv += unit.Description + ",";         // description = Derived From
            // A trailing comma follows the last field, giving an extra empty column.
            csv+=unit.Symbol + ",";              // symbol = Unit Form

            // Flushed without disposing so the caller keeps ownership of the stream.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(dataStream, base.CharacterEncoding);
            sw.WriteLine(csv);
            sw.Flush();
        }
    }
}
