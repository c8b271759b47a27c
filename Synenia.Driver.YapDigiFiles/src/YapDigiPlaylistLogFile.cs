/*
 * Holds one playlist log record: a positive log number that doubles as the record number, plus
 * scale number, file name, timestamp, duration, result, screen and count. Only LogNumber is
 * validated; the other setters store any value unchanged, negatives and null included. The
 * parameterless constructor calls Reset, and the other constructors only pass their arguments to
 * the base class.
 */
using System;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable()]
    public class YapDigiPlaylistLogFile : YapDigiAbstractFile
    {
        int _LogNumber = 0;

        int _ScaleNumber = 0;

        string _FileName;

        DateTime _LogDateTime;

        int _Duration = 0;
        YapPlaylistLogStatusResultTypes _Result;
        YapPlaylistLogStatusScreenTypes _Screen;
        int _Count = 0;

        public YapDigiPlaylistLogFile() : base()
        {
            Reset();
        }

        public YapDigiPlaylistLogFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiPlaylistLogFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }
        
        /// <summary>
        /// XmlIgnore keeps the XML serializer from writing this value twice, since LogNumber
        /// exposes the same field.
        /// </summary>
        [XmlIgnore()]
        public override int RecordNumber
        {
            get
            {
                return this._LogNumber;
            }
            // Goes through LogNumber, so a protected assignment of 0 or less throws just like a
            // public one.
            protected set
            {
                LogNumber = value;
            }
        }

        public int LogNumber
        {
            get
            {
                return this._LogNumber;
            }
            set
            {
                if (value > 0)
                {
                    this._LogNumber = value;
                }
                else
                {
                    // RecordNumber still returns the previous number at this point, so the
                    // exception names the old value, for example -1 right after Reset.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, RecordNumber, "LogNumber");
                }
            }
        }

        public int ScaleNumber
        {
            get
            {
                return this._ScaleNumber;
            }
            set
            {
                this._ScaleNumber = value;
            }
        }

        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                this._FileName = value;
            }
        }

        public DateTime LogDateTime
        {
            get
            {
                return this._LogDateTime;
            }
            set
            {
                this._LogDateTime = value;
            }
        }

        public int Duration
        {
            get
            {
                return _Duration;

            }
            set
            {
                _Duration = value;

            }
        }

        public YapPlaylistLogStatusResultTypes Result
        {
            get
            {
                return _Result;
            }
            set
            {
                _Result = value;
            }
        }

        public YapPlaylistLogStatusScreenTypes Screen
        {
            get
            {
                return _Screen;
            }
            set
            {
                _Screen = value;
            }
        }

        public int Count
        {
            get
            {
                return _Count;
            }
            set
            {
                _Count = value;
            }
        }

        public override void Reset()
        {
            // Reset writes -1 straight to the fields because the LogNumber setter would reject it.
            // After a reset, RecordNumber reports -1 until a positive number is assigned.
            this._LogNumber = -1;
            this._ScaleNumber = -1;
            // After Reset the file name is empty rather than null, though the public setter still
            // accepts null.
            this._FileName = String.Empty;
            this._LogDateTime = DateTime.MinValue;
            this._Duration = -1;
            this._Result = YapPlaylistLogStatusResultTypes.Success;
            this._Screen = YapPlaylistLogStatusScreenTypes.FullScreen;
            this._Count = -1;
        }
    }
}
