namespace ShopNameModels
{
    using System.Collections.Generic;
    using Synenia.Driver.YapDataInterface.DataObjects;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

    /// <summary>
    /// Класс описания наменования точки продаж.
    /// </summary>
    internal class ShopNameRecord : IYapNETShopName
    {
        #region Contructor implementation

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public ShopNameRecord()
        {
            // ShopNameNumber of -1 marks a record not yet bound to a real name number.
            this.ShopNameNumber = -1;
            // An empty list, not null, lets callers add lines at once; a setter can still replace
            // it with null.
            this.TextLineList = new List<IYapDataTextAndFont>();
        }

        #endregion

        #region Public properties implementation

        /// <summary>
        /// Номер наименования точки продаж.
        /// </summary>
        public int ShopNameNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Список строк текста наименования точки продаж.
        /// </summary>
        public List<IYapDataTextAndFont> TextLineList
        {
            get;
            set;
        }


        #endregion
    }
}
