using System;

using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Enums;

using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Klasa przechowująca informacje o jednym rekordzie pliku PresetLayoutFileNumber#.xml.
    /// </summary>
    [Serializable]
    public class YapDigiRMPresetLayoutFile : YapDigiAbstractFile
    {
        int presetLayoutNumber;

        string presetLayoutCode;

        string presetBtnTemplate;

        double positionX;
        double positionY;

        double presetButtonWidth;
        double presetButtonHeight;

        int presetKeyCode;

        #region c/d-tor
        /// <summary>
        /// Domyślny konstruktor. Wywołuje metodę Reset().
        /// </summary>
        public YapDigiRMPresetLayoutFile()
        {
            this.Reset();
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie podstawowych informacji o rekordzie.
        /// </summary>
        public YapDigiRMPresetLayoutFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie podstawowych informacji o rekordzie.
        /// </summary>
        /// <param name="presetNumber">Numer Preset'a jest używany jako numer layoutu.</param>
        /// <param name="presetKeyMode">Tryb w jakim pracuje Preset.</param>
        public YapDigiRMPresetLayoutFile(int presetNumber, YapRMPresetKeyMode presetKeyMode)
        {
            this.Reset();
            // PresetLayoutNumber accepts 0, which resets the preset to its default look, so
            // presetNumber 0 is valid here.
            this.PresetLayoutNumber = presetNumber;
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
        /// Udostępnia do zapisu i odczytu numer Preseta. Może przyjmować tylko wartości dodatnie. Wartość 0 oznacza powrót do domyślnego wyglądu Presetu.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość PresetNumber jest mniejsza od 0.</exception>
        public int PresetLayoutNumber
        {
            get
            {
                return presetLayoutNumber;
            }
            set
            {
                // Only negative values are rejected, because 0 has a meaning of its own.
                if (value < 0)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetNumber");
                }

                presetLayoutNumber = value;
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
        /// Udostępnia do zapisu i odczytu kod szablonu wykorzystywany dla Presetów predefiniowanych.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetBtnTemplate ma wartość null.</exception>
        public string PresetBtnTemplateCode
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

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod fizycznego klawisza, z którym jest skojarzony Preset.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany gdy numer klawisza PluCode jest mniejszy od 0.</exception>
        public int PresetKeyCode
        {
            get
            {
                return presetKeyCode;
            }
            set
            {
                // The key code is stored as an int, not as the YapRMPresetKeyCode enum used by the
                // key records; Reset sets it to 0.
                if (value < 0)
                {
                    // The exception names the field "PresetNumber" instead of PresetKeyCode, so
                    // the error report does not tell it apart from PresetLayoutNumber.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetNumber");
                }

                presetKeyCode = value;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Resetuje wartości wszystkich pól do wartości domyślnych.
        /// </summary>
        public override void Reset()
        {
            presetLayoutNumber = 0;
            this.PresetKeyMode = YapRMPresetKeyMode.PluPresetArea;
            presetBtnTemplate = string.Empty;
            positionX = 0;
            positionY = 0;
            presetButtonWidth = 0;
            presetButtonHeight = 0;
            presetLayoutCode = string.Empty;
            // Reset writes fields directly, so 0 ends up in PresetLayoutNumber and PresetKeyCode
            // without going through the setters.
            presetKeyCode = 0;
        }
        #endregion
    }
}
