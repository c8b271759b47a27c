/*
 * Holds one PLU transaction record as a plain data object, where each property reads and writes
 * its own backing field with no checks. The inherited RecordNumber is mapped onto the transaction
 * number, so the base class sees that number as the record's key. Reset puts every field back to a
 * fixed starting state. Only the parameterless constructor calls Reset; the other two constructors
 * just pass their arguments to the base class.
 */
using System;
using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiPLUTransactionFile: YapDigiAbstractFile
    {
        /// <summary>
        /// RecordNumber and TransactionNumber share this field, so writing either one changes both,
        /// and neither setter rejects zero or negative values.
        /// </summary>
        private int pTransactionNumber;
        private int pPluNumber;
        private double pUnitPrice;
        private double pWeight;
        private int pQuantity;
        private double pTotalPrice;
        private DateTime pDateTime;
        private string pTraceabilityCode;
        private int pScaleNumber;
        private double pBeforePrice;
        private double pAfterPrice;
        private string pItemCode;
        /// <summary>
        /// Reset puts a new YapDigiDeviceString here instead of null, so ItemName stays non-null
        /// until a caller assigns null through the setter.
        /// </summary>
        private YapDigiDeviceString pItemName;

        public YapDigiPLUTransactionFile()
            : base()
        {
            // Only this constructor resets. The two below do not call Reset themselves, so their
            // starting field values depend on what the base constructor does.
            this.Reset();
        }

        public YapDigiPLUTransactionFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiPLUTransactionFile(int recordNumber,
                                         bool flagForDeleting,
                                         bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }


        /// <summary>
        /// XmlIgnore stops the XML form from writing the transaction number twice, once here and
        /// once through TransactionNumber.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                return pTransactionNumber;
            }
            // Gives the base class and subclasses a way to set the key, and it writes the same
            // field as the public TransactionNumber setter.
            protected set
            {
                pTransactionNumber = value;
            }
        }

        #region Properties

        public int TransactionNumber
        {
            get
            {
                return pTransactionNumber;
            }
            set
            {
                pTransactionNumber = value;
            }
        }

        public int PluNumber
        {
            get
            {
                return pPluNumber;
            }
            set
            {
                pPluNumber = value;
            }
        }

        public double UnitPrice
        {
            get
            {
                return pUnitPrice;
            }
            set
            {
                pUnitPrice = value;
            }

        }

        public double Weight
        {
            get
            {
                return pWeight;
            }
            set
            {
                pWeight = value;
            }
        }

        public int Quantity
        {
            get { return pQuantity; }
            set { pQuantity = value; }
        }

        public double TotalPrice
        {
            get
            {
                return pTotalPrice;
            }
            set
            {
                pTotalPrice = value;
            }
        }

        public DateTime DateTime
        {
            get
            {
                return pDateTime;
            }
            set
            {
                pDateTime = value;
            }
        }

        public string TraceabilityCode
        {
            get
            {
                return pTraceabilityCode;
            }
            set
            {
                pTraceabilityCode = value;
            }
        }

        public int ScaleNumber
        {
            get
            {
                return pScaleNumber;
            }
            set
            {
                pScaleNumber = value;
            }
        }

        public double BeforePrice
        {
            get
            {
                return pBeforePrice;
            }
            set
            {
                pBeforePrice = value;
            }
        }

        public double AfterPrice
        {
            get
            {
                return pAfterPrice;
            }
            set
            {
                pAfterPrice = value;
            }
        }

        /// <summary>
        /// This is an auto-property with no named backing field, which is why Reset sets it through
        /// the property.
        /// </summary>
        public int ClerkNumber
        {
            get; set;
        }

        public string ItemCode
        {
            get
            {
                return pItemCode;
            }
            set
            {
                pItemCode = value;
            }
        }

        public YapDigiDeviceString ItemName
        {
            get
            {
                return pItemName;
            }
            set
            {
                pItemName = value;
            }
        }

        #endregion Properties

        public override void Reset()
        {
            // All the properties to their initial value. 
            pTransactionNumber = 0;
            pTotalPrice = 0.0;
            pUnitPrice = 0.0;
            pWeight = 0.0;
            // Both string fields start empty rather than null, so reading TraceabilityCode or
            // ItemCode after Reset never yields null.
            pTraceabilityCode = String.Empty;
            pQuantity = 0;
            pPluNumber = 0;
            // After Reset the time is DateTime.MinValue rather than the current time.
            pDateTime = DateTime.MinValue;
            pScaleNumber = 0;
            pBeforePrice = 0.0;
            pAfterPrice = 0.0;
            this.ClerkNumber = 0;
            pItemCode = String.Empty;
            pItemName = new YapDigiDeviceString();
        }


    }
}
