namespace SecondNameModels
{
    using System.Collections.Generic;
    using Synenia.Driver.YapDataInterface.DataObjects;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

    /// <summary>
    /// Класс описания второго наименования точки продаж.
    /// </summary>
    internal class SecondNameRecord : IYapNETSecondName
    {
        #region Contructor implementation

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public SecondNameRecord()
        {
            // SecondNameNumber of -1 marks a record not yet bound to a device slot; zero is kept
            // free as a possible real number.
            this.SecondNameNumber = -1;
            // The list starts empty rather than null, so callers can add lines or loop over it
            // straight away; a setter can still replace it with null.
            this.TextLineList = new List<IYapDataTextAndFont>();
        }

        #endregion

        #region Public properties implementation

        /// <summary>
        /// Номер второго наименования точки продаж.
        /// </summary>
        public int SecondNameNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Список строк текста второго наименования точки продаж.
        /// </summary>
        public List<IYapDataTextAndFont> TextLineList
        {
            get;
            set;
        }


        #endregion
    }
}
