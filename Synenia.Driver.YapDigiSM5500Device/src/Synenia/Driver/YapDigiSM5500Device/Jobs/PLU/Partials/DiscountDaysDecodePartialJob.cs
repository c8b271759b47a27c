/*
 * Decodes the one-byte discount-days field of a PLU record. The byte at i is cast to the SM5500
 * discount-days enum and mapped to the generic value on the PLU's Discount, and i moves forward by
 * one.
 */
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;
using Synenia.Driver.YapDigiSM5500Device.Mappers;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs.PLU.Partials
{
    /// <summary>    
    /// Discount Days Section
    /// </summary>
    internal class DiscountDaysDecodePartialJob : IPartialJob
    {
        private readonly Sm5500DiscountDaysMapper _discountDaysMapperMapper = new Sm5500DiscountDaysMapper();

        public void Process(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // Requires a YapDigiPLUFile with a Discount set. Any other file type makes the cast
            // yield null, and the assignment then throws.
            var pluFile = supportedFile as YapDigiPLUFile;

            //1 Byte (discount days)
            pluFile.Discount.DiscountDays = _discountDaysMapperMapper.Map((YapDigiSM5500DiscountDays) buffer[i++]);
        }
    }
}
