using System;

using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Enums;

using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Klasa przechowująca informacje o jednym rekordzie pliku PresetButtonTemplateElementFileNumber#.xml.
    /// </summary>
    [Serializable]
    public class YapDigiRMPresetButtonTemplateElementFile :
        YapDigiAbstractFile
    {
        private int    presetButtonTemplateElementId;
        private int    eId;
        private string presetElementCode;
        private int    presetType;
        private double positionX;
        private double positionY;

        private double presetButtonWidth;
        private double presetButtonHeight;

        private int    bgrgb;

        private string text;
        private int    textRgb;
        private string textFontName;
        private int    textFontSize;

        private string imagePath;

        private string fontFilePath;

        private int    bgArcWidth;

        private int    bgArcHeight;

        #region c/d-tor
        /// <summary>
        /// Domyślny konstruktor. Wywołuje metodę Reset().
        /// </summary>
        public YapDigiRMPresetButtonTemplateElementFile()
        {
            // Reset writes the backing fields directly and skips the setter checks, so a new
            // object holds values the setters reject, such as 0 for PresetButtonTemplateElementId,
            // TextFontSize and the arc sizes.
            this.Reset();
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie podstawowych informacji o rekordzie.
        /// </summary>
        public YapDigiRMPresetButtonTemplateElementFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Rozszerzony konstruktor. Pozwala na ustawienie parametrów czcionki tekstu używanego na przycisku.
        /// </summary>
        /// <param name="presetButtonTemplateElementId">Id szablonu, z którym ma zostać powiązany przycisk.</param>
        /// <param name="presetElementCode">Kod typu elementu.</param>
        /// <param name="textFontStyle">Czcionka tekstu używanego do przypisania przyciskowi funkcji wywołującej szybki dostęp do PLU.</param>
        public YapDigiRMPresetButtonTemplateElementFile(int presetButtonTemplateElementId,
            string presetElementCode, YapRMTextFontStyle textFontStyle)
        {
            // Reset must come first here, because the assignments below would otherwise be
            // overwritten with defaults.
            this.Reset();
            this.PresetButtonTemplateElementId = presetButtonTemplateElementId;
            this.PresetElementCode = presetElementCode;
            this.TextFontStyle = textFontStyle;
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
        /// Udostępnia do zapisu i odczytu PresetButtonTemplateElementId. Może przyjmować tylko wartości dodatnie i niezerowe.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetButtonTemplateElementId jest mniejsze lub równe zero.</exception>
        public int PresetButtonTemplateElementId
        {
            get
            {
                return presetButtonTemplateElementId;
            }
            set
            {
                if (value <= 0)
                {
                    // The exception carries the type name, the RecordNumber and the field name, so
                    // a failing record in a file can be identified.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, 
                        this.RecordNumber, "PresetButtonTemplateElementId");
                }

                presetButtonTemplateElementId = value;
            }
        }

        /// <summary>
        /// 	Udostępnia do zapisu i odczytu id elementu. Może przyjmować wartości dodatnie i równe zero.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość EId wynosi mniej niż 0</exception>
        public int EId
        {
            get
            {
                return eId;
            }
            set
            {
                // Zero is allowed for EId, unlike PresetButtonTemplateElementId, which must be at
                // least 1.
                if (value < 0)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name,
                        this.RecordNumber, "EId");
                }

                eId = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu styl czcionki używanej dla przycisku. YapRMTextFontStyle.Plain jest wartością domyślną.
        /// </summary>
        public YapRMTextFontStyle TextFontStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu typ żądanego elementu. Typy są określone w instrukcji obsługi.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetType ma wartość ujemną.</exception>
        public int PresetType
        {
            get
            {
                return presetType;
            }
            set
            {
                if (value < 0)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetType");
                }

                presetType = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu ustawienie wyrównania tekstu (lewe, prawe, centralne). YapRMTextAlign.Center jest wartością domyślną.
        /// </summary>
        public YapRMTextAlign TextAlign
        {
            get;
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod typu elementu (przycisk, tekst, obraz, ...).
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy PresetElementCode ma wartość null.</exception>
        public string PresetElementCode
        {
            get
            {
                return presetElementCode;
            }
            set
            {
                if (value == null)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetElementCode");
                }

                presetElementCode = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu ścieżkę do pliku z obrazkiem wykorzystywanym w przypadku gdy element jest typu 'PIC'.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy ImagePath ma wartość null.</exception>
        public string ImagePath
        {
            get
            {
                return imagePath;
            }
            set
            {
                if (value == null)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "ImagePath");
                }

                imagePath = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu informację czy wykorzystywany obraz (jeżeli w ogóle) ma zachować oryginalne proporcje
        /// podczas skalowania w wymiarach przycisku.
        /// </summary>
        public bool PicWHKeep
        {
            get;
            set;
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
                // The check is written as !(value > -1) so that NaN is rejected as well as -1 and
                // below; -0.5 passes.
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
                // NaN fails this check in the same way as for PositionX.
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
                // Zero and fractions above -1 pass, so a width of -0.5 is accepted.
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
                // As with the width, NaN and values of -1 or less are rejected.
                if (!(value > -1))
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "PresetButtonHeight");
                }

                presetButtonHeight = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu ścieżkę do pliku czcionki.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy FontFilePath ma wartość null.</exception>
        public string FontFilePath
        {
            get
            {
                return fontFilePath;
            }
            set
            {
                if (value == null)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "FontFilePath");
                }

                fontFilePath = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod RGB używany jako tło elementu.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy bgRgb ma wartość mniejszą niż -1.</exception>
        public int BgRgb
        {
            get
            {
                return bgrgb;
            }
            set
            {
                // -1 itself is accepted here, while TextRgb rejects every negative value.
                if (value < -1)
                {
                    // The exception names the field "bgrgb", not the property name BgRgb.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "bgrgb");
                }

                bgrgb = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu tekst wyświetlany na elemencie.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Unlike PresetElementCode and ImagePath, a null here does not throw; it is stored
                // as an empty string.
                if (value == null)
                {
                    text = "";
                    return;
                }

                text = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod RGB koloru tekstu elementu. Wartość musi być wartością nieujemną.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy textRgb ma wartość mniejszą niż 0. </exception>
        public int TextRgb
        {
            get
            {
                return textRgb;
            }
            set
            {
                if (value < 0)
                {
                    // The exception names the field "textBgrgb", not TextRgb.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "textBgrgb");
                }

                textRgb = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu nazwę czcionki używanej dla wyświetlanego tekstu.
        /// </summary>
        public string TextFontName
        {
            get
            {
                return textFontName;
            }
            set
            {
                // A null font name is turned into an empty string instead of being rejected.
                if (value == null)
                {
                    textFontName = "";
                    return;
                }

                textFontName = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu rozmiar czcionki używanej dla wyświetlanego tekstu. Możliwe są wyłącznie wartości dodatnie.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy textFontSize ma wartość mniejszą od 1.</exception>
        public int TextFontSize
        {
            get
            {
                return textFontSize;
            }
            set
            {
                // A size of 0 is rejected, yet Reset stores 0, so a reset record holds a value
                // this setter would refuse.
                if (value <= 0)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "textFontSize");
                }

                textFontSize = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu informację dotyczącą przezroczystości tła elementu.
        /// </summary>
        public bool BgRgbFading
        {
            get; 
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu szerokość elipsy tworzącej załokrąglenia tła przycisku. Prawidłowe wartości to wyłącznie liczby całkowite dodatnie i większe od 0.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość bgArcWidth jest mniejsza niż 1. </exception>
        public int BgArcWidth
        {
            get
            {
                return bgArcWidth;
            }
            set
            {
                // Reset leaves 0 here, which bypasses this check.
                if (value <= 0)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "bgArcWidth");
                }

                bgArcWidth = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu wysokość elipsy tworzącej załokrąglenia tła przycisku. Prawidłowe wartości to wyłącznie liczby całkowite dodatnie i większe od 0.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Wyjątek jest rzucany kiedy wartość bgArcHeight jest mniejsza niż 1. </exception>
        public int BgArcHeight
        {
            get
            {
                return bgArcHeight;
            }
            set
            {
                if (value <= 0)
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "bgArcHeight");
                }

                bgArcHeight = value;
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu wartość klawisza. YapRMPresetElementValue.ZERO jest wartością domyślną.
        /// </summary>
        public YapRMPresetElementValue TextKey
        {
            get; set;
        }

        #endregion

        #region methods
        /// <summary>
        /// Resetuje wartości wszystkich pól do wartości domyślnych.
        /// </summary>
        public override void Reset()
        {
            // Only the backing fields are written, so this cannot throw even though several of
            // these values break the setter rules.
            presetButtonTemplateElementId = 0;
            eId = 0;
            this.TextFontStyle = YapRMTextFontStyle.Plain;
            presetType = 0;
            this.TextAlign = YapRMTextAlign.Center;
            presetElementCode = string.Empty;
            imagePath = string.Empty;
            this.PicWHKeep = false;
            positionX = 0;
            positionY = 0;
            presetButtonWidth = 0;
            presetButtonHeight = 0;
            fontFilePath = string.Empty;
            bgrgb = 0;
            text = string.Empty;
            textRgb = 0;
            textFontName = string.Empty;
            textFontSize = 0;
            this.BgRgbFading = false;
            bgArcWidth = 0;
            bgArcHeight = 0;
            this.TextKey = YapRMPresetElementValue.ZERO;            
        }
        #endregion


    }
}
