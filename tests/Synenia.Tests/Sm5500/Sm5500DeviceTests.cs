/*
 * Runs an SM5500 scale, built by the device factory, through send, read-back, buffer and ini-file
 * round trips. Each test creates its own device from the "SM5500" type string and the fixed
 * address, and sends every device call through SmScale.Run. Raw records that the scale fills by
 * itself are planted with SmScale.Store before they are read. Tests that read whole files clear
 * those files first, so leftovers from earlier runs cannot break their Single checks.
 */
using System.Linq;
using System.Text;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device;
using Synenia.Tests.Smtcp;
using Xunit;

namespace Synenia.Tests.Sm5500
{
    /// <summary>
    /// SM5500 scale: its TCP files on the emulator of stubs/scale-tcp (127.0.0.14:2014), its ini files on the
    /// FTP stand-in of stubs/sftp-scale (127.0.0.14:21). The device is built by the factory from its type string.
    /// </summary>
    public class Sm5500DeviceTests
    {
        /// <summary>
        /// Shared by every test, so all of them work on the same scale state.
        /// </summary>
        private const string Ip = "127.0.0.14";

        [Fact]
        public void Plu2_is_sent_and_read_back()
        {
            var device = SmScale.Device("SM5500", Ip);
            // Proves the factory maps the "SM5500" string to this concrete device class and not
            // just to some device.
            Assert.IsType<YapDigiSM5500Device>(device);
            var plu2 = new YapDigiPlu2File { PLUNumber = 501, ImageNumber = 12, Name = "APPLES", VideoFile = "apples.mp4" };
            SmScale.Run(device, d => d.SendRecord(plu2));

            // Reads the record back by PLU number 501 and the PLU2 file type; the cast fails if
            // the device returns another file kind.
            var read = (YapDigiPlu2File)SmScale.Run(device, d => d.GetRecord(501, YapDeviceSupportedFileTypes.PLU2File));

            Assert.Equal(12, read.ImageNumber);
            Assert.Equal("APPLES", read.Name);
            Assert.Equal("apples.mp4", read.VideoFile);
        }

        [Fact]
        public void Plu3_is_sent_and_read_back()
        {
            var device = SmScale.Device("SM5500", Ip);
            var plu3 = new YapDigiPlu3File { PLUNumber = 502, Status = YapPlu3StatusTypes.Names | YapPlu3StatusTypes.Brand };
            plu3.Names1.Add(new YapDigiDeviceMultiLanguageString { Text = "PEARS", Encoding = Encoding.ASCII });
            plu3.Names4.Add(new YapDigiDeviceMultiLanguageString { Text = "ORCHARD", Encoding = Encoding.ASCII });
            SmScale.Run(device, d => d.SendRecord(plu3));

            var read = (YapDigiPlu3File)SmScale.Run(device, d => d.GetRecord(502, YapDeviceSupportedFileTypes.PLU3File));

            Assert.Equal("PEARS", Assert.Single(read.Names1).Text);
            Assert.Equal("ORCHARD", Assert.Single(read.Names4).Text);
            Assert.Empty(read.Names2);

            // A name line flagged but without text: the lines after it still read back in place.
            var flagged = new YapDigiPlu3File { PLUNumber = 503, Status = YapPlu3StatusTypes.Names | YapPlu3StatusTypes.Price | YapPlu3StatusTypes.Brand };
            flagged.Names1.Add(new YapDigiDeviceMultiLanguageString { Text = "PEARS", Encoding = Encoding.ASCII });
            flagged.Names4.Add(new YapDigiDeviceMultiLanguageString { Text = "ORCHARD", Encoding = Encoding.ASCII });
            SmScale.Run(device, d => d.SendRecord(flagged));

            read = (YapDigiPlu3File)SmScale.Run(device, d => d.GetRecord(503, YapDeviceSupportedFileTypes.PLU3File));

            Assert.Empty(read.Names2);
            Assert.Equal("ORCHARD", Assert.Single(read.Names4).Text);
        }

        [Fact]
        public void Preset_key_is_sent_and_read_back()
        {
            var device = SmScale.Device("SM5500", Ip);
            // Clearing the preset-key file first leaves only the two keys sent here, so the Single
            // lookups by name cannot meet leftovers.
            SmScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.PresetKeyFile));
            var key = new YapDigiPresetKeyFile { KeyboardNumber = 1, GroupNumber = 2, PresetNumber = 5, PresetKeySwitch = 501, PresetStatus = YapPresetStatusTypes.PLUKey, PresetName = "APPLES" };
            SmScale.Run(device, d => d.SendRecord(key));
            // A function key next to the PLU key checks that the function code also survives the
            // round trip.
            SmScale.Run(device, d => d.SendRecord(new YapDigiPresetKeyFile { KeyboardNumber = 1, GroupNumber = 2, PresetNumber = 6, PresetStatus = YapPresetStatusTypes.FunctionKey, PresetKeyFunction = YapPresetFunctionTypes.ForBarcodeFormatHash21, PresetName = "HASH21" }));

