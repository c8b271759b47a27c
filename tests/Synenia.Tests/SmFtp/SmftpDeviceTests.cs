/*
 * Runs an SMFTP scale whose data travels as CSV files over FTP, covering departments, PLUs, print
 * formats and the nutrition CSV encoder. Device passes FtpScale.FtpPort in both port positions and
 * checks the concrete type, and Department builds a record with an S1-size name. Send, read and
 * delete calls go through FtpScale.Run. The nutrition test calls an internal encode job, found by
 * reflection, directly and without any scale traffic.
 */
using System.Linq;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMFTPDevice;
using Xunit;

namespace Synenia.Tests.SmFtp
{
    /// <summary>SMFTP scale (FTP stand-in, CSV files &lt;PFX&gt;0DALL.CSV up, &lt;PFX&gt;0UALL.CSV back): send, read back, delete.</summary>
    [Collection("FtpScale")]
    public class SmftpDeviceTests
    {
        private static YapDigiSMFTPDevice Device()
        {
            // FtpScale.FtpPort is passed both as the command port and as the transfer port.
            var device = FtpScale.Device("SMFTP", YapDeviceConnectionTypes.Ftp, FtpScale.Ip, FtpScale.FtpPort, FtpScale.FtpPort);
            return Assert.IsType<YapDigiSMFTPDevice>(device);
        }

        private static YapDigiDepartmentFile Department(int code, string name)
        {
            // The department code comes back as the record number in GetAllRecords below.
            return new YapDigiDepartmentFile { DepartmentCode = code, DepartmentName = new YapDigiDeviceString(name, YapFontSizeTypes.S1) };
        }

        [Fact]
        public void Department_is_sent_read_back_and_deleted()
        {
            var device = Device();
            // Delete and send share one Run call, so the department file is emptied just before
            // the three records go up.
            FtpScale.Run(device, d =>
            {
                d.DeleteAllRecords(YapDeviceSupportedFileTypes.Department);
                // The third name starts with a double quote and contains two of them, which tests
                // CSV quoting on the way up and back.
                d.SendAllRecords(new[] { Department(7, "DAIRY"), Department(8, "BAKERY"), Department(9, "\"BIO\" MILK") }.Cast<YapDigiAbstractFile>().ToList());
            });

            var read = (YapDigiDepartmentFile)FtpScale.Run(device, d => d.GetRecord(7, YapDeviceSupportedFileTypes.Department));
            Assert.Equal("DAIRY", read.DepartmentName.Text);
            // A name that begins with a quote comes back whole.
            read = (YapDigiDepartmentFile)FtpScale.Run(device, d => d.GetRecord(9, YapDeviceSupportedFileTypes.Department));
            Assert.Equal("\"BIO\" MILK", read.DepartmentName.Text);

            FtpScale.Run(device, d => d.DeleteRecord(7, YapDeviceSupportedFileTypes.Department));
            var left = FtpScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.Department));
            // The RecordNumber of each remaining department equals its code, so 8 and 9 remain
            // after 7 is deleted.
            Assert.Equal(new[] { 8, 9 }, left.Select(f => f.RecordNumber));

            FtpScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.Department));
            // After DeleteAllRecords, reading the file must return no records rather than fail.
            Assert.Empty(FtpScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.Department)));
        }

        [Fact]
        public void Plu_is_sent_read_back_and_deleted()
        {
            var device = Device();
            var plu = new YapDigiPLUFile { PLUNumber = 123, UnitPrice = 4.99, EANData = "200000012300", ProductionPlaceNumber = 0 };
            plu.CommodityTexts.Add(new YapDigiDeviceString("APPLES", YapFontSizeTypes.S1));
            FtpScale.Run(device, d => d.SendRecord(plu));

            var read = (YapDigiPLUFile)FtpScale.Run(device, d => d.GetRecord(123, YapDeviceSupportedFileTypes.PLU));

            // CorruptedInfo is used as the failure message, so a bad parse shows its reason in the
            // test output.
            Assert.False(read.IsCorrupted, read.CorruptedInfo);
            Assert.Equal(123, read.PLUNumber);
            Assert.Equal(4.99, read.UnitPrice, 2);
            Assert.Equal("APPLES", read.CommodityTexts[0].Text);

            // A batch upload writes the storage temperature limits as well.
            plu.StorageTemperatureFirstLimit = 2;
            plu.StorageTemperatureSecondLimit = 8;
            FtpScale.Run(device, d => d.SendAllRecords(new[] { plu }.Cast<YapDigiAbstractFile>().ToList()));
            read = (YapDigiPLUFile)FtpScale.Run(device, d => d.GetRecord(123, YapDeviceSupportedFileTypes.PLU));
            Assert.Equal(2, read.StorageTemperatureFirstLimit);
            Assert.Equal(8, read.StorageTemperatureSecondLimit);

            FtpScale.Run(device, d => d.DeleteRecord(123, YapDeviceSupportedFileTypes.PLU));
            // Deletion is checked by the absence of 123 among all record numbers rather than by an
            // empty file, so other PLUs on the scale do not matter.
            Assert.DoesNotContain(123, FtpScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.PLU)).Select(f => f.RecordNumber));
        }

        [Fact]
        public void Print_format_is_sent_and_read_back()
        {
            var device = Device();
            // The arguments are format number 3, width 58 and height 40, as the reads below
            // confirm.
            var format = new YapDigiPrintFormatFile(3, 58, 40);
            FtpScale.Run(device, d => d.SendRecord(format));

            var read = (YapDigiPrintFormatFile)FtpScale.Run(device, d => d.GetRecord(3, YapDeviceSupportedFileTypes.PrintFormat));

            Assert.Equal(58, read.PrintFormatWidth);
            Assert.Equal(40, read.PrintFormatHeight);
        }

        [Fact]
        public void Nutrition_record_of_the_csv_job_set_ends_with_magnesium_and_phosphorus()
        {
            // The job type is internal, so it is found by its full name and created with a device
            // as constructor argument.
            var job = typeof(YapDigiSMFTPDevice).Assembly.GetType("Synenia.Driver.YapDigiSMFTPDevice.Jobs.YapDigiSMFTPEncodeNutritionCsvJob");
            var encode = (Synenia.Driver.YapDigiDevice.Jobs.DigiEncodeJob)System.Activator.CreateInstance(job, Device());
            var item = new YapDigiNutritionFile { NutritionNumber = 5, ServingSize = "100 g", ServingContainer = "1" };
            item.Fields.Add(new YapDigiNutritionField { FieldName = YapNutritionFieldNames.Biotin, NumericValue = 7, PercentageValue = 2 });
            item.Fields.Add(new YapDigiNutritionField { FieldName = YapNutritionFieldNames.Magnesium, NumericValue = 12, PercentageValue = 3 });
            item.Fields.Add(new YapDigiNutritionField { FieldName = YapNutritionFieldNames.Phosphorus, NumericValue = 2.5, PercentageValue = 4 });
            string line = null;
            // The encoded CSV line comes back through the ref argument.
            encode.ProcessJob(item, ref line);

            // 7 head columns, 7 energy columns (kcal and kJ with 3 each, one percentage), then 4 for each of 35 nutrients,
            // biotin, magnesium and phosphorus last.
            var columns = line.TrimEnd().TrimEnd(',').Split(',');
            // 7 + 7 + 35 × 4 = 154 columns.
            Assert.Equal(7 + 7 + 35 * 4, columns.Length);
            // Each nutrient takes four columns: 7 gives "7","0", 12 gives "12","0" and 2.5 gives
            // "25","1", the second column matching the count of decimals in the value; the fourth
            // holds the percentages 2, 3 and 4.
            Assert.Equal(new[] { "7", "0", "0", "2", "12", "0", "0", "3", "25", "1", "0", "4" }, columns.Skip(columns.Length - 12));
        }
    }
}
