using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Xml.Serialization;
using YD = Synenia.Driver;
using YDE = Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Представляет файл описания формата печати (XX_C_FMT).
    /// Содержит информацию о формате печати, координаты этикетки, ширину, длину, поля печати и другую информацию
    /// </summary>
    [Serializable]
    public class YapDigiPrintFormatFile : YapDigiAbstractFile
    {
        #region Variables

        /// <summary>
        /// Holds the print format number; RecordNumber and PrintFormatNumber both read and write
        /// this one field, so it also serves as the record number.
        /// </summary>
        private int _recordNumber;
        private YapLabelTypes _labelType;
        private double _labelWidth;
        private double _labelHeight;
        private double _gap;
        private double _prePrint;
        private double _backFeed;
        private bool _useBackFeed;
        private List<YapDigiPrintFormatField> _fields;
        private string _name;
        private YapAngleTypes _angle;

        #endregion

        #region Constructors

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiPrintFormatFile"/> класса.
        /// </summary>
        public YapDigiPrintFormatFile() : base()
        {
            // Only the parameterless constructor calls Reset, so the defaults (gap 2, pre-print
            // 10, empty field list) apply to that path alone.
            Reset();
        }

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiPrintFormatFile"/> класса используя существующее значение <paramref name="recordNumber"/>
        /// и флаг удаления <paramref name="flagForDeleting"/>.
        /// </summary>
        /// <param name="recordNumber">Номер записи.</param>
        /// <param name="flagForDeleting">Флаг удаления файла.</param>
        public YapDigiPrintFormatFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {

        }

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiPrintFormatFile" /> класса используя существующее значение <paramref name="recordNumber" />
        ///  флаг удаления <paramref name="flagForDeleting" /> и флаг целостности файла <paramref name="isCorrupted" />.
        /// </summary>
        /// <param name="recordNumber">Номер записи.</param>
        /// <param name="flagForDeleting">Флаг удаления файла.</param>
        /// <param name="isCorrupted">Флаг целостности файла.</param>
        public YapDigiPrintFormatFile(int recordNumber, bool flagForDeleting,bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {

        }
        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiPrintFormatFile"/> класса используя существующее значение <paramref name="printFormatNumber"/>,
        /// <paramref name="printFormatWidth" />, высоту <paramref name="printFormatHeight" />.
        /// </summary>
        /// <param name="printFormatNumber">Номер формата печати.</param>
        /// <param name="printFormatWidth">Ширина формата печати.</param>
        /// <param name="printFormatHeight">Высота формат печати.</param>
        public YapDigiPrintFormatFile(int printFormatNumber,double printFormatWidth,
                                      double printFormatHeight)
            : base()
        {
            // These go through the property setters, so a non-positive number or a size of -1 or
            // less throws instead of being stored.
            PrintFormatNumber = printFormatNumber;
            PrintFormatWidth = printFormatWidth;
            PrintFormatHeight = printFormatHeight;
            // Fields is not set by this constructor's base call, so an empty list is created here
            // to keep Fields non-null.
            _fields = new List<YapDigiPrintFormatField>();
        }

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiPrintFormatFile"/> класса используя существующее значение <paramref name="printFormatNumber"/>,
        /// <paramref name="printFormatWidth" />, высоту <paramref name="printFormatHeight" /> и список полей <paramref name="fields"/>.
        /// </summary>
        /// <param name="printFormatNumber">Номер формата печати.</param>
        /// <param name="printFormatWidth">Ширина формата печати.</param>
        /// <param name="printFormatHeight">Высота формат печати.</param>
        /// <param name="fields">Поля печати.</param>
        public YapDigiPrintFormatFile(int printFormatNumber,double printFormatWidth,
            double printFormatHeight, List<YapDigiPrintFormatField> fields)
            : base()
        {
            PrintFormatNumber = printFormatNumber;
            PrintFormatWidth = printFormatWidth;
            PrintFormatHeight = printFormatHeight;
            // A null list throws through the Fields setter rather than leaving the collection
            // unset.
            Fields = fields;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Получает номер формата в качестве номера записи.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _recordNumber; }
            // Routes the protected setter through PrintFormatNumber so the positive-number check
            // and the label type update still apply.
            protected set { PrintFormatNumber = value; }
        }

        /// <summary>
        /// Получает или задает порядковый  номер формата.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int PrintFormatNumber
        {
            get { return _recordNumber; }
            set
            {
                if (value > 0)
                {
                    _recordNumber = value;
                    // The label type code is the format number offset by 16, for example format 3
                    // gives code 19; LabelType reverses this by subtracting 16.
                    _labelType = (YapLabelTypes)(_recordNumber + 16);
                }
                else
                {
                    // The exception reports the number held before this assignment, because
                    // _recordNumber has not been changed yet.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PrintFormatNumber));
                }
            }
        }

        /// <summary>
        /// Получает или задает код типа этикетки.
        /// </summary>
        public YapLabelTypes LabelType
        {
            get { return _labelType; }
            set
            {
                _labelType = value;
                // Writes the record number directly without the positive check, so a label type
                // code of 16 or less leaves a record number of zero or below.
                _recordNumber = (int)value - 16;
            }
        }

        /// <summary>
        /// Получает или задает минимальную ширину этикетки, мм.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public double PrintFormatWidth
        {
           get { return _labelWidth; }
           set
           {
               // The test is "greater than -1", so any value above -1 is accepted, including
               // fractional negatives such as -0.5.
               if (value > -1)
                   _labelWidth = value;
               else
               {
                   throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PrintFormatWidth));
               }
           }
        }

        /// <summary>
        /// Получает или задает минимальную длину этикетки, мм.
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public double PrintFormatHeight
        {
            get { return _labelHeight; }
            set
            {
                // Same bound as the width: values above -1 pass, so small negative fractions are
                // stored.
                if (value > -1)
                    _labelHeight = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PrintFormatHeight));
                }
            }
        }

        /// <summary>
        /// Получает или задает угол поворота полей печати.
        /// </summary>
        public YapAngleTypes PrintFormatAngle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        /// <summary>
        /// Получает или задает зазор между двумя соседними этикетками, мм.
        /// </summary>
        /// <exception cref="Synenia.Driver.YapDigiFiles.Exceptions.YapDigiFileInvalidFieldValueException"></exception>
        public double GAP
        {
            get { return _gap; }
            set
            {
                // Accepts any value above -1; the default set by Reset is 2 mm.
                if(value>-1)
                 _gap = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(GAP));
                }
            }
        }

        /// <summary>
        /// Получает или задает величину прокатки в мм перед печатью (для предварительного позиционирования носителя
        /// на переднюю кромку печатающей головки)
        /// </summary>
        /// <exception cref="Synenia.Driver.YapDigiFiles.Exceptions.YapDigiFileInvalidFieldValueException"></exception>
        public double PrePrint
        {
            get { return _prePrint; }
            set
            {
                // Accepts any value above -1; the default set by Reset is 10 mm.
                if(value>-1)
                _prePrint = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PrePrint));
                }
            }
        }

        /// <summary>
        /// Получает или задает длину дополнительной прокатки, мм.
        /// </summary>
        /// <remarks>
        /// Значение BackFeed задается в файле описания формата (см. таблица 15) с учетом программной его добавки в зависимости
        /// от технических характеристик принтера. Дополнительная прокатка осуществляется в конце каждой серии.
        /// </remarks>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public double BackFeed
        {
            get { return _backFeed; }
            set
            {
                // The stored length is kept whether or not UseBackFeed is set; the flag alone
                // decides whether it is used.
                if(value>-1)
                _backFeed = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(BackFeed));
                }
            }
        }

        /// <summary>
        /// Получает или задает признак использования дополнительной прокатки.
        /// </summary>
        public bool UseBackFeed
        {
            get { return _useBackFeed; }
            set { _useBackFeed = value; }
        }

        /// <summary>
        /// Получает или задает поля печати.
        /// </summary>
        /// <exception cref="Synenia.Driver.YapDigiFiles.Exceptions.YapDigiFileInvalidFieldValueException"></exception>
        public List<YapDigiPrintFormatField> Fields
        {
            get { return _fields; }
            set
            {
                // A null value throws, so after Reset or either sizing constructor the list is
                // never null.
                if (value != null)
                    _fields = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(Fields));
                }
            }
        }

        /// <summary>
        /// Получает или задает имя формата печати.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Сбрасывает объекты класса в значения по умолчанию.
        /// </summary>
        public override void Reset()
        {
            // A zero record number is never accepted by PrintFormatNumber, so a reset object is
            // not valid until a number is assigned.
            _recordNumber = 0;
            // The label type is set to Unknown directly rather than derived from the zero record
            // number.
            _labelType = YapLabelTypes.Unknown;
            _labelWidth = 0;
            _labelHeight = 0;
            _gap = 2;
            _prePrint = 10;
            _backFeed = 0;
            _useBackFeed = false;
            _fields = new List<YapDigiPrintFormatField>();
            _name = "";
            _angle = YapAngleTypes.Angle0;
        }

        #endregion

        public YapRmPrinterTypes PrinterType { get; set; }

        public YapRmPrintDotsTypes PrintDots { get; set; }
    }
}
