/*
 * Writes a 32-byte country record at offset i in a caller-supplied buffer, in the order
 * YapDigiSm5500DecodeCountryTCPJob reads it. It reserves a size slot after the 4-byte number and
 * fills it with the byte count once the code is written, then leaves i just past the record. Like
 * the other encoders, it does no bounds check, so the buffer needs 32 free bytes from i.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSm5500EncodeCountryTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSm5500EncodeCountryTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var cn = supportedFile as YapDigiCountryFile;

            var index = i;

            // Country Nb
            byte[] tab = EncodeHelper.IntToBCD(cn.CountryNumber, 4);
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];
            buffer[i++] = tab[2];
            buffer[i++] = tab[3];

            var indexInt = i;

            i = i + 2;

            // Country Name
            tab = EncodeHelper.StringToBytes(cn.CountryName.Text, CharacterEncoding);
            int _tabLen = tab.Length;
            // Name bytes past the 17th are dropped, and unused positions are skipped, not cleared.
            for (int j = 0; j < 17; j++)
            {
                if (j < _tabLen)
                    buffer[i++] = tab[j];
                else
                    i++;
            }

            // CoolClassNumber - 1 CHAR
            i++;

            // Country CoolClassNumber - 4 DIGIT BCD
            tab = EncodeHelper.IntToBCD(cn.CountryCoolClassNumber, 4);
            // The byte skipped just before this is left unwritten, so the class number lands at
            // record offset 24.
            buffer[i++] = tab[0];
            buffer[i++] = tab[1];
            buffer[i++] = tab[2];
            buffer[i++] = tab[3];

            // Country Code - 4 DIGITS
            tab = EncodeHelper.StringToBytes(cn.CountryCode, CharacterEncoding);
            _tabLen = tab.Length;
            // Only the first four bytes of the encoded code are written; a shorter code leaves the
            // rest of the slot as the buffer had it.
            for (int j = 0; j < 4; j++)
            {
                if (j < _tabLen)
                    buffer[i++] = tab[j];
                else
                    i++;
            }

            //SIZE
            tab = EncodeHelper.IntToHexBigEndian(i - index, 2);
            buffer[indexInt++] = tab[0];
            buffer[indexInt] = tab[1];
        }
    }
}
