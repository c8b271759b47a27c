using Synenia.Driver.YapDigiFiles.CustomDataTypes;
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
using YDC = Synenia.Driver.YapDigiFiles.CustomDataTypes;
using YDEE = Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Представляет файл описания мест производства.
    /// </summary>
    /// <remarks>
    /// Содержит список мест производства и их описание. Кроме того файл XX_F_PLCE содержит информацию об активных местах производства с указанием названия и кода используемого формата печати (XX_C_FMT)
    /// </remarks>
    /// <seealso cref="Synenia.Driver.YapDigiFiles.YapDigiAbstractFile" />
    [Serializable]
    public class YapDigiProductionPlaceFile : YapDigiAbstractFile
    {
        #region Variables
        /// <summary>
        /// Holds the place number, which RecordNumber also returns.
        /// </summary>
        private int _recordNumber;
        /// <summary>
        /// Stored independently of the place number; unlike the print format file, no offset links
        /// the two.
        /// </summary>
        private YapLabelTypes _labelType;
        private YapPlaceStatusTypes _placeStatus;
        private List<YDC::YapDigiDeviceString> _placeNames;
        #endregion
        #region Constructors
        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiProductionPlaceFile"/> класса.
        /// </summary>
        public YapDigiProductionPlaceFile()
            : base()
        {
            // Only this constructor calls Reset; the others set the label type and the name
            // list directly so the record number is kept.
            Reset();
        }

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiProductionPlaceFile"/> класса используя существующее значение <paramref name="recordNumber"/>
        /// и флаг удаления <paramref name="flagForDeleting"/>.
        /// </summary>
        /// <param name="recordNumber">Номер записи.</param>
        /// <param name="flagForDeleting">Флаг удаления файла.</param>
        public YapDigiProductionPlaceFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
            _labelType = YapLabelTypes.Unknown;
            _placeNames = new List<YDC::YapDigiDeviceString>();
        }

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="YapDigiProductionPlaceFile" /> класса используя существующее значение <paramref name="recordNumber" />
        /// и флаг удаления <paramref name="flagForDeleting" /> и флаг целостности файла <paramref name="isCorrupted" />.
        /// </summary>
        /// <param name="recordNumber">Номер записи.</param>
        /// <param name="flagForDeleting">Флаг удаления файла.</param>
        /// <param name="isCorrupted">Флаг целостности файла.</param>
        public YapDigiProductionPlaceFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting,isCorrupted)
        {
            _labelType = YapLabelTypes.Unknown;
            _placeNames = new List<YDC::YapDigiDeviceString>();
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Получает номер производства в качестве номера записи.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _recordNumber; }
            // Routes the protected setter through PlaceNumber so the positive-number check
            // applies.
            protected set { PlaceNumber = value; }
        }

        /// <summary>
        /// Задает или получает порядковый номер места производства.
        /// </summary>
        /// <exception cref="YDEE.YapDigiFileInvalidFieldValueException"></exception>
        public int PlaceNumber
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
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PlaceNumber));
                }
            }
        }

        /// <summary>
        /// Получает или задает код формата этикетки.
        /// </summary>
        public YapLabelTypes PlaceLabelNumber
        {
            get { return _labelType; }
            set
            {
                // Any enum value is accepted without a check, including Unknown.
                _labelType = value;
            }
        }

        /// <summary>
        /// Получает или задает статус места производства.
        /// </summary>
        public YapPlaceStatusTypes PlaceStatus
        {
            get { return _placeStatus; }
            set { _placeStatus = value; }
        }

        /// <summary>
        /// Получает или задает имена мест размещения.
        /// </summary>
        public List<YDC::YapDigiDeviceString> PlaceNames
        {
            get { return _placeNames; }
            set
            {
                // A null list throws; an empty list is accepted.
                if (value != null)
                    _placeNames = value;
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PlaceNames));
                }
            }
        }
        #endregion
        #region Mrthods
        /// <summary>
        /// Сбрасывает объекты класса в значения по умолчанию.
        /// </summary>
        public override void Reset()
        {
            // The place status is not reset here, so it keeps its current value when Reset is
            // called on an existing object.
            _recordNumber = 0;
            _labelType = YapLabelTypes.Unknown;
            _placeNames = new List<YDC::YapDigiDeviceString>();
        }
        #endregion
    }
}
