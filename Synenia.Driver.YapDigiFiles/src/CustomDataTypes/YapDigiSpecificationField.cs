using System;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// One setting of a scale's specification record: its number and value.
    /// </summary>
    [Serializable]
    public class YapDigiSpecificationField
    {
        public int SpecificationNumber { get; set; }

        public ulong SpecificationValue { get; set; }
    }
}
