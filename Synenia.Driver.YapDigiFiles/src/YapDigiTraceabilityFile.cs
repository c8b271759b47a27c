using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
	/// <summary>
	/// 'Imported' traceability data.
	/// </summary>
	[Serializable]
	public class YapDigiTraceabilityFile : YapDigiAbstractFile
	{
		#region Private fields

		/// <summary>
		/// The internal record number.
		/// </summary>
		private Int32 _number;

		private int _bornCountry;
		private List<int> _fattenCountries;
		private int _slaughterhouse;
		private int _slaughterCountry;
		private List<int> _cuttingHalls;
		private List<int> _cuttingCountries;
		private DateTime _refernceDate;
		private int _countryOfOrigin;
		private string _referenceCode;
		private int _referenceType;
		private int _traceLink;
		private string _gtinNumber;
		private int _linkedGtinNumber;
		private int _kindNumber;
		private int _categoryNumber;
		private int _typeNumber;
		private List<int> _breeds;
		private string _lotNumber;
		private string _earTag;
		private DateTime _eatDate;
		private string _contactReference;
		private string _supplierCode;
		private string _supplierName;
		private string _supplierAddress1;
		private string _supplierAddress2;
		private int _weight;
		#endregion

		#region Constructor

		/// <summary>
		/// Initialises a new instance of <see cref="YapDigiTraceabilityFile"/> class.
		/// </summary>
		public YapDigiTraceabilityFile()
		{
			// Only this constructor calls Reset; the others rely on the base constructor and leave
			// lists and strings null until set.
			this.Reset();
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="YapDigiTraceabilityFile"/> class.
		/// </summary>
		/// <param name="recordNumber">The internal record number.</param>
		/// <param name="flagForDeleting">if set to <c>true</c> - flags this instance for deleting.</param>
		public YapDigiTraceabilityFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
		{
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="YapDigiTraceabilityFile"/> class.
		/// </summary>
		/// <param name="recordNumber">The internal record number.</param>
		/// <param name="flagForDeleting">if set to <c>true</c> - flags this instance for deleting.</param>
		/// <param name="isCorrupted">if set to <c>true</c> - flags this instance as being corrupted.</param>
		public YapDigiTraceabilityFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the internal record number.
		/// </summary>
		[XmlIgnore]
		public override int RecordNumber {
			// RecordNumber and Number share one backing field, so the record number and the
			// traceability number are always the same value.
			get { return this._number; }
			// Setting the record number goes through the Number setter, so a record number of zero
			// or less throws rather than being stored.
			protected set { this.Number = value; }
		}

		/// <summary>
		/// Gets or sets the traceability number.
		/// </summary>
		public int Number {
			get { return this._number; }
			set {
				// Zero is rejected here, yet the default constructor leaves the number at zero
				// because Reset does not touch it, so a freshly built record holds a value this
				// setter would refuse.
				if (value > 0) {
					this._number = value;
				} else {
					// The exception reports RecordNumber, which at this point still holds the
					// previous number, not the rejected value.
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Number");
				}
			}
		}

		/// <summary>
		/// Gets or sets the ISO country code the animal was born in.
		/// </summary>
		public int BornCountry {
			get { return this._bornCountry; }
			set {
				// Zero is allowed for country and number fields, which matches the zero Reset
				// stores; only negative values throw.
				if (value > -1) {
					this._bornCountry = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "BornCountry");
				}
			}
		}

		/// <summary>
		/// Gets or sets the fatten countries the animal was raised at.
		/// </summary>
		/// <value>The trace fatten countries.</value>
		public List<int> FattenCountries {
			get { return this._fattenCountries; }
			set {
				// This is the only list that must hold at least one entry; an empty list throws,
				// unlike CuttingHalls, CuttingCountries and Breeds, which accept empty lists.
				if (value != null && value.Count > 0) {
					// The list is stored by reference, so later changes the caller makes to the
					// same list also change this record.
					this._fattenCountries = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "FattenCountries");
				}
			}
		}

		/// <summary>
		/// Gets or sets the slaughterhouse where the animal was processed.
		/// </summary>
		public int Slaughterhouse {
			get { return this._slaughterhouse; }
			set {
				if (value > -1) {
					this._slaughterhouse = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Slaughterhouse");
				}
			}
		}

		/// <summary>
		/// Gets or sets the ISO country code of the animal was processed at.
		/// </summary>
		public int SlaughterCountry {
			get { return this._slaughterCountry; }
			set {
				if (value > -1) {
					this._slaughterCountry = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SlaughterCountry");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Ids of cutting halls where the carcassas were processed.
		/// </summary>
		public List<int> CuttingHalls {
			get { return this._cuttingHalls; }
			set {
				if (value != null) {
					this._cuttingHalls = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "CuttingHalls");
				}
			}
		}

		/// <summary>
		/// Gets or sets the ISO country codes of the cutting halls where the carcassas were processed.
		/// </summary>
		public List<int> CuttingCountries {
			get { return this._cuttingCountries; }
			set {
				if (value != null) {
					this._cuttingCountries = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "CuttingCountries");
				}
			}
		}

		/// <summary>
		/// Gets or sets the reference date.
		/// </summary>
		public DateTime ReferenceDate {
			// This field and EatDate take any value, with no range check.
			get { return this._refernceDate; }
			set { this._refernceDate = value; }
		}

		/// <summary>
		/// Gets or sets the country of origin ISO code
		/// </summary>
		public int CountryOfOrigin {
			get { return this._countryOfOrigin; }
			set {
				if (value > -1) {
					this._countryOfOrigin = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "CountryOfOrigin");
				}
			}
		}

		/// <summary>
		/// Gets or sets the reference code.
		/// </summary>
		public string ReferenceCode {
			get { return this._referenceCode; }
			set {
				if (value != null) {
					this._referenceCode = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ReferenceCode");
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of reference: animalid, anonymousid, batchid, carcassid, cutid.
		/// </summary>
		public int ReferenceType {
			get { return this._referenceType; }
			set {
				if (value > -1) {
					this._referenceType = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ReferenceType");
				}
			}
		}

		/// <summary>
		/// Gets or sets the id to link records together. BOX REFERENCE, CARCASS REFERENCE etc.
		/// </summary>
		public int TraceLink {
			get { return this._traceLink; }
			set {
				if (value > -1) {
					this._traceLink = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TraceLink");
				}
			}
		}

		/// <summary>
		/// Gets or sets the GTIN Number
		/// </summary>
		public string GTINNumber {
			get { return this._gtinNumber; }
			set {
				if (value != null) {
					this._gtinNumber = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "GTINNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the linked GTIN Number
		/// </summary>
		public int LinkedGTINNumber {
			get { return this._linkedGtinNumber; }
			set {
				if (value > -1) {
					this._linkedGtinNumber = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedGTINNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the kind number.
		/// </summary>
		public int KindNumber {
			get { return this._kindNumber; }
			set {
				if (value > -1) {
					this._kindNumber = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "KindNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the category number.
		/// </summary>
		public int CategoryNumber {
			get { return this._categoryNumber; }
			set {
				if (value > -1) {
					this._categoryNumber = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "CategoryNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the type number.
		/// </summary>
		public int TypeNumber {
			get { return this._typeNumber; }
			set {
				if (value > -1) {
					this._typeNumber = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TypeNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the livestock breed data.
		/// </summary>
		public List<int> Breeds {
			get { return this._breeds; }
			set {
				if (value != null) {
					this._breeds = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Breeds");
				}
			}
		}

		/// <summary>
		/// Gets or sets the animal lot number.
		/// </summary>
		public string LotNumber {
			get { return this._lotNumber; }
			set {
				if (value != null) {
					this._lotNumber = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LotNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the animal ear tag.
		/// </summary>
		public string EarTag {
			get { return this._earTag; }
			set {
				if (value != null) {
					this._earTag = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "EarTag");
				}
			}
		}

		/// <summary>
		/// Gets or sets the date of consumption for fresh goods.
		/// </summary>
		public DateTime EatDate {
			get { return this._eatDate; }
			set { this._eatDate = value; }
		}

		/// <summary>
		/// Gets or sets the contact reference.
		/// </summary>
		public string ContactReference {
			// The contact reference and supplier fields have no checks and, unlike the validated
			// strings, may be set to null.
			get { return this._contactReference; }
			set { this._contactReference = value; }
		}

		/// <summary>
		/// Gets or sets the supplier code.
		/// </summary>
		public string SupplierCode {
			get { return this._supplierCode; }
			set { this._supplierCode = value; }
		}

		/// <summary>
		/// Gets or sets the supplier name.
		/// </summary>
		public string SupplierName {
			get { return this._supplierName; }
			set { this._supplierName = value; }
		}

		/// <summary>
		/// Gets or sets the supplier address1.
		/// </summary>
		public string SupplierAddress1 {
			get { return this._supplierAddress1; }
			set { this._supplierAddress1 = value; }
		}

		/// <summary>
		/// Gets or sets the supplier address2.
		/// </summary>
		public string SupplierAddress2 {
			get { return this._supplierAddress2; }
			set { this._supplierAddress2 = value; }
		}

		/// <summary>
		/// Gets or sets the weight of carcass/parts in grams
		/// </summary>
		public int Weight {
			get { return this._weight; }
			// Weight is stored unchecked, so negative values are accepted.
			set { this._weight = value; }
		}


		#endregion

		#region Methods
		/// <summary>
		/// Re-initialises all values for this instance.
		/// </summary>
		public override void Reset()
		{
			// Reset writes the fields directly rather than through the setters, so no validation
			// runs and no exception can be thrown here.
			this._bornCountry = 0;
			// Reset assigns an empty list directly to the field, bypassing the setter that would
			// reject it, so a reset record has no fattening country until one is set.
			this._fattenCountries = new List<int>();
			this._slaughterhouse = 0;
			this._slaughterCountry = 0;
			this._cuttingHalls = new List<int>();
			this._cuttingCountries = new List<int>();
			// DateTime.MinValue marks an unset date; ReferenceDate and EatDate accept any value,
			// so this default is never rejected.
			this._refernceDate = DateTime.MinValue;
			this._countryOfOrigin = 0;
			this._referenceCode = string.Empty;
			this._referenceType = 0;
			this._traceLink = 0;
			this._gtinNumber = string.Empty;
			// LinkedGTINNumber is not reset here, so it keeps its previous value across a Reset.
			this._kindNumber = 0;
			this._categoryNumber = 0;
			this._typeNumber = 0;
			this._breeds = new List<int>();
			this._lotNumber = string.Empty;
			this._earTag = string.Empty;
			this._eatDate = DateTime.MinValue;
			this._contactReference = string.Empty;
			this._supplierCode = string.Empty;
			this._supplierName = string.Empty;
			this._supplierAddress1 = string.Empty;
			this._supplierAddress2 = string.Empty;
			this._weight = 0;
		}

		#endregion
	}
}
