/*
 * Decodes one playlist record from a byte buffer into a YapDigiPlaylistFile. It reads fixed-width
 * fields in the same order PlaylistFileWriter writes them: playlist number, two-byte size, file
 * number, two 256-byte names, delay, start and end date, start and end time, and a four-byte edit
 * stamp. The read index only moves forward, so each field sits at a fixed offset and the record
 * spans 546 bytes. Any exception, such as running past a short buffer, is caught and turned into a
 * corrupted file instead of reaching the caller.
 */
using System;
using System.Linq;
using DecodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace PlaylistReading
{
    internal sealed class PlaylistFileReader : YapDigiSM5500AbstractDecodeJob
    {
        public PlaylistFileReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiPlaylistFile file = new YapDigiPlaylistFile();

            // A single cursor is shared by every field. It is also reported in CorruptedInfo, so
            // it shows how far decoding got.
            int i = 0;
            try
            {
                byte[] d;

                // Playlist number
                d = new byte[4];
                d[0] = data[i++];
                d[1] = data[i++];
                d[2] = data[i++];
                d[3] = data[i++];
                file.PlaylistNumber = this.BCDToInt(d);

                // Skip data size
                int dataSize = ((data[i++] << 8) + data[i++]);
				
                // File number
                d = new byte[4];
                d[0] = data[i++];
                d[1] = data[i++];
                d[2] = data[i++];
                d[3] = data[i++];
                file.FileNumber = this.BCDToInt(d);
				
                // Video file
                d = new byte[256];
                // This field occupies offsets 10-265. It is read as a fixed 256-byte block
                // whatever the name's real length, and trailing NUL characters are trimmed
                // afterwards, so a name padded with zero bytes comes back without them.
                for (int x = 0; x < 256; x++)
                {
                    d[x] = data[i++];
                }
                string s = this.BytesToString(d);
                file.VideoFile = s.TrimEnd(new char[] {(char) 0});
				
                // Html file
                d = new byte[256];
                for (int x = 0; x < 256; x++)
                {
                    d[x] = data[i++];
                }
                s = this.BytesToString(d);
                file.HTMLFile = s.TrimEnd(new char[] {(char) 0});

                // Delay
                d = new byte[4];
                d[0] = data[i++];
                d[1] = data[i++];
                d[2] = data[i++];
                d[3] = data[i++];
                file.Delay = this.BCDToInt(d);
				
                // Start date
                d = new byte[4];
                d[0] = data[i++];
                d[1] = data[i++];
                d[2] = data[i++];
                d[3] = data[i++];
                // The date is kept as the decimal text of the BCD value so it can be joined with
                // the time below. ParseExact only validates it here.
                string start_date = this.BCDToInt(d).ToString();
                try
                {
                    DateTime.ParseExact(start_date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    // An invalid date becomes DateTime.MinValue's date text, so a valid time still
                    // parses and lands on that minimum date. PlaylistFileWriter treats such a date
                    // part as absent and leaves the four bytes unwritten.
                    start_date = DateTime.MinValue.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
				
                // End date
                d = new byte[4];
                d[0] = data[i++];
                d[1] = data[i++];
                d[2] = data[i++];
                d[3] = data[i++];
                string end_date = this.BCDToInt(d).ToString();
                try
                {
                    DateTime.ParseExact(end_date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    end_date = DateTime.MinValue.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
				
                // Start time
                d = new byte[4];
                d[0] = data[i++];
                d[1] = data[i++];
                d[2] = data[i++];
                d[3] = data[i++];
                // The "0000" format keeps leading zeros. For example, 930 becomes "0930", which
                // "yyyyMMddHHmm" reads as 09:30; unpadded, the combined string would be one digit
                // short and fail.
                string start_time = this.BCDToInt(d).ToString("0000");
                try
                { 
                    file.StartDateTime = DateTime.ParseExact(start_date + start_time, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    // If the time or the combined string fails to parse, the date part is lost as
                    // well.
                    file.StartDateTime = DateTime.MinValue;
                }
				
                // End time
                d = new byte[4];
                d[0] = data[i++];
                d[1] = data[i++];
                d[2] = data[i++];
                d[3] = data[i++];
                string end_time = this.BCDToInt(d).ToString("0000");
                try
                {
                    file.EndDateTime = DateTime.ParseExact(end_date + end_time, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    file.EndDateTime = DateTime.MinValue;
                }

                // Last edited
                // International time - Unix timestamp (seconds from 1970) | in HEX LittleEndian
                d = new byte[4];
                d[0] = data[i++];
                d[1] = data[i++];
                d[2] = data[i++];
                d[3] = data[i++];
                // The last four bytes, at offsets 542-545, are decoded as a little-endian value
                // rather than BCD.
                int le = this.HexLittleEndianToInt(d);
            }
            catch (Exception ex)
            {
                // Fields read before the failure stay set, and later ones keep their defaults.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
