using System;
using EncodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace PlaylistWriting
{
    /// <summary>
    /// Encodes a playlist record into a caller-supplied buffer at offset i; i is advanced past the
    /// record.
    /// </summary>
    internal sealed class PlaylistFileWriter : YapDigiSM5500AbstractEncodeJob
    {
        public PlaylistFileWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
		/// Prepare a playlist file to be sent to the device.
		/// The file is analized and parsed.
		/// 
		/// make_playlist_cmd
        /// 
        /// FROM YAP:
        /// - Playlist number  4 digits (BCD)
        /// - Data size        2 bytes
        /// - File number      4 digits (BCD)
        /// - Video file name  256 chars
        /// - Html file name   256 chars
        /// - Delay            4 digits (BCD)
        /// - Start date       4 digits (BCD) YYYYMMDD
        /// - End date         4 digits (BCD) YYYYMMDD
        /// - Start time       4 digits (BCD) HHmm
        /// - End time         4 digits (BCD) HHmm
        /// - Last edited      4 bytes in hex littleEndian
        ///                                         hex lE  deciEqv
        ///                    international time (1479469368)
        /// 
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] data, ref int i)
        {
            YapDigiPlaylistFile playlist = file as YapDigiPlaylistFile;

            // Start of the record, used to compute the length written into the size field at the
            // end.
            int length_i = i;
            
            // Playlist number
            byte[] d = IntToBCD(playlist.PlaylistNumber, 4);
            data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];
			
			// Skip length
			int skip_i = i;
			i++; i++; // D0 D1
			
            // File number
            d = IntToBCD(playlist.FileNumber, 4);
            data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];
			
            // Video file name
            // requirement 1-244 char. than 244 bytes (space)
            string filename = System.IO.Path.GetFileName(playlist.VideoFile);
            d = this.StringToBytes(filename);
            int length = d.Length;
            for (int x = 0; x < 256; x++)
            {
                if (x < length)
                {
                    data[i++] = d[x];
                }
                else
                {
                    // Unwritten slot bytes keep whatever the buffer already holds, so the buffer
                    // is expected to be zero-filled for the reader to trim correctly.
                    i++; // goes to "space"
                }
            }

            // Html file name
            // requirement 1-244 char. than 244 bytes (space)
            filename = System.IO.Path.GetFileName(playlist.HTMLFile);
            d = this.StringToBytes(filename);
            length = d.Length;
            for (int x = 0; x < 256; x++)
            {
                if (x < length)
                {
                    data[i++] = d[x];
                }
                else
                {
                    i++; // goes to "space"
                }
            }

            // Delay
            d = IntToBCD(playlist.Delay, 4);
            data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];

            // Start date
            if (playlist.StartDateTime.Year == DateTime.MinValue.Year && playlist.StartDateTime.Month == DateTime.MinValue.Month && playlist.StartDateTime.Day == DateTime.MinValue.Day)
            {
                i+= 4;
            }
			else
			{
				// yyyyMMdd is parsed as an int so IntToBCD packs it digit-wise, e.g. 2016-11-18
				// becomes 20161118.
				d = IntToBCD(int.Parse(playlist.StartDateTime.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)), 4);
				data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];
			}

            // End date
            if (playlist.EndDateTime.Year == DateTime.MinValue.Year && playlist.EndDateTime.Month == DateTime.MinValue.Month && playlist.EndDateTime.Day == DateTime.MinValue.Day)
            {
                i += 4;
            }
			else
			{
				d = IntToBCD(int.Parse(playlist.EndDateTime.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)), 4);
				data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];
			}

            // Start time
            if (playlist.StartDateTime.Hour == DateTime.MinValue.Hour && playlist.StartDateTime.Minute == DateTime.MinValue.Minute && playlist.StartDateTime.Second == DateTime.MinValue.Second)
            {
                i += 4;
            }
			else
			{
				d = IntToBCD(int.Parse(playlist.StartDateTime.ToString("HHmm", System.Globalization.CultureInfo.InvariantCulture)), 4);
				data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];
			}

            // End time
			if (playlist.EndDateTime.Hour == DateTime.MinValue.Hour && playlist.EndDateTime.Minute == DateTime.MinValue.Minute && playlist.EndDateTime.Second == DateTime.MinValue.Second)
			{
				i += 4;
			}
			else
			{
				d = IntToBCD(int.Parse(playlist.EndDateTime.ToString("HHmm", System.Globalization.CultureInfo.InvariantCulture)), 4);
				data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];
			}
			
            // Video takes priority when both names are set; neither set gives type 0.
            byte type = 0;
            if (playlist.VideoFile != string.Empty)
            {
                type = 0x01;
            }
            else if (playlist.HTMLFile != string.Empty)
            {
                type = 0x02;
            }
            // The type byte and three zero bytes occupy the slot the reader consumes as the
            // last-edited field.
            data[i++] = type; // 01:Video 02:Html
            data[i++] = 0;
            data[i++] = 0;
            data[i++] = 0;
			
			// Skip length
			d = IntToHexBigEndian(i - length_i, 2);
			data[skip_i++] = d[0]; data[skip_i] = d[1];
        }
    }
}
