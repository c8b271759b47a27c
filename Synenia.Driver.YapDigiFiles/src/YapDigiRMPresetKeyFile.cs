using System;

using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Enums;

using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Klasa przechowująca informacje o jednym rekordzie pliku WorkingMode\Config\PresetConfigData\PresetKeyFileNumber#.xml.
    /// </summary>
    [Serializable]
    public class YapDigiRMPresetKeyFile :
        YapDigiAbstractFile
    {
        private int presetNumber;

        private int groupNumber;

        private int presetPageNumber;

        private string presetKeyParametr;

        private string presetBtnTemplate;

        private bool? readOnly;

        private double positionX;
        private double positionY;

        private double presetButtonWidth;
        private double presetButtonHeight;

        private string presetLayoutCode;

        #region c/d-tor
        /// <summary>
        /// Domyślny konstruktor. Wywołuje metodę Reset().
        /// </summary>
        public YapDigiRMPresetKeyFile()
        {
            this.Reset();
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie podstawowych informacji o rekordzie.
        /// </summary>
        public YapDigiRMPresetKeyFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie podstawowych informacji o rekordzie.
        /// </summary>
        /// <param name="presetNumber">Numer Preset'a.</param>
        /// <param name="presetKeyParametr">Parametr klawisza, występuje wyłącznie dla klawiszy programowalnych.</param>
        /// <param name="presetKeyMode">Tryb w jakim pracuje Preset.</param>
        public YapDigiRMPresetKeyFile(int presetNumber, string presetKeyParametr, 
            YapRMPresetKeyMode presetKeyMode)
        {
            this.Reset();
            // PresetGroupNumber keeps the 0 left by Reset, which its setter rejects, until a
            // caller assigns it.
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
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość GroupNumber jest mniejsza od 1.</exception>
        public int PresetGroupNumber
        {
            get
            {
                return this.groupNumber;
            }
            set
            {
                // This version requires a group number of at least 1, whereas the key element
                // record accepts any value.
                if (value <= 0)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "GroupNumber");
                }

                this.groupNumber = value;
            }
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
        public string PresetKeyParametr
        {
            get
            {
                return this.presetKeyParametr;
            }
            set
            {
                // A null parameter becomes an empty string here, while
                // YapDigiRMPresetKeyElementFile throws for null.
                if (value == null)
                {
                    this.presetKeyParametr = "";
                    return;
                }

                this.presetKeyParametr = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod szablonu wykorzystywany dla Presetów predefiniowanych.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetBtnTemplate ma wartość null.</exception>
        public string PresetBtnTemplateCode
        {
            get
            {
                return this.presetBtnTemplate;
            }
            set
            {
                if (value == null)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetBtnTemplate");
                }

                this.presetBtnTemplate = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu wartość mówiącą czy istnieje możliwość zmiany funkcji Presetu.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // readOnly is a nullable bool; Reset fills it with false, but the (recordNumber,
                // flagForDeleting) constructor skips Reset, so this getter throws
                // InvalidOperationException until ReadOnly has been set.
                return this.readOnly.Value;
            }
            set
            {
                this.readOnly = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu położenie przycisku na osi X. Możliwe są wyłącznie wartości większe od -1.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość PositionX jest mniejsza lub równa -1.</exception>
        public double PositionX
        {
            get
            {
                return positionX;
            }
            set
            {
                if (!(value > -1))
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PositionX");
                }

                positionX = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu położenie przycisku na osi Y. Możliwe są wyłącznie wartości większe od -1.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość PositionY jest mniejsza lub równa -1.</exception>
        public double PositionY
        {
            get
            {
                return positionY;
            }
            set
            {
                if (!(value > -1))
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PositionY");
                }

                positionY = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu szerokość przycisku. Możliwe są wyłącznie wartości większe od -1.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość PresetButtonWidth jest mniejsza lub równa -1.</exception>
        public double PresetButtonWidth
        {
            get
            {
                return presetButtonWidth;
            }
            set
            {
                if (!(value > -1))
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetButtonWidth");
                }

                presetButtonWidth = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu wysokość przycisku. Możliwe są wyłącznie wartości większe od -1.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość PresetButtonHeight jest mniejsza lub równa -1.</exception>
        public double PresetButtonHeight
        {
            get
            {
                return presetButtonHeight;
            }
            set
            {
                if (!(value > -1))
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetButtonHeight");
                }

                presetButtonHeight = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod layoutu dla Preset'a (lista wszystkich pozycji Preset'a).
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetLayoutCode ma wartość null.</exception>
        public string PresetLayoutCode
        {
            get
            {
                return presetLayoutCode;
            }
            set
            {
                if (value == null)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetLayoutCode");
                }

                presetLayoutCode = value;
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Resetuje wartości wszystkich pól do wartości domyślnych.
        /// </summary>
        public override void Reset()
        {
            presetNumber = 0;
            groupNumber = 0;
            this.PresetKeyMode = YapRMPresetKeyMode.PluPresetArea;
            presetPageNumber = 0;
            this.PresetKeyCode = YapRMPresetKeyCode.KY_PLU;
            presetKeyParametr = string.Empty;
            presetBtnTemplate = string.Empty;
            // This assignment gives readOnly a value, so the getter reads false after a reset.
            readOnly = false;
            positionX = 0;
            positionY = 0;
            presetButtonWidth = 0;
            presetButtonHeight = 0;
            presetLayoutCode = string.Empty;            
        }
        #endregion

    }
}
