namespace Synenia.Driver.YapDigiSM5500Device.Enums
{
    /// <summary>
    /// The preset key status byte of this model. The codes shared with the SMTCP family keep their
    /// values there; department and group keys keep the values of the shared preset kinds.
    /// </summary>
    public enum YapDigiSM5500PresetStatusTypes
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
        TrayKey = 9,
        DepartmentKey = 16,
        GroupKey = 32
    }
}
