using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Xml.Serialization;

using YD = Synenia.Driver;
using YDE = Synenia.Driver.YapDigiFiles;
using YDC = Synenia.Driver.YapDigiFiles.CustomDataTypes;
using YDEE = Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Представляет файл описания способов производства (XX_F_MTHD)
    /// </summary>
    [Serializable]
    public class YapDigiProductionMethodFile : YapDigiAbstractFile
    {
        #region Variables
        /// <summary>
        /// Holds the production method number, which RecordNumber also returns.
        /// </summary>
        private int _recordNumber;
        private YDC::YapDigiDeviceString _productionMethodName;
        #endregion
        #region Constructors

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiProductionMethodFile"/> класса.
        /// </summary>
        public YapDigiProductionMethodFile() : base()
        {
            // Only this constructor calls Reset; the constructors that take a record number leave
            // the name null.
            Reset();
        }

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiProductionMethodFile"/> класса используя существующее значение <paramref name="recordNumber"/>
        /// и флаг удаления <paramref name="flagForDeleting"/>.
        /// </summary>
        /// <param name="recordNumber">Номер записи.</param>
        /// <param name="flagForDeleting">Флаг удаления файла.</param>
        public YapDigiProductionMethodFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {

        }
        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiProductionMethodFile" /> класса используя существующее значение <paramref name="recordNumber" />
        /// флаг удаления <paramref name="flagForDeleting" /> и флаг целостности файла <paramref name="isCorrupted" />.
        /// </summary>
        /// <param name="recordNumber">Номер записи.</param>
        /// <param name="flagForDeleting">Флаг удаления файла.</param>
        /// <param name="isCorrupted">Флаг целостности файла.</param>
        public YapDigiProductionMethodFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {

        }

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiProductionMethodFile"/> класса используя существующее значение <paramref name="productionMethodNumber"/>
        /// и <paramref name="productionMethodName" />.
        /// </summary>
        /// <param name="productionMethodNumber">Номер способа производства.</param>
        /// <param name="productionMethodName">Имя способа производства.</param>
        public YapDigiProductionMethodFile(int productionMethodNumber, YDC::YapDigiDeviceString productionMethodName)
            : base()
        {
            // Both assignments go through the setters, so a non-positive number or a null name
            // throws during construction.
            ProductionMethodNumber = productionMethodNumber;
            ProductionMethodName = productionMethodName;
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Получает номер способа производства в качестве номера записи.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _recordNumber; }
            // Routes the protected setter through ProductionMethodNumber so the positive-number
            // check applies.
            protected set { ProductionMethodNumber = value; }
        }

        /// <summary>
        /// Получает или задает порядковый номер способа производства.
        /// </summary>
        /// <exception cref="YDEE::YapDigiFileInvalidFieldValueException"></exception>
        public int ProductionMethodNumber
        {
            get { return _recordNumber; }
            set
            {
                // Zero and negative numbers throw; the exception carries the record number held
                // before this call.
                if (value > 0)
                    _recordNumber = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(ProductionMethodNumber));
                }
            }
        }

        /// <summary>
        /// Получает или задает имя способа производства, строка 32-x символьная последовательность.
        /// </summary>
        /// <exception cref="YDEE::YapDigiFileInvalidFieldValueException"></exception>
        public YDC::YapDigiDeviceString ProductionMethodName
        {
            get { return _productionMethodName; }
            set
            {
                // A null name throws; an empty device string is the only way to express a blank
                // name.
                if (value != null)
                    _productionMethodName = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(ProductionMethodName));
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Сбрасывает объекты класса в значения по умолчанию.
        /// </summary>
        public override void Reset()
        {
            _recordNumber = 0;
            // A zero number is left after reset, which the number setter itself would reject, so a
            // number must be assigned before the record is valid.
            _productionMethodName = new YDC::YapDigiDeviceString();
        }
        #endregion
    }
}
