/*
 * Actions for a keyboard key, numbered 1 to 25 in sequence.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateKeyboardKeyAction
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        Plu = 1,
        
        Function = 2,
        
        Group = 3,
        
        MainGroup = 4,
        
        Department = 5,
        
        Tare = 6,
        
        Clerk = 7,
        
        Tray = 8,
        /// <summary>
        /// Members from Ignore (9) to InternetSwitch (25) continue the sequence with no gaps, so
        /// each number from 1 to 25 has exactly one name.
        /// </summary>
        Ignore = 9,
        Visible = 10,
        InvisiblePlayable = 11,
        Inhibited = 12,
        BlankHidden = 13,
        BlankPlayable = 14,
        BlankVisible = 15,
        InhibitedAlt = 16,
        CodeLookup = 17,
        ProductCode = 18,
        Switch = 19,
        CustomFunction = 20,
        Disabled = 21,
        Macro = 22,
        Digit = 23,
        Symbol = 24,
        InternetSwitch = 25
    }
}
