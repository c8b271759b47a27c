/*
 * Traceability record keyed by number, with a required reference number, an optional weight and
 * date limit, and optional references given as integers or as lists of linked elements. Each
 * optional reference has a matching ShouldSerialize method, so serializers that honor that
 * convention, such as XmlSerializer, leave out null values and null or empty lists instead of
 * writing them.
 */
using Synenia.Driver.Api.Models.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityItem : DataSetItem
    {
        [XmlIgnore]
        public override string Id => Number.ToString();

        public override DeviceDataSetType DataSet => DeviceDataSetType.Traceabilities;

        [Range(0, int.MaxValue)]
        public int Number { get; set; }

        /// <summary>
        /// Validation fails with the attached message when ReferenceNumber is null, empty or
        /// whitespace.
        /// </summary>
        [Required(ErrorMessage = "Numer referencyjny jest wymagany")]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Negative weights fail validation; a null Weight passes, since Range ignores null values.
        /// </summary>
        [Range(0, double.PositiveInfinity)]
        public double? Weight { get; set; }

        public DateTime? DateLimit { get; set; }

        /// <summary>
        /// Every ShouldSerialize method must match its property name exactly, CuttingCoutries
        /// included; renaming one side alone makes the property always be written.
        /// </summary>
        public List<LinkedElement> CuttingCoutries { get; set; } = new List<LinkedElement>();

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCuttingCoutries() => CuttingCoutries?.Any() == true;

        public List<LinkedElement> CuttingPlaces { get; set; } = new List<LinkedElement>();

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCuttingPlaces() => CuttingPlaces?.Any() == true;

        /// <summary>
        /// Nullable references like this one are written only when set; e.g. PlaceOfOrigin null
        /// drops the element, 3 writes it.
        /// </summary>
        public int? PlaceOfOrigin { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePlaceOfOrigin() => PlaceOfOrigin.HasValue;

        public int? BirthCountry { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBirthCountry() => BirthCountry.HasValue;

        /// <summary>
        /// BreedingCountries is omitted under the same empty-or-null rule as the other lists.
        /// </summary>
        public List<LinkedElement> BreedingCountries { get; set; } = new List<LinkedElement>();

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBreedingCountries() => BreedingCountries?.Any() == true;

        /// <summary>
        /// Category through SlaughterCountry follow the same pattern: one nullable integer and one
        /// HasValue check each.
        /// </summary>
        public int? Category { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCategory() => Category.HasValue;

        public int? Kind { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeKind() => Kind.HasValue;

        public int? Race { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeRace() => Race.HasValue;

        public int? Type { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeType() => Type.HasValue;

        public int? Species { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSpecies() => Species.HasValue;

        public int? FishingArea { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFishingArea() => FishingArea.HasValue;

        public int? GearType { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeGearType() => GearType.HasValue;

        public int? CountryOfOrigin { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCountryOfOrigin() => CountryOfOrigin.HasValue;

        public int? ProductionMethod { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeProductionMethod() => ProductionMethod.HasValue;

        public int? SlaughterPlace { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSlaughterPlace() => SlaughterPlace.HasValue;

        public int? SlaughterCountry { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSlaughterCountry() => SlaughterCountry.HasValue;
    }
}
