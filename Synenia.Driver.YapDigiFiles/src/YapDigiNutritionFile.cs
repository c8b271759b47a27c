using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Class describes nutrition
    /// </summary>
#if !PocketPC && !SILVERLIGHT
    [Serializable]
#endif
    public class YapDigiNutritionFile : YapDigiAbstractFile
    {
        #region Members

        /// <summary>
        /// Nutrition number
        /// </summary>
        private int _nutritionNumber;

        /// <summary>
        /// Serving size
        /// </summary>
        private string _servingSize;

        /// <summary>
        /// Serving container
        /// </summary>
        private string _servingContainer;

        /// <summary>
        /// Selection of 100
        /// </summary>
        private YapNutritionSelectionOf100Types _selectionOf100;

        /// <summary>
        /// Unit weigth portion
        /// </summary>
        private int _unitWeightPortion;

        /// <summary>
        /// Number of portions
        /// </summary>
        private int _numberOfPortfions;

        /// <summary>
        /// Nutrition fields
        /// </summary>
        private List<YapDigiNutritionField> _fields;

        #endregion // Members

        #region Construct

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiNutritionFile()
        {
            Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiNutritionFile(int recordNumber, bool flagForDeleting)
            :
            base(recordNumber, flagForDeleting)
        { }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiNutritionFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            :
            base(recordNumber, flagForDeleting, isCorrupted)
        { }

        #endregion

        #region Properties

        [XmlIgnore]
        public override int RecordNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _nutritionNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { NutritionNumber = value; }
        }

        public int NutritionNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _nutritionNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value > 0)
                    _nutritionNumber = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "NutritionNumber");
            }
        }

        public string ServingSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _servingSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _servingSize = value; }
        }

        public string ServingContainer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _servingContainer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _servingContainer = value; }
        }

        public YapNutritionSelectionOf100Types SelectionOf100
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _selectionOf100; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _selectionOf100 = value; }
        }

        public int UnitWeightPortion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _unitWeightPortion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _unitWeightPortion = value; }
        }

        public int NumberOfPortfions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _numberOfPortfions; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _numberOfPortfions = value; }
        }

        public List<YapDigiNutritionField> Fields
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fields; }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != null)
                    _fields = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "Fields");
            }
        }

        #endregion // Properties

        #region Public formattable methods

        /// <summary>
        /// Reset all members to start value
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            _nutritionNumber = default(int);
            _servingSize = String.Empty;
            _servingContainer = String.Empty;
            _selectionOf100 = YapNutritionSelectionOf100Types.Gram;
            _unitWeightPortion = default(int);
            _numberOfPortfions = default(int);
            _fields = new List<YapDigiNutritionField>();
        }

        #endregion // Public formattable methods
    }
}
