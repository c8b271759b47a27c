namespace ConfigParamsModels
{
    using Synenia.Driver.YapDataInterface.DataObjects;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

    /// <summary>
    /// Класс описания общих параметров конфигурации устройства.
    /// </summary>
    internal class ConfigParamsRecord : IYapNETConfigParams
    {
        #region Contructor implementation

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public ConfigParamsRecord()
        {
            // Both shop-name lines get their own fresh objects, so editing one line never changes
            // the other or another record.
            this.ShopNameLine1 = new YapDataTextAndFont();
            this.ShopNameLine2 = new YapDataTextAndFont();

            // This DateTime is a bool flag, not a System.DateTime; inside this class the name
            // hides the type, so date values here need the full name System.DateTime.
            this.DateTime = false;
            // All passwords default to an empty string, not null, so string operations on them do
            // not throw; an empty value is kept as given, and nothing here validates it.
            this.Password = string.Empty;
            this.PModePassword = string.Empty;
            this.SModePassword = string.Empty;
            this.XModePassword = string.Empty;
            this.ZModePassword = string.Empty;
        }

        #endregion

        #region Public properties implementation

        /// <summary>
        /// Признак даты и времени.
        /// </summary>
        public bool DateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Пароль.
        /// </summary>
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Пароль для режима P.
        /// </summary>
        public string PModePassword
        {
            get;
            set;
        }

        /// <summary>
        /// Первая строка наименования точки продаж.
        /// </summary>
        public IYapDataTextAndFont ShopNameLine1
        {
            get;
            set;
        }

        /// <summary>
        /// Вторая строка наименования точки продаж.
        /// </summary>
        public IYapDataTextAndFont ShopNameLine2
        {
            get;
            set;
        }

        /// <summary>
        /// Пароль для режима S.
        /// </summary>
        public string SModePassword
        {
            get;
            set;
        }

        /// <summary>
        /// Пароль для режима X.
        /// </summary>
        public string XModePassword
        {
            get;
            set;
        }

        /// <summary>
        /// Пароль для режима Z.
        /// </summary>
        public string ZModePassword
        {
            get;
            set;
        }
        #endregion
    }
}
