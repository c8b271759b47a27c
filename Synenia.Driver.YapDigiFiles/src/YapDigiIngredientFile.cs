using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Yap di/giteway P.O.S. ingredient file
    /// </summary>
    [Serializable]
    public class YapDigiIngredientFile : YapDigiAbstractFile
    {
        #region Private fields

        private int ingredientNumber;

        private YapLabelTypes ingredientLabelNumber;

        private List<YapDigiDeviceString> ingredientNames;

        private int shopGroup;

        private int shopCode;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Credo a new 'Yap di/giteway' ingredient file
        /// </summary>
        public YapDigiIngredientFile() : base()
        {
            // Reset writes the fields directly because IngredientNumber rejects 0 and
            // IngredientNames rejects null.
            this.Reset();
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' ingredient file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        public YapDigiIngredientFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' ingredient file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        /// <param name="isCorrupted"></param>
        public YapDigiIngredientFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Gets the ingredient file RecordNumber
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber { get { return this.ingredientNumber; } protected set { this.IngredientNumber = value; } }

        /// <summary>
        /// Gets / sets the ingredient file IngredientNumber
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the IngredientNumber is invalid</exception>
        public int IngredientNumber
        {
            get
            {
                return ingredientNumber;
            }
            set
            {
                // Must be 1 or more. A value of 0 marks a reset, unnumbered record.
                if (value > 0)
                {
                    this.ingredientNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "IngredientNumber");
                }
            }
        }

        /// <summary>
        /// Gets / sets the ingredient file IngredientLabelNumber
        /// </summary>
        public YapLabelTypes IngredientLabelNumber
        {
            get
            {
                return this.ingredientLabelNumber;
            }
            // No check is made: any YapLabelTypes value, including Unknown, is stored.
            set
            {
                this.ingredientLabelNumber = value;
            }
        }

        /// <summary>
        /// Gets / sets the ingredient file IngredientNames
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the IngredientNames are invalid</exception>
        public List<YapDigiDeviceString> IngredientNames
        {
            get
            {
                return this.ingredientNames;
            }
            set
            {
                // Null is rejected, but an empty list is accepted. The list is stored by
                // reference, so later changes by the caller show in this record.
                if (value != null)
                {
                    this.ingredientNames = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "IngredientNames");
                }
            }
        }

        /// <summary>
        /// Gets / sets the ingredient file ShopGroup
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the ShopGroup is invalid</exception>
        public int ShopGroup
        {
            get
            {
                return this.shopGroup;
            }
            set
            {
                // Zero and above is accepted. For example, 0 is valid but -1 throws.
                if (value > -1)
                {
                    this.shopGroup = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "ShopGroup");
                }
            }
        }

        /// <summary>
        /// Gets / sets the ingredient file ShopCode
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the ShopCode is invalid</exception>
        public int ShopCode
        {
            get
            {
                return shopCode;
            }
            set
            {
                // Same range as ShopGroup: 0 and above.
                if (value > -1)
                {
                    this.shopCode = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "ShopCode");
                }
            }
        }
                
        #endregion Public properties

        #region Public methods

        /// <summary>
        /// ShopGroup and ShopCode are not touched here, so they keep their current values across a
        /// reset.
        /// </summary>
        public override void Reset()
        {
            this.ingredientNumber = 0;

            // Unknown is the default label type after a reset.
            this.ingredientLabelNumber = YapLabelTypes.Unknown;

            // A fresh empty list, so IngredientNames is never null after a reset.
            this.ingredientNames = new List<YapDigiDeviceString>();
        }

        #endregion Public methods
    }
}
