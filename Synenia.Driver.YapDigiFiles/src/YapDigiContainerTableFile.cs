using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Linq;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Record of a container price table. The table number doubles as the record number, so it must
    /// be positive once set through the property.
    /// </summary>
    [Serializable]
    public class YapDigiContainerTableFile
        : YapDigiAbstractFile
    {
        #region Constructors

        public YapDigiContainerTableFile()
            : base()
        {
            // Reset writes the field directly, so the default of 0 is allowed here even though the
            // ContainerTableNumber setter would reject it.
            Reset();
        }

        /// <summary>
        /// Leaves the container table number and PLU number untouched; Reset is not called, so they
        /// keep the field defaults unless the base constructor sets them.
        /// </summary>
        public YapDigiContainerTableFile(Int32 recordNumber, Boolean flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiContainerTableFile(Int32 recordNumber, Boolean flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Reset runs first, then the number is assigned through the validating setter, so zero or
        /// a negative value throws here.
        /// </summary>
        public YapDigiContainerTableFile(Int32 containerTableNumber)
            : base()
        {
            Reset();
            ContainerTableNumber = containerTableNumber;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resets all data from this object instance to default values.
        /// </summary>
        public override void Reset()
        {
            // Assigned to the backing field to bypass the positive-value check; 0 marks an unset
            // record.
            _containerTableNumber = 0;
            PluNumber = 0;
        }

        /// <summary>
        /// Returns the record number for this object. This record number is used by Digi in their file to lookup their records.
        /// </summary>
        [XmlIgnore]
        public override Int32 RecordNumber
        {
            get
            {
                // The record number and the container table number are one value; changing either
                // changes both.
                return _containerTableNumber;
            }

            protected set
            {
                // Routed through ContainerTableNumber so a record number of zero or below throws
                // instead of being stored.
                ContainerTableNumber = value;
            }
        }

        /// <summary>
        /// Holds the value for table number.
        /// </summary>
        private Int32 _containerTableNumber;

        /// <summary>
        /// True table number refers to a container.
        /// table number = weight(or quantity) required to achieve the corresponding fixed price = pre-determined size of a container
        /// </summary>
        /// <value>Value is required and must be between 0 and 99999999. Conforms to a Power Pack File definition of UINT32.</value>
        public Int32 ContainerTableNumber
        {
            get
            {
                return _containerTableNumber;
            }

            set
            {
                // Only values above zero are accepted, so 0 is rejected despite the documented 0
                // to 99999999 range, and nothing checks the upper bound.
                if (value > 0)
                {
                    _containerTableNumber = value;
                }
                else
                {
                    // RecordNumber here still reports the previous table number, since the field
                    // has not been changed.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ContainerTableNumber");
                }
            }
        }

        /// <summary>
        /// Holds the value for PLU number.
        /// </summary>
        private Int32 _pluNumber;

        /// <summary>
        /// No validation; any Int32, including zero or a negative one, is stored.
        /// </summary>
        public Int32 PluNumber
        {
            get { return _pluNumber; }
            set { _pluNumber = value; }
        }

        #endregion
    }
}
