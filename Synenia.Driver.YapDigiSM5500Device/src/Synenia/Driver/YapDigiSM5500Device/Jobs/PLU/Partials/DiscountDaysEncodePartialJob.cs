/*
 * Encodes the discount-days field of a PLU record as one byte at i. The generic value is mapped to
 * the SM5500 enum and cast to a byte, and i moves forward by one, mirroring
 * DiscountDaysDecodePartialJob.
 */
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSM5500Device.Mappers;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs.PLU.Partials
{
    /// <summary>    
    /// Discount Days Section
    /// </summary>
    internal class DiscountDaysEncodePartialJob : IPartialJob
    {
        private readonly Sm5500DiscountDaysMapper _discountDaysMapperMapper = new Sm5500DiscountDaysMapper();

        public void Process(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // Requires a YapDigiPLUFile; any other file type makes the cast yield null.
            var pluFile = supportedFile as YapDigiPLUFile;
            
            //1 Byte (discount days)
            buffer[i++] = (byte)_discountDaysMapperMapper.Map(pluFile.Discount.DiscountDays);
        }
    }
}
