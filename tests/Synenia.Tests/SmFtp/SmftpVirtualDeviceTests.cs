/*
 * Checks that a send to the SMFTPVirtual device leaves admin's PLU0UALL.CSV untouched. The file's
 * content, or its absence, is recorded before SendRecord and compared afterwards.
 */
using System.IO;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPVirtualDevice;
using Xunit;

namespace Synenia.Tests.SmFtp
{
    /// <summary>The virtual SMFTP device (type string SMFTPVirtual): connects to nothing and takes sends without passing them on.</summary>
    [Collection("FtpScale")]
    public class SmftpVirtualDeviceTests
    {
        [Fact]
        public void Send_is_taken_without_reaching_a_scale()
        {
            var device = Assert.IsType<YapDigiSMFTPVirtualDevice>(
                FtpScale.Device("SMFTPVirtual", YapDeviceConnectionTypes.Ftp, FtpScale.Ip, 0, FtpScale.FtpPort));
            var store = Path.Combine(FtpScale.Root, "admin", "PLU0UALL.CSV");
            // A missing file counts as empty text, so the comparison also holds when the file
            // never exists.
            var before = File.Exists(store) ? File.ReadAllText(store) : "";

            FtpScale.Run(device, d => d.SendRecord(new YapDigiPLUFile { PLUNumber = 987, UnitPrice = 1.5 }));

            Assert.Equal(before, File.Exists(store) ? File.ReadAllText(store) : "");
        }
    }
}
