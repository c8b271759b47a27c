/*
 * Exercises a DEL700 scale that takes PLU and image commands as XML over TCP and receives bitmaps
 * over FTP into a Del700 folder under FtpScale.Root. Device builds the scale with both ports and
 * checks its concrete type, Plu makes a minimal PLU, and each test routes its calls through
 * FtpScale.Run. The last test creates internal encode jobs by reflection and parses their requests
 * to check that the XML is well formed.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDEL700Device;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Xunit;

namespace Synenia.Tests.SmFtp
{
    /// <summary>DEL700 scale (stubs/del700: XML over TCP 11001; bitmaps to the FTP stand-in as Del700/Del700).</summary>
    [Collection("FtpScale")]
    public class Del700DeviceTests
    {
        /// <summary>
        /// Port of the XML command channel; the FTP port comes from FtpScale.
        /// </summary>
        private const int XmlPort = 11001;

        private static YapDigiDEL700Device Device()
        {
            // Uses a Tcp connection with the XML port for commands and FtpScale.FtpPort for
            // bitmaps.
            var device = FtpScale.Device("DEL700", YapDeviceConnectionTypes.Tcp, FtpScale.Ip, XmlPort, FtpScale.FtpPort);
            return Assert.IsType<YapDigiDEL700Device>(device);
        }

        private static YapDigiPLUFile Plu(int number, double price, string name)
        {
            // Main group 2 and one NORMAL-size commodity text are all a PLU gets here; only the
            // number, price and name vary per call.
            var plu = new YapDigiPLUFile { PLUNumber = number, UnitPrice = price, MainGroupCode = 2 };
            plu.CommodityTexts.Add(new YapDigiDeviceString(name, YapFontSizeTypes.NORMAL));
            return plu;
        }

        [Fact]
        public void Plu_is_added_edited_listed_and_deleted()
        {
            var device = Device();
            FtpScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.NewPlu));

            FtpScale.Run(device, d => d.SendRecord(Plu(41, 2.50, "PEARS")));
            // Sending PLU 41 a second time edits it, so only the later price 3.10 and the later
            // text should remain.
            FtpScale.Run(device, d => d.SendRecord(Plu(41, 3.10, "PEARS EXTRA")));
            FtpScale.Run(device, d => d.SendAllRecords(new[] { Plu(42, 1.00, "PLUMS") }.Cast<YapDigiAbstractFile>().ToList()));
            // a batch with an existing record first: it is edited and the new one still added
            FtpScale.Run(device, d => d.SendAllRecords(new[] { Plu(42, 1.20, "PLUMS RED"), Plu(43, 0.80, "FIGS") }.Cast<YapDigiAbstractFile>().ToList()));

            // The PLUs are expected in the order 41, 42, 43; the prices are compared to 2 decimal
            // places.
            var all = FtpScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.NewPlu)).Cast<YapDigiPLUFile>().ToList();
            Assert.Equal(new[] { 41, 42, 43 }, all.Select(p => p.PLUNumber));
            Assert.Equal(3.10, all[0].UnitPrice, 2);
            Assert.Equal("PEARS EXTRA", all[0].CommodityTexts[0].Text);
            Assert.Equal(1.20, all[1].UnitPrice, 2);

            // Deleting one PLU must leave the others in place.
            FtpScale.Run(device, d => d.DeleteRecord(41, YapDeviceSupportedFileTypes.NewPlu));
            var left = FtpScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.NewPlu));
            Assert.Equal(new[] { 42, 43 }, left.Select(f => ((YapDigiPLUFile)f).PLUNumber));
        }

        [Fact]
        public void Image_record_is_written_and_its_bitmap_sent_over_ftp()
        {
            var device = Device();
            var bmp = Path.Combine(FtpScale.Root, "Del700", "7.bmp");
            // Removed first, so the size checks below read only a bitmap that this run uploaded.
            File.Delete(bmp);
            FtpScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.Image));

            FtpScale.Run(device, d => d.SendRecord(new YapDigiImageFile(7, new Bitmap(16, 8))));

            var read = (YapDigiImageFile)FtpScale.Run(device, d => d.GetRecord(7, YapDeviceSupportedFileTypes.Image));
            Assert.Equal(7, read.ImageNumber);
            // Bitmap keeps its source file open until it is disposed, hence the using blocks
            // around each read of the uploaded file.
            using (var sent = new Bitmap(bmp))
            {
                Assert.Equal(new Size(16, 8), sent.Size);
            }

            // at 300 dpi the bitmap is sent half as large again, also when the same file is sent a second time
            var image = new YapDigiImageFile(7, new Bitmap(16, 8));
            // At 300 dpi a 16 × 8 bitmap must arrive as 24 × 12, 1.5 times each side; sending the
            // same object twice must not scale it again to 36 × 18.
            device.DPI = 300;
            FtpScale.Run(device, d => { d.SendRecord(image); d.SendRecord(image); });
            using (var sent = new Bitmap(bmp))
            {
                Assert.Equal(new Size(24, 12), sent.Size);
            }
        }

        [Fact]
        public void Image_write_and_edit_requests_are_well_formed_xml()
        {
            foreach (var job in new[] { "ImageLabelJobs.ImageLabelXmlEncodeJob", "ImageEditing.ImageEditJob" })
            {
                // The job type is looked up by name in the driver assembly and given a device as
                // its only constructor argument.
                var encode = (Synenia.Driver.YapDigiDEL700Device.Jobs.YapDigiDEL700AbstractEncodeJob)System.Activator.CreateInstance(typeof(YapDigiDEL700Device).Assembly.GetType(job), Device());
                string request = null;
                // ProcessJob fills the request string through the ref parameter.
                encode.ProcessJob(new YapDigiImageFile(7, new Bitmap(16, 8)), ref request);

                // XDocument.Parse throws on malformed XML, so the & in the image path must be
                // escaped in the request; the attribute value compared is the unescaped one.
                var row = System.Xml.Linq.XDocument.Parse(request).Descendants("ROW").Single();
                Assert.Equal(@"C:\700_Console\Label\logos & pictures\7.bmp", row.Attribute("ImagePath").Value);
            }
        }
    }
}
