/*
 * Keyboard element value identifiers, numbered from BG = 0 to DISCOUNT = 15 with no gaps.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateKeyboard2ElementValue
    {
        /// <summary>
        /// BG is 0, so an unset field equals BG.
        /// </summary>
        BG = 0,

        CODE = 1,

        NAME = 2,

        IMAGE = 3,

        TITLE1 = 4,

        TITLE2 = 5,

        ZERO = 6,

        NET = 7,

        VALUE = 8,

        VALUE1 = 9,

        VALUE2 = 10,

        VALUE3 = 11,

        VALUE4 = 12,

        FRAME = 13,

        UNITPRICE = 14,

        DISCOUNT = 15
    }
}
