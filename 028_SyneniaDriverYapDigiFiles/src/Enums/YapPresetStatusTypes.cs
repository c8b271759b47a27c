namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// Key kinds take 0 to 8, then DepartmentKey and GroupKey take 16 and 32, leaving 9 to 15 and
    /// 17 to 31 unnamed.
    /// </summary>
    public enum YapPresetStatusTypes
    {
        PLUKey = 0, 

        FunctionKey = 1,

        ClerkKey = 2,

        MainGroupAssign = 3,

        FlexPaymentKey = 4,

        PresetTareKey = 5,

        TraceabilityKey = 6,

        TaxKey = 7,

        FreeFormatKey = 8,

        DepartmentKey = 16,

        GroupKey = 32
    }
}
