/*
 * Holds one AI code field definition: data type, size mode, digit count, flag, source and a preset
 * string.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    [Serializable]
    public class YapDigiAICodeField
    {
        public YapAICodeDataTypes DataType { get; set; }
        public YapAICodeDataSizeTypes DataSize { get; set; }
        public int DataDigits { get; set; }
        public int DataFlag { get; set; }
        public YapAICodeDataSourceTypes DataSource { get; set; }
        public string DataPreset { get; set; }

        /// <summary>
        /// Overwrites every property, so calling it on an existing instance returns it to the same
        /// defaults the constructor gives: numeric, fixed size, zero digits and flag, no source,
        /// empty preset.
        /// </summary>
        public void Reset()
        {
            DataType = YapAICodeDataTypes.Numeric;
            DataSize = YapAICodeDataSizeTypes.Fix;
            DataDigits = 0;
            DataFlag = 0;
            DataSource = YapAICodeDataSourceTypes.None;
            DataPreset = String.Empty;
        }

        public YapDigiAICodeField()
        {
            Reset();
        }
    }
}
