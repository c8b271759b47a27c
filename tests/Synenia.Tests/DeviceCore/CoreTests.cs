/*
 * Unit tests for the driver core. They check the encoding helpers' round trips, the device
 * factory's choice of constructor, the abstract TCP device's request and answer against a local
 * TcpListener, and the conversion of a bitmap to one-bit rows. The exchange test runs a listener
 * task that answers in two parts around a 0x06 acknowledgement, then checks that a disconnected
 * device reconnects and resends. YapDigiLoopbackDevice gives the abstract device a minimal
 * concrete form whose record operations all throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Synenia.Driver;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevicesController;
using Synenia.Driver.YapDigiFiles;
using Xunit;

namespace Synenia.Tests.DeviceCore
{
    /// <summary>
    /// Smallest concrete TCP device: its constructors are the two of the SM families that lack
    /// the four-argument one, and Exchange runs the base class request/answer.
    /// </summary>
    public class YapDigiLoopbackDevice : YapDigiAbstractDevice
    {
        public YapDigiLoopbackDevice(string ipAddress, YapDeviceConnectionTypes connectionType) : base(ipAddress, connectionType) { }

        public YapDigiLoopbackDevice(string ipAddress, int port, YapDeviceConnectionTypes connectionType) : base(ipAddress, port, connectionType) { }

        /// <summary>
        /// Returns whatever the base class's ReceivedBuffer holds after SendAndReceiveBytes has
        /// run.
        /// </summary>
        public List<byte> Exchange(byte[] request)
        {
            SendAndReceiveBytes(request, request.Length);
            return ReceivedBuffer;
        }

        /// <summary>
        /// Every record operation throws, so this class serves only for raw exchanges.
        /// </summary>
        public override void SendRecord(YapDigiAbstractFile supportedFile) { throw new NotSupportedException(); }
        public override void SendAllRecords(List<YapDigiAbstractFile> supportedFileList) { throw new NotSupportedException(); }
        public override void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType) { throw new NotSupportedException(); }
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType) { throw new NotSupportedException(); }
        public override YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType) { throw new NotSupportedException(); }
        public override List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType) { throw new NotSupportedException(); }
    }

    public class CoreTests
    {
        [Fact]
        public void EncodeHelperBcdAndBigEndianRoundTrip()
        {
            // Packs two decimal digits per byte, so 12345678 in 4 bytes gives 12|34|56|78.
            byte[] bcd = EncodeHelper.IntToBCD(12345678, 4);
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, bcd);
            Assert.Equal(12345678, EncodeHelper.BCDToInt(bcd));
            // "42" is padded to 8 digits over 4 bytes and read back as 00000042.
            Assert.Equal("00000042", EncodeHelper.BCDToString(EncodeHelper.StringToBCD("42", 4)));

            byte[] bigEndian = EncodeHelper.IntToHexBigEndian(300, 2);
            // 300 is 0x012C, so the high byte 0x01 comes first.
            Assert.Equal(new byte[] { 0x01, 0x2C }, bigEndian);
            Assert.Equal(300, EncodeHelper.HexBigEndianToInt(bigEndian));
            // a single byte keeps its value in either byte order
            Assert.Equal(0xAB, EncodeHelper.HexBigEndianToInt(new byte[] { 0xAB }));
            Assert.Equal(0xAB, EncodeHelper.HexLittleEndianToInt(new byte[] { 0xAB }));

            // little endian fields of three and eight bytes keep all their bytes
            Assert.Equal(0x563412, EncodeHelper.HexLittleEndianToInt(new byte[] { 0x12, 0x34, 0x56 }));
            Assert.Equal(0x0807060504030201L, EncodeHelper.HexLittleEndianToLong(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }));
        }

        [Fact]
        public void DeviceFactoryBuildsFamilyWithoutFourArgumentConstructor()
        {
            var factory = new DeviceFactory();
            // Scanning this test assembly makes YapDigiLoopbackDevice available to the factory.
            factory.LoadDevicesFrom(typeof(CoreTests).Assembly);

            // No port given: the (host, connection type) constructor, TCP port 2000 + last octet.
            var device = (YapDigiLoopbackDevice)factory.GetDevice("Loopback", YapDeviceConnectionTypes.USB, "127.0.0.1", -1, -1);
            Assert.Equal("Loopback", device.DeviceType);
            Assert.Equal(2001, device.Port);
            Assert.Equal(YapDeviceConnectionTypes.Tcp, device.ConnectionType);
            Assert.Equal("127.0.0.1", device.Hostname);

            // Port given: the (host, port, connection type) constructor.
            device = (YapDigiLoopbackDevice)factory.GetDevice("LOOPBACK", YapDeviceConnectionTypes.Tcp, "127.0.0.1", 2100, -1);
            Assert.Equal(2100, device.Port);
        }

        [Fact]
        public void AbstractDeviceExchangesRequestAndAnswerOverTcp()
        {
            // Port 0 lets the system choose a free port, which is then read back from the
            // endpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            byte[] record = { 0x00, 0x00, 0x00, 0x01, 0x00, 0x0A, 0x41, 0x42, 0x43, 0x44 };

            // The scale answers a read with the record in two parts and sends the second part
            // only after the client's 0x06 acknowledgement.
            Func<byte[], Task<(byte[] request, int ack)>> serveOne = reply => Task.Run(() =>
            {
                // Each call to serveOne accepts exactly one connection and serves one request on
                // it.
                using (var client = listener.AcceptTcpClient())
                {
                    // The five-second receive timeout keeps the server task from hanging if the
                    // client never acknowledges.
                    client.ReceiveTimeout = 5000;
                    var stream = client.GetStream();
                    var request = new byte[6];
                    int read = 0;
                    while (read < 6) read += stream.Read(request, read, 6 - read);
                    stream.Write(reply, 0, 6);
                    int ack = stream.ReadByte();
                    stream.Write(reply, 6, reply.Length - 6);
                    return (request, ack);
                }
            });
            // The server task is started before Connect, so the blocking accept is already
            // waiting.
            var scale = serveOne(record);

            var device = new YapDigiLoopbackDevice("127.0.0.1", port, YapDeviceConnectionTypes.Tcp);
            device.Connect();
            byte[] answer = device.Exchange(new byte[] { 0xF0, 0x25, 0x00, 0x00, 0x00, 0x01 }).ToArray();
            // Disconnecting here sets up the second case, where Exchange is called without a
            // connection.
            device.Disconnect();

            // Not connected: the exchange reconnects once and sends the request again, so the
            // caller gets the scale's answer.
            byte[] secondRecord = { 0x00, 0x00, 0x00, 0x02, 0x00, 0x0A, 0x45, 0x46, 0x47, 0x48 };
            var second = serveOne(secondRecord);
            List<byte> answerAfterReconnect = device.Exchange(new byte[] { 0xF0, 0x25, 0x00, 0x00, 0x00, 0x01 });
            device.Disconnect();
            listener.Stop();

            // The asserts come after the listener stops. Reading .Result blocks until each server
            // task has returned what it saw.
            Assert.Equal(record, answer);
            Assert.Equal(new byte[] { 0xF0, 0x25, 0x00, 0x00, 0x00, 0x01 }, scale.Result.request);
            Assert.Equal(0x06, scale.Result.ack);
            Assert.Equal(secondRecord, answerAfterReconnect.ToArray());
            Assert.Equal(new byte[] { 0xF0, 0x25, 0x00, 0x00, 0x00, 0x01 }, second.Result.request);
        }

        [Fact]
        public void BitmapToBytesGivesOneBitRowsOffWindows()
        {
            // Left half black, right half white, two rows; with the default inversion black
            // pixels become set bits.
            var bitmap = new Bitmap(16, 2);
            for (int y = 0; y < 2; y++)
                for (int x = 0; x < 16; x++)
                    bitmap.SetPixel(x, y, x < 8 ? Color.Black : Color.White);

            byte stride;
            byte[] bytes = EncodeHelper.BitmapToBytes(bitmap, out stride);

            // The stride is 4 although 16 one-bit pixels need only 2 bytes, so each row is padded
            // to 4 bytes and row 1 starts at byte 4.
            Assert.Equal(4, stride);
            // In each row, the eight black pixels fill the first byte with set bits and the white
            // ones leave the second byte at zero.
            Assert.Equal(new byte[] { 0xFF, 0x00, 0xFF, 0x00 }, new[] { bytes[0], bytes[1], bytes[4], bytes[5] });
        }
    }
}
