/*
 * Holds the SM5500 language encoding setting as a fixed string.
 */
namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    public static class YapDigiSM5500Specifications
    {
        public const string LanguageEncoding = "146a070";
    }
}
