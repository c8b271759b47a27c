/*
 * Maps the API image type and the driver image type onto each other: Goods pairs with Commdty, and
 * every other value on either side maps to Hospital.
 */
using Synenia.Driver.Api;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.Api.Models.DataUpdate.Images
{
    public static class ImageTypeConverter
    {
        public static YapImageTypes ToDriverImageType(this DataUpdateImageType imageType)
        {
            return imageType == DataUpdateImageType.Goods ? YapImageTypes.Commdty : YapImageTypes.Hospital;
        }

        public static DataUpdateImageType FromDriverImageType(this YapImageTypes imageType)
        {
            return imageType == YapImageTypes.Commdty ? DataUpdateImageType.Goods : DataUpdateImageType.Hospital;
        }
    }
}
