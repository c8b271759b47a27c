namespace AiCodeModels
{
    using System.Collections.Generic;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

    /// <summary>
    /// Класс описания структуры битового кода, распознаваемого AI.
    /// </summary>
    internal class AiCodeRecord : IYapNETAiCode
    {
        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public AiCodeRecord()
        {
            // Number -1 and an empty Name mark a layout that has not been filled in yet.
            this.Number = -1;
            this.Name = "";
            // ItemList starts empty so fields can be appended directly; FieldDefault is the one
            // reference left null, so check it before use.
            this.ItemList = new List<IYapNETAiCodeItem>();
            // Null here means no default field is set; unlike the list, this member has no empty
            // placeholder object.
            this.FieldDefault = null;
        }

        #region Public properties implementation

        /// <summary>
        /// Номер структуры битового кода, распознаваемого AI.
        /// </summary>
        public int Number 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Имя структуры битового кода, распознаваемого AI.
        /// </summary>
        public string Name 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Список полей структуры битового кода, распознаваемого AI.
        /// </summary>
        public List<IYapNETAiCodeItem> ItemList
        {
            get;
            set;
        }

        /// <summary>
        /// Поле дефолтной структуры битового кода, распознаваемого AI.
        /// </summary>
        public IYapNETAiCodeItem FieldDefault
        {
            get;
            set;
        }


        #endregion    
    }
}
