namespace BarcodeModels
{
    using System;
    using System.Collections.Generic;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

    /// <summary>
    /// Класс описания структуры штрих-кода.
    /// </summary>
    internal class BarcodeRecord : IYapNETBarcode
    {
        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public BarcodeRecord()
        {
            // Number -1 and empty Name and Type mark a layout not yet filled in; Type is free
            // text, and nothing here checks its value.
            this.Number = -1;
            this.Name = "";
            this.Type = "";
            // ItemList starts empty rather than null so fields can be added or enumerated at once;
            // the setter can still assign null.
            this.ItemList = new List<IYapNETBarcodeItem>();
        }

        #region Public properties implementation

        /// <summary>
        /// Номер структуры штрих-кода.
        /// </summary>
        public int Number 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Имя структуры штрих-кода.
        /// </summary>
        public string Name 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Тип структуры штрих-кода.
        /// </summary>
        public string Type 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Список полей структуры штрих-кода.
        /// </summary>
        public List<IYapNETBarcodeItem> ItemList
        {
            get;
            set;
        }

        #endregion
    }
}
