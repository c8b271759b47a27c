/*
 * Exercises the RM5800 driver built by the FtpScale factory with an FTP connection and port 0,
 * after asserting its concrete type. Preset keys and playlists are cleared, sent and read back
 * through FtpScale.Run, each call its own session. The playlist test also checks the uploaded file
 * on disk under FtpScale.Root and the header record that accompanies a playlist. The reboot test
 * compares the SSH helper's command log before and after and expects exactly one new line.
 */
using System;
using System.IO;
using System.Linq;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiRM5800Device;
using Xunit;

namespace Synenia.Tests.SmFtp
{
    /// <summary>
    /// RM5800 scale: CSV files &lt;PFX&gt;0UALL.CSV over the FTP stand-in (login admin), media over a second
    /// login (administrator) into preset/, video/, image_mg/; reboot over SSH (stubs/ssh-reboot on
    /// 127.0.0.2:22, which only records the command).
    /// </summary>
    [Collection("FtpScale")]
    public class Rm5800DeviceTests
    {
        /// <summary>
        /// Returns the concrete type so tests can set RM-only members such as the SSH credentials.
        /// IsType fails the test for any other type.
        /// </summary>
        private static YapDigiRM5800Device Device(string ip)
        {
            var device = FtpScale.Device("RM5800", YapDeviceConnectionTypes.Ftp, ip, 0, FtpScale.FtpPort);
            return Assert.IsType<YapDigiRM5800Device>(device);
        }

        [Fact]
        public void Preset_key_is_sent_and_read_back()
        {
            var device = Device(FtpScale.Ip);
            var key = new YapDigiRMPresetKeyFile { PresetNumber = 12, PresetGroupNumber = 1, PresetPageNumber = 2, PresetKeyParametr = "501",
                PresetBtnTemplateCode = "T1", PresetLayoutCode = "L1", PositionX = 10, PositionY = 20, PresetButtonWidth = 80, PresetButtonHeight = 60 };
            // Preset keys are cleared first so Single below finds only this key.
            FtpScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.RMPresetKey));

            FtpScale.Run(device, d => d.SendRecord(key));

            var read = FtpScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.RMPresetKey)).Cast<YapDigiRMPresetKeyFile>().Single();
            // A record the driver cannot parse is flagged rather than thrown, and CorruptedInfo
            // becomes the failure message.
            Assert.False(read.IsCorrupted, read.CorruptedInfo);
            Assert.Equal(12, read.PresetNumber);
            Assert.Equal("501", read.PresetKeyParametr);
            // Compared to three decimal places, since the width is held as a floating value.
            Assert.Equal(80, read.PresetButtonWidth, 3);
        }

        [Fact]
        public void Playlist_is_sent_with_its_video_uploaded_over_the_second_login()
        {
            var device = Device(FtpScale.Ip);
            var video = Path.Combine(Path.GetTempPath(), "rm5800-promo.mp4");
            File.WriteAllText(video, "video bytes");
            // The upload must land in admin's home under FtpScale.Root, in video/.
            var uploaded = Path.Combine(FtpScale.Root, "admin", "video", "rm5800-promo.mp4");
            FtpScale.Run(device, d => d.DeleteAllRecords(YapDeviceSupportedFileTypes.Playlist));
            // Relies on the Playlist delete having removed any earlier upload.
            Assert.False(File.Exists(uploaded));

            var entry = new YapDigiPlaylistFile { PlaylistNumber = 3, PlaylistName = "PROMO", FileNumber = 1, VideoFile = video, Delay = 5,
                StartDateTime = new DateTime(2026, 1, 1, 8, 0, 0), EndDateTime = new DateTime(2026, 12, 31, 20, 0, 0) };
            // SendAllRecords takes a list of the base file type, hence the Cast.
            FtpScale.Run(device, d => d.SendAllRecords(new[] { entry }.Cast<YapDigiAbstractFile>().ToList()));

            Assert.Equal("video bytes", File.ReadAllText(uploaded));
            // Sending one playlist entry also yields a header record that carries the playlist
            // name.
            var header = FtpScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.PlaylistHeader)).Cast<YapDigiPlaylistHeaderFile>().Single();
            Assert.Equal("PROMO", header.PlaylistName);
            var read = FtpScale.Run(device, d => d.GetAllRecords(YapDeviceSupportedFileTypes.Playlist)).Cast<YapDigiPlaylistFile>().Single();
            // Read back, VideoFile holds only the file name, not the local path it was sent from.
            Assert.Equal("rm5800-promo.mp4", read.VideoFile);
            Assert.Equal(new DateTime(2026, 12, 31, 20, 0, 0), read.EndDateTime);
        }

        [Fact]
        public void Reboot_is_asked_for_over_ssh()
        {
            var log = "/tmp/ssh-reboot/commands.log";
            // Lines already logged are counted so that only the lines added by this reboot are
            // checked.
            var before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            var device = Device("127.0.0.2");
            device.SshUsername = "rmreboot";
            device.SshPassword = "rmreboot-pass";

            device.Reboot(TimeSpan.Zero);

            var asked = File.ReadAllLines(log).Skip(before).ToList();
            Assert.Single(asked);
            // The single new line must end with the reboot command.
            Assert.EndsWith(" sudo reboot", asked[0]);
        }
    }
}
