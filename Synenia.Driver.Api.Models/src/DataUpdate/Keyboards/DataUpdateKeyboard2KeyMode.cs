/*
 * Keyboard key areas numbered 0 to 9, with 8 unused.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateKeyboard2KeyMode
    {
        ReservedArea = 0,

         PluPresetArea = 1,

        MainGroupFromDepartmentOrPluFromMainGroupArea = 2,

        ClerkManualArea = 3,

        ClerkPrePackArea = 4,

        FunctionArea = 5,

        CustomerDisplayReserverdArea = 6,

        PluDetailArea = 7,

        /// <summary>
        /// SubtotalFunctionArea jumps to 9, so no member has the value 8.
        /// </summary>
        SubtotalFunctionArea = 9
    }
}
