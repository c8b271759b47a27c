/*
 * Stores one AI code description as two integers and four strings, read and written only through
 * plain accessors. The constructor sets the integers to -1 and the strings to empty. A fresh
 * instance therefore never returns null for DataSource, DataType, DataPreset or DataSize unless a
 * caller assigns null.
 */
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace AiCodeItems
{
    internal class AiCodeItem : IYapNETAiCodeItem
    {
        private int dataDigits;
        private int dataFlag;
        private string dataSource;
        private string dataType;
        private string dataPreset;
        private string dataSize;

        public AiCodeItem()
            : base()
        {
            // Both integer fields start at -1 rather than the CLR default of 0, so a 0 read back
            // means the value was assigned.
            this.dataDigits = -1;

            this.dataFlag = -1;

            this.dataSource = "";

            this.dataType = "";

            this.dataPreset = "";

            this.dataSize = "";
        }

        public int DataDigits
        {
            get
            {
                return this.dataDigits;
            }

            set
            {
                this.dataDigits = value;
            }
        }

        public int DataFlag
        {
            get
            {
                return this.dataFlag;
            }

            set
            {
                this.dataFlag = value;
            }
        }

        public string DataSource
        {
            get
            {
                return this.dataSource;
            }

            set
            {
                this.dataSource = value;
            }
        }

        public string DataType
        {
            get
            {
                return this.dataType;
            }

            set
            {
                this.dataType = value;
            }
        }

        public string DataPreset
        {
            get
            {
                return this.dataPreset;
            }

            set
            {
                this.dataPreset = value;
            }
        }

        public string DataSize
        {
            get
            {
                return this.dataSize;
            }

            // DataSize is kept as a string, so no parsing or size check happens here and the
            // assigned text comes back unchanged.
            set
            {
                this.dataSize = value;
            }
        }
    }
}
