using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSDecodeTotalJob"/> class. This class
    /// represents a input job for DPS device of decoding local data into
    /// supported file.
    /// </summary>
    /// <remarks>
    /// For decode total (weighing) .CSV files. Construct the object and set
    /// all data into. After all data entered call the ProcessJob() method.
    /// The returned supported file has IsCorrupted flag. If file is not
    /// corrupted operation is success and can see the errors about.
    /// </remarks>
    internal sealed class YapDigiDPSDecodeTotalJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeTotalJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Fields are read strictly by position, so every skipped column must still advance i;
        /// dropping or adding one shifts every later field. Only the leading fields up to the shop
        /// number are kept, and the trailing skips read nothing, so a short row still decodes once
        /// the shop number is read.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTotalFile totalFile = new YapDigiTotalFile();
            int i = 0;
            try
            {
                i++; // DEL1
                i++; // DEL2
                totalFile.MachineNumber = int.Parse(fields[i++]);
                totalFile.GroupNumber = int.Parse(fields[i++]);
                totalFile.PluNumber = int.Parse(fields[i++]);
                i++; // DEL3
                totalFile.Ean = fields[i++];
                totalFile.BarcodeType = (YapBarcodeFormatTypes)int.Parse(fields[i++]);
                // A flag of 0 marks a weighed item; any other number marks it as not weighed.
                if (int.Parse(fields[i++]) == 0)
                    totalFile.Weighted = true;
                else
                    totalFile.Weighted = false;
                totalFile.Price = int.Parse(fields[i++]);
                i++; // Price Unit
                totalFile.MarkDownValue = int.Parse(fields[i++]); // Mark Down
                i++; // Unit Of MarkDown
                totalFile.TotalPackage = int.Parse(fields[i++]);
                totalFile.TotalWeight = int.Parse(fields[i++]);
                totalFile.TotalPrice = int.Parse(fields[i++]); // Price (%Var: TotalPrice01)
                totalFile.TotalNumberOfLabel = int.Parse(fields[i++]);
                // Date and time arrive as two columns and are joined before parsing, e.g.
                // "20240131" and "1405" give 31 Jan 2024 14:05 under the "yyyyMMddHHmm" pattern.
                string date = fields[i++];
                string time = fields[i++];
                string dateTime = date + time;
                totalFile.PackedDate = DateTime.ParseExact(dateTime, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                totalFile.ShopNumber = int.Parse(fields[i++]);
                i++; // HINISDUMMY1
                i++; // HINISDUMMY2
                i++; // HINISDUMMY3
                i++; // OPERATORCODE
                i++; // ORIGINCODE
                i++; // METKID
                i++; // PLACEOFUSAGE
                i++; // PLACEOFISSUE
                i++;
                for (int j = 0; j < 5; j++)
                    i++; // PROCESSINGDATE %j
                i++; // WEIGHING_TERRITORY
                i++; // -USERDATE1-
                i++; // -USERDATE2-
                i++; // -USERDATE3-
                i++; // -USERDATE4-
                i++; // -USERDATE5-
                i++; // -USERDATE6-
                i++; // -USERDATE7-
                i++; // -USERDATE8-
                i++; // -USERDATE9-
                i++; // -USERDATE10-
                i++; // -USERDATE11-
                i++; // -USERDATE12-
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                for (int j = 0; j < 8; j++)
                    i++; // -USERNO1- %j
                i++; // #CUSTITEMCODE
                i++; // #CUSTGROUPCODE
                i++; // -CUSTOMERID-
                i++; // AUTHENTICATED1
                i++; // AUTHENTICATED2
                i++; // AUTHENTICATED3
                i++; // -AUTHENTICATED4-
                i++; // -AUTHENTICATED5-
                i++; // -AUTHENTICATED6-
                i++; // -AUTHENTICATED7-
                i++; // -AUTHENTICATED8-
                i++; // -AUTHENTICATED9-
                i++; // -AUTHENTICATED10-
                i++; // -AUTHENTICATED11-
                i++; // -AUTHENTICATED12-
                i++; // -AUTHENTICATED13-
                i++; // -AUTHENTICATED14-
                i++; // -AUTHENTICATED15-
                i++;
                for (int j = 0; j < 20; j++)
                    i++; // -TUSATEXT- %j
                i++; // -ULUSATEXT1-
                i++; // -ULUSATEXT2-
                i++; // -ULUSATEXT3-
                i++; // -ULUSATEXT4-
                i++; // -ULUSATEXT5-
                i++; // -ULUSATEXT6-
                i++; // -ULUSATEXT7-
                i++; // -ULUSATEXT8-
                i++; // -ULUSATEXT9-
                i++; // -ULUSATEXT10-
                i++; // -ULUSATEXT11-
                i++; // -ULUSATEXT12-
                i++; // -ULUSATEXT13-
                i++; // -ULUSATEXT14-
                i++; // -ULUSATEXT15-
                i++; // -ULUSATEXT16-
                i++; // -ULUSATEXT17-
                i++; // -ULUSATEXT18-
                i++; // -ULUSATEXT19-
            }
            catch (Exception exception)
            {
                // Any parse or index failure ends decoding here; i tells which column was being
                // read, and fields set before it keep their values.
                totalFile.IsCorrupted = true;
                totalFile.CorruptedInfo = "i: " + i + " - " + exception.ToString();
                return totalFile;
            }
            return totalFile;
        }
    }
}
