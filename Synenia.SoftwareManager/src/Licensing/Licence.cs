namespace Synenia.SoftwareManager.Licensing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///     Represents a licence.
    /// </summary>
    public class Licence : ILicence
    {
        #region Fields

        private int apiVersion;

        private string signature;

        private string licenceId;

        private string licenceNumber;

        private List<string> hardwareIds;

        private string product;

        private string owner;

        private string remarks;

        private DateTime issued;

        private DateTime? validTo;

        private DateTime? softwareMaintananceTo;

        private List<LicenceParameter> parameters;

        private bool isValid;

        private List<LicenceError> errors;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Licence" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Licence()
        {
            // Both lists start empty so SetParameter and the lookups can enumerate without null
            // checks. Errors is not initialised and stays null until something assigns it.
            this.hardwareIds = new List<string>();
            this.parameters = new List<LicenceParameter>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the ApiVersion of the licence.
        /// </summary>
        /// <value>The Api version.</value>
        [XmlAttribute]
        public int ApiVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.apiVersion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.apiVersion = value;
            }
        }

        /// <summary>
        ///     Sign the licence.
        /// </summary>
        public string Signature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.signature;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.signature = value;
            }
        }

        /// <summary>
        ///     Unique licence ID.
        /// </summary>
        public string LicenceId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.licenceId;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.licenceId = value;
            }
        }

        /// <summary>
        ///     Licence number.
        /// </summary>
        /// <value>Licence number.</value>
        public string LicenceNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.licenceNumber;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.licenceNumber = value;
            }
        }

        /// <summary>
        ///     HardwareIDs this license is valid to run on. If left empty, the license can be run on any machine.
        /// </summary>
        public List<string> HardwareIds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.hardwareIds;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.hardwareIds = value;
            }
        }

        /// <summary>
        /// Determines whether The XmlSerializer should serialize the HardwareIds node.
        /// </summary>
        /// <returns>false if no HardwareId element should be serialized to Xml; otherwise, true.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeHardwareIds()
        {
            // An empty or null list is left out of the XML. On reading, the constructor's empty
            // list then remains, so the property is not null after a round trip.
            return this.HardwareIds != null && this.HardwareIds.Count > 0;
        }

        /// <summary>
        ///   <para>
        ///     <para>Logical grouping string</para>
        ///   </para>
        /// </summary>
        /// <remarks>
        ///   <para>
        ///     <para>Usually used to group liceses based licenceTypes</para>
        ///   </para>
        /// </remarks>
        public string Product
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.product;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.product = value;
            }
        }

        /// <summary>
        /// Gets or sets the own. It is free to the user to specifiy
        /// </summary>
        /// <value>The name of the owner.</value>
        public string Owner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.owner;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.owner = value;
            }
        }

        /// <summary>
        ///     Remarks. This can be whatever you would like it to say.
        /// </summary>
        public string Remarks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.remarks;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.remarks = value;
            }
        }

        /// <summary>
        /// Gets the raw issued.
        /// </summary>
        /// <value>The issued raw.</value>
        [XmlElement("Issued")]
        public string IssuedRaw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // RoundtripKind keeps the DateTimeKind. A Utc value ends in "Z", a Local one
                // carries its offset and an Unspecified one has neither.
                return XmlConvert.ToString(this.Issued, XmlDateTimeSerializationMode.RoundtripKind);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // DateTimeOffset.Parse followed by .DateTime drops the offset and yields Kind
                // Unspecified. For example, "2020-01-01T10:00:00+02:00" becomes 10:00 with no
                // zone, so a Utc value written as "...Z" reads back as Unspecified. A null or
                // unparsable string throws.
                this.Issued = DateTimeOffset.Parse(value).DateTime;
            }
        }

        /// <summary>
        ///     Date (UTC) licence was issued to the owner.
        /// </summary>
        [XmlIgnore]
        public DateTime Issued
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.issued;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.issued = value;
            }
        }

        /// <summary>
        /// Gets the raw valid to.
        /// </summary>
        /// <value>The valid to raw.</value>
        [XmlElement("ValidTo")]
        public string ValidToRaw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.ValidTo.HasValue)
                {
                    return XmlConvert.ToString(this.ValidTo.Value, XmlDateTimeSerializationMode.RoundtripKind);
                }

                return null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null or whitespace means no expiry, and any other text is parsed as in
                // IssuedRaw, dropping the offset.
                this.ValidTo = string.IsNullOrWhiteSpace(value) ? (DateTime?)null : DateTimeOffset.Parse(value).DateTime;
            }
        }

        /// <summary>
        ///     Expiry date (UTC) of the license.
        /// </summary>
        [XmlIgnore]
        public DateTime? ValidTo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.validTo;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.validTo = value;
            }
        }

        /// <summary>
        /// Determines whether The XmlSerializer should serialize the ValidTo node.
        /// </summary>
        /// <returns>false if no ValidTo element should be serialized to Xml; otherwise, true.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeValidToRaw()
        {
            // The element is written only when ValidTo has a value, so a licence with no expiry
            // has no ValidTo node at all.
            return !string.IsNullOrWhiteSpace(this.ValidToRaw);
        }

        /// <summary>
        /// Gets or sets the raw software maintanance to.
        /// </summary>
        /// <value>The software maintanance to raw.</value>
        [XmlElement("SoftwareMaintananceTo")]
        public string SoftwareMaintananceToRaw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.SoftwareMaintananceTo.HasValue)
                {
                    return XmlConvert.ToString(this.SoftwareMaintananceTo.Value, XmlDateTimeSerializationMode.RoundtripKind);
                }

                return null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null or whitespace clears the maintenance date, and other text loses its offset
                // as in IssuedRaw.
                this.SoftwareMaintananceTo = string.IsNullOrWhiteSpace(value) ? (DateTime?)null : DateTimeOffset.Parse(value).DateTime;
            }
        }

        /// <summary>
        ///     Expiry date (UTC) for software maintanance.
        /// </summary>
        [XmlIgnore]
        public DateTime? SoftwareMaintananceTo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.softwareMaintananceTo;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.softwareMaintananceTo = value;
            }
        }

        /// <summary>
        /// Determines whether XmlSerializer should serialize the SoftwareMaintananceTo
        /// </summary>
        /// <returns>false if no SoftwareMaintananceTo element should be serialized to Xml; otherwise, true.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeSoftwareMaintananceToRaw()
        {
            // The element is written only when a maintenance date is set.
            return !string.IsNullOrWhiteSpace(this.SoftwareMaintananceToRaw);
        }

        /// <summary>
        ///     Additional properties that have been located in the license.
        /// </summary>
        [XmlArrayItem("Parameter")]
        public List<LicenceParameter> Parameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.parameters;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.parameters = value;
            }
        }

        /// <summary>
        ///     Determines if licence has been validated and is valid.
        /// </summary>
        [XmlIgnore]
        public bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isValid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isValid = value;
            }
        }

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        public List<LicenceError> Errors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.errors;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.errors = value;
            }
        }

        /// <summary>
        /// Determines whether The XmlSerializer should serialize the Parameters node.
        /// </summary>
        /// <returns>false if no Parameters element should be serialized to Xml; otherwise, true.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeParameters()
        {
            // An empty list omits the Parameters element entirely. Reading it back then keeps the
            // constructor's empty list.
            return this.Parameters != null && this.Parameters.Count() > 0;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(string name, string value)
        {
            // The name match is exact and case-sensitive. Loaded XML can hold duplicate names, and
            // only the first matching entry is updated.
            var entry = this.Parameters.Where(m => m.Name == name).FirstOrDefault();

            if (entry == null)
            {
                entry = new LicenceParameter() { Name = name, Value = value };
                this.Parameters.Add(entry);
            }

            entry.Value = value;
        }

        /// <summary>
        /// Gets the parameter and does the necessary type conversion.
        /// </summary>
        /// <typeparam name="T">Required type.</typeparam>
        /// <param name="key">The key.</param>
        /// <returns>Value as specified type, or null.</returns>
        /// <exception cref="ArgumentException">key is null or white space.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetParameter<T>(string key)
        {
            // The lookup returns null for an absent key, which becomes default(T). For a value
            // type that means 0 or false, not an error.
            object o = this.GetParameter(typeof(T), key);

            if (o == null)
            {
                return default(T);
            }

            // This unboxing cast needs the exact type that GetValue produced. Otherwise it throws
            // InvalidCastException, which GetParameterSafe hides.
            return (T)o;
        }

        /// <summary>
        /// Gets the parameters and does the necessary type conversion.
        /// </summary>
        /// <typeparam name="T">Required type.</typeparam>
        /// <param name="key">The key.</param>
        /// <returns>Array of required type, or null.</returns>
        /// <exception cref="ArgumentException">key is null or white space.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T[] GetParameters<T>(string key)
        {
            // Each element is cast individually. A null element cast to a value type throws.
            return this.GetParameters(typeof(T), key).Select(m => (T)m).ToArray();
        }

        /// <summary>
        /// Gets the parameter and does the necessary type conversion.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="key">The key.</param>
        /// <returns>
        /// Value of the parameter
        /// </returns>
        /// <exception cref="ArgumentException">key is null or white space.</exception>
        /// <exception cref="ArgumentNullException">type is null.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetParameter(Type type, string key)
        {
            // The key is checked before the type, so when both are bad the caller sees
            // ArgumentException.
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException(StringTable.StringLookup.ol99ukmDA(468));
            }

            if (type == null)
            {
                throw new ArgumentNullException(StringTable.StringLookup.ol99ukmDA(544));
            }

            // Only the first parameter with this name is converted, and an absent key yields null
            // rather than throwing.
            return this.Parameters.Where(m => m.Name == key).FirstOrDefault()?.GetValue(type);
        }

        /// <summary>
        /// Gets the parameters and does the necessary type conversion.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="key">The key.</param>
        /// <returns>Array of the parameters</returns>
        /// <exception cref="ArgumentException">key is null or white space.</exception>
        /// <exception cref="ArgumentNullException">type is null.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] GetParameters(Type type, string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException(StringTable.StringLookup.ol99ukmDA(468));
            }

            if (type == null)
            {
                throw new ArgumentNullException(StringTable.StringLookup.ol99ukmDA(544));
            }

            // Every entry with the name is converted, in list order. When nothing matches, the
            // result is an empty array, not null.
            var matches = from m in this.Parameters
                          where (m.Name == key)
                          select m.GetValue(type);

            return matches.ToArray();
        }

        #endregion Methods
    }
}
