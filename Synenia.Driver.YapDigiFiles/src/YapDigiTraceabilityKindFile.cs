using System;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
	/// <summary>
	/// 'Local' traceability kind translation file.
	/// </summary>
	[Serializable]
	public class YapDigiTraceabilityKindFile : YapDigiAbstractFile
	{
		#region Private fields
		private int _kindNumber;
		private YapDigiDeviceString _kindName;
		#endregion

		#region Constructor

		/// <summary>
		/// Initialises a new instance of <see cref="YapDigiTraceabilityKindFile"/> class.
		/// </summary>
		public YapDigiTraceabilityKindFile()
		{
			this.Reset();
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="YapDigiTraceabilityKindFile"/> class.
		/// </summary>
		/// <param name="recordNumber">The internal record number.</param>
		/// <param name="flagForDeleting">if set to <c>true</c> - flags this instance for deleting.</param>
		public YapDigiTraceabilityKindFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
		{
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="YapDigiTraceabilityKindFile"/> class.
		/// </summary>
		/// <param name="recordNumber">The internal record number.</param>
		/// <param name="flagForDeleting">if set to <c>true</c> - flags this instance for deleting.</param>
		/// <param name="isCorrupted">if set to <c>true</c> - flags this instance as being corrupted.</param>
		public YapDigiTraceabilityKindFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
		{
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="YapDigiTraceabilityKindFile"/> class.
		/// </summary>
		/// <param name="kindNumber">The kind number.</param>
		/// <param name="kindName">The kind name.</param>
		public YapDigiTraceabilityKindFile(int kindNumber, YapDigiDeviceString kindName)
		{
			// This constructor does not call Reset, so a failing setter throws before the record
			// is fully built; both values are checked by their setters.
			this.KindNumber = kindNumber;
			this.KindName = kindName;
		}

		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the internal record number.
		/// </summary>
		[XmlIgnore]
		public override int RecordNumber {
			// The kind number doubles as the record number, so the lookup record is keyed by kind.
			get { return this._kindNumber; }
			// Setting the record number goes through the KindNumber setter, so zero or a negative
			// value throws.
			protected set { this.KindNumber = value; }
		}

		/// <summary>
		/// Gets or sets the Kind number (Primary Key).
		/// </summary>
		public int KindNumber {
			get { return this._kindNumber; }
			set {
				// The key must be positive; zero is rejected even though Reset and the default
				// constructor leave it at zero.
				if (value > 0) {
					this._kindNumber = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "KindNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Kind name.
		/// </summary>
		public YapDigiDeviceString KindName {
			get { return this._kindName; }
			set {
				if (value != null) {
					this._kindName = value;
				} else {
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "KindName");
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
			this._kindNumber = 0;
			// Reset gives the name a new empty device string, so KindName is never null after the
			// default constructor.
			this._kindName = new YapDigiDeviceString();
		}
		#endregion
	}
}