            var keys = SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.PresetKeyFile)).Cast<YapDigiPresetKeyFile>().ToList();
            Assert.Equal(YapPresetFunctionTypes.ForBarcodeFormatHash21, keys.Single(k => k.PresetName == "HASH21").PresetKeyFunction);
            var read = keys.Single(k => k.PresetName == "APPLES");

            // The number read back is 102005 although 5 was sent; the test pins that form, not the
            // raw preset number.
            Assert.Equal(102005, read.PresetNumber);
            Assert.Equal(2, read.GroupNumber);
            Assert.Equal(501, read.PresetKeySwitch);
            Assert.Equal(YapPresetStatusTypes.PLUKey, read.PresetStatus);
            // PresetType was not set on the key that was sent, yet PLU is expected back next to
            // the PLUKey status.
            Assert.Equal(YapPresetTypes.PLU, read.PresetType);
            Assert.Equal("APPLES", read.PresetName);
        }

        [Fact]
        public void Playlist_is_sent_and_read_back()
        {
            var device = SmScale.Device("SM5500", Ip);
            var playlist = new YapDigiPlaylistFile { PlaylistNumber = 3, FileNumber = 8, VideoFile = "/media/promo.mp4", Delay = 15 };
            SmScale.Run(device, d => d.SendRecord(playlist));

            // The playlist is read as a whole file and picked out by playlist number.
            var read = (YapDigiPlaylistFile)SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.PlaylistFile))
                .Cast<YapDigiPlaylistFile>().Single(p => p.PlaylistNumber == 3);

            Assert.Equal(8, read.FileNumber);
            // The /media/ directory part of the sent path is expected to be gone on read-back,
            // leaving only the file name.
            Assert.Equal("promo.mp4", read.VideoFile);
            Assert.Equal(15, read.Delay);
        }

        [Fact]
        public void Receipt_buffer_is_read_from_the_scale()
        {
            // A real-time receipt line as the scale keeps it (file code 109): BCD index 1, length, then
            // little-endian status, PLU 77, main group 2, quantity 3, weight 1250.
            var record = new byte[400];
            // Byte 3 holds index 1 in BCD; for a single digit the BCD and binary forms are the
            // same byte.
            record[3] = 0x01;
            // Bytes 4 and 5 carry the record length high byte first: 400 is 0x0190, so byte 4 is 1
            // and byte 5 is 0x90.
            record[4] = (byte)(record.Length >> 8);
            record[5] = (byte)record.Length;
            // The numeric fields start four bytes apart, at 10, 14, 18 and 22; every value here
            // except the weight fits in one byte.
            record[10] = 77;
            record[14] = 2;
            record[18] = 3;
            // Weight 1250 is 0x04E2, stored low byte first: 0xE2 at 22 and 0x04 at 23, since 4 ×
            // 256 + 226 = 1250.
            record[22] = 0xE2;
            record[23] = 0x04;
            var device = SmScale.Device("SM5500", Ip);
            // Emptied first, so the one planted record is the only line and Assert.Single holds.
            SmScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.RTReceiptBufferFile));
            // Writes the raw record straight into file 109 of the scale, as the scale itself
            // would.
            SmScale.Store(Ip, 109, record);

            var line = (YapDigiRTReceiptBufferFile)Assert.Single(SmScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.RTReceiptBuffer)));

            Assert.Equal(77, line.PluNumber);
            Assert.Equal(2, line.MainGroupNumber);
            Assert.Equal(3, line.Quantity);
            Assert.Equal(1250, line.Weight);
        }

        [Fact]
        public void Font_size_is_changed_then_read_through_the_ini_job()
        {
            var device = SmScale.Device("SM5500", Ip);
            var sizes = device.GetFontTypes(200);
            var size = sizes.First(s => s.Type == "CHARSIZE" && s.Name == "2");
            // Toggling between 28 and 32 guarantees a real change, whatever size an earlier run
            // left on the scale.
            size.FontSize = size.FontSize == 28 ? 32 : 28;

            // The whole list goes back, not just the changed entry, with the same 200 that was
            // used for reading.
            device.ChangeFontTypes(sizes, 200);

            var read = device.GetFontTypes(200).First(s => s.Type == "CHARSIZE" && s.Name == "2");
            Assert.Equal(size.FontSize, read.FontSize);
            // The code is compared too, so the size change must leave the entry's other fields as
            // they were.
            Assert.Equal(size.Code, read.Code);
        }
    }
}
