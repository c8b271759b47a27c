using System;

using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Enums;

using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Klasa przechowująca informacje o jednym rekordzie pliku PresetKeyElementFileNumber#.xml.
    /// </summary>
    [Serializable]
    public class YapDigiRMPresetKeyElementFile :
        YapDigiAbstractFile
    {
        private int presetNumber;

        private int presetPageNumber;

        private string presetKeyParametr;

        private string presetBtnTemplate;

        private string presetElementValueValue;

        #region c/d-tor
        /// <summary>
        /// Domyślny konstruktor. Wywołuje metodę Reset().
        /// </summary>
        public YapDigiRMPresetKeyElementFile()
        {
            this.Reset();
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie podstawowych informacji o rekordzie.
        /// </summary>
        public YapDigiRMPresetKeyElementFile(int recordNumber, bool flagForDeleting)
            :base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie podstawowych informacji o rekordzie.
        /// </summary>
        /// <param name="presetNumber">Numer Preset'a.</param>
        /// <param name="presetKeyParametr">Parametr klawisza, występuje wyłącznie dla klawiszy programowalnych.</param>
        /// <param name="presetKeyMode">Tryb w jakim pracuje Preset.</param>
        public YapDigiRMPresetKeyElementFile(int presetNumber, string presetKeyParametr,
            YapRMPresetKeyMode presetKeyMode)
        {
            this.Reset();
            // PresetNumber is assigned before PresetKeyParametr, so a zero or negative preset
            // number throws before the null check on the parameter runs.
            this.PresetNumber = presetNumber;
            this.PresetKeyParametr = presetKeyParametr;
            this.PresetKeyMode = presetKeyMode;
        }
        #endregion

        #region properties
        /// <summary>
        /// Udostępnia do zapisu i odczytu RecordNumber. Właściwość ta jest używana wewnątrz klasy do zarządzania tablicą rekordów.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get;
            protected set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu numer Preseta. Może przyjmować tylko wartości dodatnie i niezerowe.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość PresetNumber jest mniejsza od 1.</exception>
        public int PresetNumber
        {
            get
            {
                return presetNumber;
            }
            set
            {
                if (value <= 0)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetNumber");
                }

                presetNumber = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu numer grupy do której należy Preset.
        /// </summary>
        public int PresetGroupNumber
        {
            // Unlike YapDigiRMPresetKeyFile, this group number has no range check, so 0 and
            // negative values are accepted.
            get;
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu tryb pracy Preset'a.
        /// </summary>
        public YapRMPresetKeyMode PresetKeyMode
        {
            get;
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu numer strony Preset'a. Może przyjmować tylko wartości dodatnie i niezerowe.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość PresetPageNumber jest mniejsza od 1.</exception>
        public int PresetPageNumber
        {
            get
            {
                return presetPageNumber;
            }
            set
            {
                if (value <= 0)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetPageNumber");
                }

                presetPageNumber = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu z jakim fizycznym klawiszem skojarzony jest Preset. YapRMPresetKeyCode.KY_PLU jest wartością domyślną.
        /// </summary>
        public YapRMPresetKeyCode PresetKeyCode
        {
            get;
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu parametr klawisza. 
        /// Klawisze funkcyjne nie wymagają wypełnienia parametru, dla Presetów predefiniowanych ma on znaczenie estetyczne, a dla klawiszy programowalnych przechowuje
        /// on ustawienia funkcyjne klawisza
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetKeyParametr ma wartość null.</exception>
        public string PresetKeyParametr
        {
            get
            {
                return presetKeyParametr;
            }
            set
            {
                if (value == null)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetKeyParametr");
                }

                presetKeyParametr = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod szablonu wykorzystywany dla Presetów predefiniowanych.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetBtnTemplate ma wartość null.</exception>
        public string PresetBtnTemplate
        {
            get
            {
                return presetBtnTemplate;
            }
            set
            {
                if (value == null)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetBtnTemplate");
                }

                presetBtnTemplate = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu typ elementu. YapRMPresetElementType.defult jest wartością domyślną.
        /// </summary>
        public YapRMPresetElementType PresetElementType
        {
            get;
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu właściwość klawisza. Używany jest jedynie dla Preset'ów funkcyjnych za wyjątkiem typu 'TXT'.
        /// </summary>
        public YapRMPresetElementValue PresetElementValue
        {
            get;
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu wartości właściwości klawisza. 
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetElementValueValue ma wartość null.</exception>
        public string PresetElementValueValue
        {
            get
            {
                return presetElementValueValue;
            }
            set
            {
                if (value == null)
                {
                    // The exception names the field "PresetLayout" rather than
                    // PresetElementValueValue.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetLayout");
                }

                presetElementValueValue = value;                
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu wartość logiczną opisującą czy elementem wywoływanym przez przycisk jest Key(TRUE) czy domyślny Preset(FALSE)
        /// </summary>
        public bool PresetElementKey
        {
            get;
            set;
        }

        #endregion

        #region methods
        /// <summary>
        /// Resetuje wartości wszystkich pól do wartości domyślnych.
        /// </summary>
        public override void Reset()
        {
            // PresetGroupNumber and PresetElementKey are not reset and keep their previous values;
            // in this class 0 is the default for the group number.
            presetNumber = 0;            
            this.PresetKeyMode = YapRMPresetKeyMode.PluPresetArea;
            presetPageNumber = 0;
            this.PresetKeyCode = YapRMPresetKeyCode.KY_PLU;
            presetKeyParametr = string.Empty;
            presetBtnTemplate = string.Empty;
            this.PresetElementType = YapRMPresetElementType.defult;
            // The default value here is NAME, while the button template element uses ZERO for
            // TextKey.
            this.PresetElementValue = YapRMPresetElementValue.NAME;
            presetElementValueValue = string.Empty;            
        }
        #endregion


    }
}
