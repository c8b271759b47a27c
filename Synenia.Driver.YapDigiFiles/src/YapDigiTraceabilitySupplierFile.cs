using System;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
	/// <summary>
	/// 'Local' traceability supplier translation file.
	/// </summary>
	[Serializable]
	public class YapDigiTraceabilitySupplierFile : YapDigiAbstractFile
	{
		#region Private fields
		private int _supplierNumber;
		private YapDigiDeviceString _supplierName;
		#endregion

		#region Constructor

		/// <summary>
		/// Initialises a new instance of <see cref="YapDigiTraceabilitySupplierFile"/> class.
		/// </summary>
		public YapDigiTraceabilitySupplierFile()
		{
			this.Reset();
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="YapDigiTraceabilitySupplierFile"/> class.
		/// </summary>
		/// <param name="recordNumber">The internal record number.</param>
		/// <param name="flagForDeleting">if set to <c>true</c> - flags this instance for deleting.</param>
		public YapDigiTraceabilitySupplierFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
		{
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="YapDigiTraceabilitySupplierFile"/> class.
		/// </summary>
		/// <param name="recordNumber">The internal record number.</param>
		/// <param name="flagForDeleting">if set to <c>true</c> - flags this instance for deleting.</param>
		/// <param name="isCorrupted">if set to <c>true</c> - flags this instance as being corrupted.</param>
		public YapDigiTraceabilitySupplierFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
		{
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="YapDigiTraceabilitySupplierFile"/> class.
		/// </summary>
		/// <param name="supplierNumber">The supplier number.</param>
		/// <param name="supplierName">Name of the supplier.</param>
		public YapDigiTraceabilitySupplierFile(int supplierNumber, YapDigiDeviceString supplierName)
		{
			// This constructor does not call Reset, so both values pass through their setters and
			// an invalid number or a null name throws during construction.
			this.SupplierNumber = supplierNumber;
			this.SupplierName = supplierName;
		}

		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the internal record number.
		/// </summary>
		[XmlIgnore]
		public override int RecordNumber {
			// The supplier number doubles as the record number, so the lookup record is keyed by
			// supplier.
			get { return this._supplierNumber; }
			// Setting the record number goes through the SupplierNumber setter, so zero or a
			// negative value throws.
			protected set { this.SupplierNumber = value; }
		}

		/// <summary>
		/// Gets or sets the Supplier number (Primary Key).
		/// </summary>
		public int SupplierNumber {
			get { return this._supplierNumber; }
			set {
				// The key must be positive; zero is rejected even though Reset and the default
				// constructor leave it at zero.
				if (value > 0) {
					this._supplierNumber = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SupplierNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Supplier name.
		/// </summary>
		public YapDigiDeviceString SupplierName {
			get { return this._supplierName; }
			set {
				if (value != null) {
					this._supplierName = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SupplierName");
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Re-initialises all values for this instance.
		/// </summary>
		public override void Reset()
		{
			this._supplierNumber = 0;
			// Reset gives the name a new empty device string, so SupplierName is never null after
			// the default constructor.
			this._supplierName = new YapDigiDeviceString();
		}
		#endregion
	}
}
