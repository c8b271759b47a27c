using YD = Synenia.Driver;
using YDE = Synenia.Driver.YapDigiFiles;
using YDC = Synenia.Driver.YapDigiFiles.CustomDataTypes;
using YDEE = Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.Exceptions;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Представляет файл форматов печати (XX_F_FMTS).
    /// Содержит список форматов печати, их имена и номер для доступа к фалу описания формата (XX_C_FMT) по имени
    /// </summary>
    [Serializable]
    public class YapDigiPrintFormatListFile : YapDigiAbstractFile
    {
        #region Variables

        /// <summary>
        /// Holds the print format number, which RecordNumber also returns.
        /// </summary>
        private int _recordNumber;
        private YDC.YapDigiDeviceString _name;

        #endregion

        #region Constructors

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiPrintFormatListFile"/> класса.
        /// </summary>
        public YapDigiPrintFormatListFile()
        {
            // Only this constructor calls Reset; the other constructors leave the name null until
            // it is assigned.
            Reset();
        }

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiPrintFormatListFile"/> класса используя существующее значение <paramref name="recordNumber"/>
        /// и флаг удаления <paramref name="flagForDeleting"/>.
        /// </summary>
        /// <param name="recordNumber">Номер записи.</param>
        /// <param name="flagForDeleting">Флаг удаления файла.</param>
        public YapDigiPrintFormatListFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {

        }
        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiPrintFormatListFile"/> класса используя существующее значение <paramref name="recordNumber"/>,
        /// флаг удаления <paramref name="flagForDeleting" /> и флаг целостности файла <paramref name="isCorrupted" />.
        /// </summary>
        /// <param name="recordNumber">Номер записи.</param>
        /// <param name="flagForDeleting">Флаг удаления файла.</param>
        /// <param name="isCorrupted">Флаг целостности файла.</param>
        public YapDigiPrintFormatListFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting,isCorrupted)
        {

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
            // Routes the protected setter through PrintFormatNumber so a non-positive value
            // throws.
            protected set { PrintFormatNumber = value; }
        }

        /// <summary>
        /// Получает или задает номер формата печати.
        /// </summary>
        /// <exception cref="YDEE::YapDigiFileInvalidFieldValueException"></exception>
        public int PrintFormatNumber
        {
            get { return _recordNumber; }
            set
            {
                // Unlike the print format file, this setter derives no label type; it stores only
                // the number.
                if (value > 0)
                    _recordNumber = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PrintFormatNumber));
                }
            }
        }

        /// <summary>
        /// Получает или задает имя формата печати.
        /// </summary>
        /// <exception cref="YDEE::YapDigiFileInvalidFieldValueException"></exception>
        public YDC::YapDigiDeviceString PrintFormatName
        {
            get { return _name; }
            set
            {
                // A null name throws, so once set the name stays non-null.
                if (value != null)
                    _name = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PrintFormatName));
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
             // A fresh empty device string is used here, because the PrintFormatName setter would
             // reject null.
             _name = new YDC::YapDigiDeviceString();
        }

        #endregion
    }
}
