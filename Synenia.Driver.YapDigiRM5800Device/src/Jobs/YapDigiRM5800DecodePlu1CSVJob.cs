using System;
using System.Globalization;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    /// <summary>
    /// Job meant to parse device PLU CSV data by YapDevice driver.
    /// </summary>
    /// <remarks>Contains complete device CSV model mapping table missed in <B>YapDigiDevice</B> class.</remarks>
    internal sealed class YapDigiRM5800DecodePlu1CSVJob : Synenia.Driver.YapDigiSMFTPDevice.Jobs.YapDigiSMFTPAbstractDecodeCsvJob
    {
        /// <summary>
        /// Creates a new instance of the job.
        /// </summary>
        /// <param name="device">Host device driver instance.</param>
        public YapDigiRM5800DecodePlu1CSVJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device)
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
            // Fields are read by position: the index order must match the scale's PLU column order
            // exactly.
            YapDigiRMPLU1File file = new YapDigiRMPLU1File();
            int i = 0;
            try
            {
            // Int32.Parse uses the current culture; an empty or non-numeric code throws and marks
            // the record corrupted.
            file.PluCode = Int32.Parse(fields[i++]);      // code = 0   /  PluCode
            i++;                                    // format = 1 /  Not used for this driver.  
            i++;                                    // priceLbl[0] = 2 / Not used for this driver.  
            i++;                                    // priceLbl[1] = 3 / Not used for this driver.  
            i++;                                    // priceLbl[2] = 4 / Not used for this driver.  
            i++;                                    // priceLbl[3] = 5 / Not used for this driver.  
            i++;                                    // unitTare = 6 / Not used for this driver.  
            // Columns 7 to 16 are skipped; each increment must stay so the weight is read from
            // column 17.
            i++;
            i++;
            i++;
            i++;
            i++;
            i++;
            i++;
            i++;
            i++;
            i++;
            // Weight is parsed with invariant culture so a dot is always the decimal separator.
            file.Weight = decimal.Parse(fields[i++], CultureInfo.InvariantCulture);            // isWtDate = 17 - Weight
            file.WeightConvertFlag = Int32.Parse(fields[i++]);      // printProdDate = 18 / Weight Convert Flag 
            file.WeightConvertUOM = fields[i++];         // categoryCode = 19 / Weight Convert UOM
            file.WeightConvertDecimalPoint = Int32.Parse(fields[i++]);  // ifriCode = 20 / Weight Convert Decimal Point
            
        }
            catch (Exception ex)
            {
                // Parsing failures never throw out; the partly filled record is returned flagged,
                // with i showing the column reached.
                file.IsCorrupted = true;
                // i has already been incremented past the failing field, so it is one more than
                // the column that failed.
                file.CorruptedInfo = "i: " + i.ToString() +  " - " + ex.ToString();
            }
            return file;
        }
    }

    /// <summary>
    /// Job meant to encode incoming YAP device file object by YapDevice driver.
    /// </summary>
    /// <remarks>Contains complete device CSV model mapping table missed in <B>YapDigiDevice</B> class.</remarks>
    internal sealed class YapDigiRM5800EncodePlu1CSVJob : Synenia.Driver.YapDigiSMFTPDevice.Jobs.YapDigiSMFTPAbstractEncodeJob
    {
        /// <summary>
        /// Creates a new instance of the job.
        /// </summary>
        /// <param name="device">Host device driver instance.</param>
        public YapDigiRM5800EncodePlu1CSVJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device)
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
            // A non-PLU1 file makes plu null and the next line throws NullReferenceException.
            YapDigiRMPLU1File plu = supportedFile as YapDigiRMPLU1File;

            string csv = string.Empty;
            csv += plu.PluCode.ToString() + ",";
            // The deletion flag is written as 0 or 1 into column 1, which the decoder skips as
            // format.
            csv += Convert.ToByte(plu.FlagForDeleting) + ",";
            // Placeholder columns must stay in count and order so Weight lands in column 17, as
            // the decoder expects.
            csv += "" + ",";        // priceLbl[0] = Not used for this driver.  
            csv += "" + ",";        // priceLbl[1] = Not used for this driver.  
            csv += "0" + ",";        // priceLbl[2] = Not used for this driver.  
            csv += "0" + ",";        // priceLbl[3] = Not used for this driver.  
            csv += "" + ",";        // unitTare = Not used for this driver.  
            csv +=  "0" + ",";
            csv +=  "0" + ",";
            csv +=  "0" + ",";
            csv +=  "0" + ",";
            csv +=  "" + ",";
            csv +=  "0" + ",";
            csv +=  "0" + ",";
            csv +=  "0" + ",";
            csv +=  "0" + ",";
            csv +=  "0" + ",";
             // The format gives at least two integer and exactly four decimal digits, e.g. 1.5
             // becomes 01.5000.
             csv+=plu.Weight.ToString("00.0000", CultureInfo.InvariantCulture) + ",";     // isWtDate = Weight
            csv += plu.WeightConvertFlag.ToString() + ",";       // printProdDate = Weight Convert Flag
            // The text is not quoted or escaped, so a comma in it shifts later columns.
            csv += plu.WeightConvertUOM + ",";                  // categoryCode = Weight Convert UOM
            // Every field, including the last, is followed by a comma, leaving an empty trailing
            // column.
            csv += plu.WeightConvertDecimalPoint.ToString() + ",";    // ifriCode = Weight Convert Decimal Point

            // The writer is flushed but not disposed so the caller's stream stays open.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(dataStream, base.CharacterEncoding);
            sw.WriteLine(csv);
            sw.Flush();
        }
    }
}
