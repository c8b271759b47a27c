using System;

using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Klasa przechowująca informacje o jednym rekordzie pliku WorkingMode\Config\PresetConfigData\PresetButtonTemplateFile.xml.
    /// </summary>
    [Serializable]
    public class YapDigiRMPresetButtonTemplateFile : YapDigiAbstractFile
    {
        int recordNumber;

        string presetBtnTemplateCode;

        double presetButtonWidth;
        double presetButtonHeight;

        #region c/d-tor
        /// <summary>
        /// Domyślny konstruktor. Wywołuje metodę Reset().
        /// </summary>
        public YapDigiRMPresetButtonTemplateFile()
        {
            this.Reset();
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie podstawowych informacji o rekordzie.
        /// </summary>
        public YapDigiRMPresetButtonTemplateFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie parametrów szablonu.
        /// </summary>
        /// <param name="recordNumber">Numer rekordu w pliku PresetButtonTemplateFile.xml.</param>
        /// <param name="presetBtnTemplateCode">Kod szablonu.</param>
        public YapDigiRMPresetButtonTemplateFile(int recordNumber, string presetBtnTemplateCode)
        {
            this.Reset();
            // RecordNumber is set before PresetBtnTemplateCode so that, if the code is null, the
            // exception reports the intended record number.
            this.RecordNumber = recordNumber;
            this.PresetBtnTemplateCode = presetBtnTemplateCode;
        }
        #endregion

        #region properties
        /// <summary>
        /// Udostępnia do zapisu i odczytu RecordNumber. Właściwość ta jest używana wewnątrz klasy do zarządzania tablicą rekordów.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                return this.recordNumber;
            }
            protected set
            {
                this.recordNumber = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod szablonu.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetBtnTemplateCode ma wartość null.</exception>
        public string PresetBtnTemplateCode
        {
            get
            {
                return presetBtnTemplateCode;
            }
            set
            {
                if (value == null)
                {
                    // Null is rejected, but an empty string is accepted and is also the value
                    // Reset leaves.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetBtnTemplateCode");
                }

                presetBtnTemplateCode = value;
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
                // NaN and values of -1 or less are rejected; 0 is accepted.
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
        #endregion

        #region methods
        /// <summary>
        /// Resetuje wartości wszystkich pól do wartości domyślnych.
        /// </summary>
        public override void Reset()
        {
            // recordNumber is not touched, so a reset keeps the record's position in the record
            // array.
            presetBtnTemplateCode = string.Empty;
            presetButtonWidth = 0;
            presetButtonHeight = 0;
        }
        #endregion


    }
}
