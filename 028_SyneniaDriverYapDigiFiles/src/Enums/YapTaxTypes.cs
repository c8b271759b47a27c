namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapTaxTypes
    {
        VAT = 0,

        Add_On = 1,
    }
}
