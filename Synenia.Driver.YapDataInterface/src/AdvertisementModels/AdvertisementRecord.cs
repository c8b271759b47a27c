namespace AdvertisementModels
{
    using System.Collections.Generic;
    using Synenia.Driver.YapDataInterface.DataObjects;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

    /// <summary>
    /// Класс описания рекламы.
    /// </summary>
    internal class AdvertisementRecord : IYapNETAdvertisement
    {
        #region Contructor implementation

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public AdvertisementRecord()
        {
            // The line list starts empty rather than null, so adding or looping works without a
            // check; the setter can still assign null.
            this.TextLineList = new List<IYapDataTextAndFont>();
            this.TextNumber = -1;
            // LabelNumber is a string, so its unset marker is the text "-1", not the integer; a
            // comparison against -1 must use the string form.
            this.LabelNumber = "-1";
        }

        #endregion

        #region Public properties implementation

        /// <summary>
        /// Список строк текста рекламы.
        /// </summary>
        public List<IYapDataTextAndFont> TextLineList
        {
            get;
            set;
        }

        /// <summary>
        /// Номер (идентификатор) рекламы.
        /// </summary>
        public int TextNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Код (тег) группы рекламы.
        /// </summary>
        public string LabelNumber
        {
            get;
            set;
        }

        #endregion
    }
}
