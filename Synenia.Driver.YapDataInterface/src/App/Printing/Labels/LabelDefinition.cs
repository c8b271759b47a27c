/*
 * Holds the settings of one printable label: its name, number, width, height, gap between labels,
 * back-feed and pre-print values, plus the list of items placed on it. Numeric settings are kept
 * as strings and every property simply stores or returns its field, with no parsing, validation or
 * conversion. The constructor gives every field a starting value, so a new instance can be read or
 * filled in any order.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace App.Printing.Labels
{
    class LabelDefinition : IYapNETLabel
    {
        private string height;
        private string labelNumber;
        private string width;
        private string gap;
        private string name;
        private List<IYapNETLabelItem> labelItems;
        private string backFeed;
        private bool useBackFeed;
        private string prePrint;

        /// <summary>
        /// Starts numeric settings at "0", name and number as empty strings, back-feed switched on,
        /// and the item list empty, so getters return non-null values until a caller assigns null.
        /// </summary>
        public LabelDefinition()
        {
            labelNumber = "";
            width = "0";
            height = "0";
            gap = "0";
            name = "";
            backFeed = "0";
            // Back-feed starts enabled, so a label built without touching UseBackFeed reports true
            // while BackFeed still holds "0".
            useBackFeed = true;
            prePrint = "0";
            // The list is created here so callers can add items through ItemsList right away
            // without assigning a list first.
            labelItems = new List<IYapNETLabelItem>();
        }

        #region IYapNETLabel Members
        /// <summary>
        /// Высота ярлыка
        /// </summary>
        public string Height
        {
            get
            {
                return this.height;
            }
            set
            {
                // Any string is accepted, including null or non-numeric text, because the value is
                // stored as given.
                this.height = value;
            }
        }

        /// <summary>
        /// Список объектов ярлыка
        /// </summary>
        public List<IYapNETLabelItem> ItemsList
        {
            get
            {
                return this.labelItems;
            }
            set
            {
                // Stores the reference it is given, so later changes the caller makes to that list
                // show up in this label too.
                this.labelItems = value;
            }
        }

        /// <summary>
        /// Номер ярлыка
        /// </summary>
        public string LabelNumber
        {
            get
            {
                return this.labelNumber;
            }
            set
            {
                this.labelNumber = value;
            }
        }

        /// <summary>
        /// Ширина ярлыка
        /// </summary>
        public string Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        /// <summary>
        /// Зазор между ярлыками
        /// </summary>
        public string GAP
        {
            get
            {
                return this.gap;
            }
            set
            {
                this.gap = value;
            }
        }

        /// <summary>
        /// Имя ярлыка
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Значение BackFeed ярлыка 
        /// </summary>
        public string BackFeed
        {
            get
            {
                return this.backFeed;
            }
            set
            {
                // BackFeed and UseBackFeed are stored separately, and nothing in this class keeps
                // them consistent with each other.
                this.backFeed = value;
            }
        }

        /// <summary>
        /// Значение PrePrint ярлыка 
        /// </summary>
        public string PrePrint
        {
            get
            {
                return this.prePrint;
            }
            set
            {
                this.prePrint = value;
            }
        }

        /// <summary>
        /// Использовать BackFeed
        /// </summary>
        public bool UseBackFeed
        {
            get
            {
                return this.useBackFeed;
            }
            set
            {
                this.useBackFeed = value;
            }
        }
        #endregion
    }
}
