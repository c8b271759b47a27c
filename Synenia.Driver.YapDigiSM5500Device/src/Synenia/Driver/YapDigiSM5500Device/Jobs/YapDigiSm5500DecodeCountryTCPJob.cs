/*
 * Decodes a 32-byte country record into a YapDigiCountryFile, in the order
 * YapDigiSm5500EncodeCountryTcpJob writes it: 4-byte BCD number, two skipped bytes, a 17-byte
 * name, one skipped byte, a 4-byte BCD class number and a 4-byte code read as text. Any read past
 * the end of the array is caught, and the object comes back marked as corrupted, with the cursor
 * position and the exception text.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSm5500DecodeCountryTCPJob: YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSm5500DecodeCountryTCPJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var cn = new YapDigiCountryFile();

            int i = 0;

            try
            {
                // Country Nb
                byte[] tabBcd = { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                cn.CountryNumber = EncodeHelper.BCDToInt(tabBcd);

                // Attributes
                i++;
                // The two size bytes are skipped and are not checked against bytes.Length.
                i++;

                // Country Name
                string val = string.Empty;
                byte[] tabBytes = new byte[17];

                for (int x = 0; x < 17; x++)
                {
                    tabBytes[x] = bytes[i++];
                }
                val = EncodeHelper.BytesToString(tabBytes, CharacterEncoding);

                // The name goes into CountryName.Text with trailing NULs trimmed; if CountryName
                // were null, the exception would mark the record as corrupted.
                cn.CountryName.Text = val.TrimEnd('\0');

                // CoolClassNumber - 1 CHAR
                i++;

                // Country CoolClassNumber - 4 DIGIT BCD
                tabBcd = new[] { bytes[i++], bytes[i++], bytes[i++], bytes[i++] };
                // The single byte skipped before this is never stored, so the class number is read
                // from record offsets 24 to 27.
                cn.CountryCoolClassNumber = EncodeHelper.BCDToInt(tabBcd);

                // Country Code - 4 DIGITS
                val = string.Empty;
                tabBytes = new byte[4];

                for (int x = 0; x < 4; x++)
                {
                    tabBytes[x] = bytes[i++];
                }
                val = EncodeHelper.BytesToString(tabBytes, CharacterEncoding);

                // The code is kept as text, not BCD, so a code such as 0012 keeps its leading
                // zeros; only trailing NULs are removed.
                cn.CountryCode = val.TrimEnd('\0');
            }
            catch (Exception ex)
            {
                cn.IsCorrupted = true;
                cn.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }

            return cn;
        }
    }
}
