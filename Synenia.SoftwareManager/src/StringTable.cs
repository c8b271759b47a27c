namespace Synenia.SoftwareManager
{
    /// <summary>
    /// The obfuscator's hidden string table. Its data is not part of the source, and it is not
    /// decoded: every lookup gives null.
    /// </summary>
    internal static class StringTable
    {
        internal static class StringLookup
        {
            internal static string ol99ukmDA(int index)
            {
                return null;
            }
        }
    }
}
