/*
 * Describes one entry of the Images data set and its collection type; each entry is keyed by its
 * image number.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Synenia.Driver.Api.Models.DataUpdate.Images
{
    public class DataUpdateImage : DataSetItem
    {
        /// <summary>
        /// Id is derived from Number and is not written to XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override string Id => Number.ToString();
        public override DeviceDataSetType DataSet => DeviceDataSetType.Images;
        [Range(0, int.MaxValue)]
        public int Number { get; set; }
        /// <summary>
        /// Validation fails when Image is null, empty or whitespace.
        /// </summary>
        [Required]
        public string Image { get; set; }
        public DataUpdateImagePurpose Purpose { get; set; }
        /// <summary>
        /// XmlSerializer finds this method by name, so Purpose is omitted while it equals Unknow.
        /// ImageType below follows the same rule.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerializePurpose() => Purpose != DataUpdateImagePurpose.Unknow;
        public DataUpdateImageType ImageType { get; set; }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerializeImageType() => ImageType != DataUpdateImageType.Unknow;
    }

    public class DataUpdateImages : DataUpdateDataSet<DataUpdateImage>
    {
    }
}
