using System;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// One nutrition value of a PLU: which value it is, the amount with its unit, the percentage
    /// of the daily intake and the texts printed around them.
    /// </summary>
    [Serializable]
    public class YapDigiNutritionField : YapDigiAbstractFile
    {
        /// <summary>
        /// The record number is the number of the nutrition value (its field name).
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return (int)FieldName; }
            protected set { FieldName = (YapNutritionFieldNames)value; }
        }

        public YapNutritionFieldNames FieldName { get; set; }

        public string CustomFieldName { get; set; }

        public double NumericValue { get; set; }

        public YapNutritionUnitSymbolTypes NumericValueUnitSymbol { get; set; }

        public double PercentageValue { get; set; }

        public string PrefixNumericValue { get; set; }

        public string SuffixNumericValue { get; set; }

        public string PrefixPercentageValue { get; set; }

        public string SuffixPercentageValue { get; set; }
    }
}
