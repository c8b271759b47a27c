namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapTaxTypes
    {
        VAT = 0,

        Add_On = 1,
        // The tax calculation code the SM TCP scale stores in the same byte: 0 an amount, 1 a
        // percentage.
        Sum = 0,
        Percent = 1,
    }
}
