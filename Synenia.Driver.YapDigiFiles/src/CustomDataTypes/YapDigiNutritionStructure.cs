using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// The nutrition table layout of a scale: its record number and the list of structure details
    /// (one value per line of the table).
    /// </summary>
    [Serializable]
    public class YapDigiNutritionStructure : YapDigiAbstractFile
    {
        private int structureNumber;

        public YapDigiNutritionStructure() { }

        public YapDigiNutritionStructure(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        [XmlIgnore]
        public override int RecordNumber
        {
            get { return structureNumber; }
            protected set { structureNumber = value; }
        }

        public List<int> StructureDetails { get; set; } = new List<int>();
    }
}
