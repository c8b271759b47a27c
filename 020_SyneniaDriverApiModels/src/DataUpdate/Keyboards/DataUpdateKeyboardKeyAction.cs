namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Numbering starts at 1, so 0 is not a valid key action.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataUpdateKeyboardKeyAction
    {
        Plu = 1,
        
        Function = 2,
        
        Group = 3,
        
        MainGroup = 4,
        
        Department = 5,
        
        Tare = 6,
        
        Clerk = 7,
        
        Tray = 8
    }
}
