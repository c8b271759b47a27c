using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using Synenia.Driver.Api.Listeners;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.DataUpdate.ELabel
{
    /// <summary>
    ///  Companion data file Tag RUN status file
    /// </summary>
    public class DataUpdateTagRunStateFile : DataSetItem
    {
        /// <summary>
        /// Unique ID for Tag RUN Status File/companion data
        /// </summary>
        [XmlIgnore]
        public override string Id
        {
            // The tag number as text is the item key, so two status files with the same TagId
            // share one Id. Being derived, it is kept out of the XML.
            get { return this.TagId.ToString(); }
        }

        /// <summary>
        /// Data set type
        /// </summary>
        public override DeviceDataSetType DataSet
        {
            // Get-only, so XmlSerializer does not write it. It only tells the API which data set
            // this item belongs to, and every item of this type reports TagRunState whatever its
            // field values.
            get { return DeviceDataSetType.TagRunState; }
        }


        #region file information

        /// <summary>
        /// Electronic Shelf Label Identification number
        /// </summary>
        /// <remarks>Specifies the Tag ID number saved to the data of the companion data file</remarks>
        public int TagId { get; set; }

        #endregion


        #region Response from E-Label

        /// <summary>
        /// When attempting to update from a Server via communication between the controller and the E-Label, it specifies whether the communication was successful
        /// </summary>
        public TagRunStateRequestStatusTypes RequestStatus { get; set; }

        /// <summary>
        /// E-Label update status
        /// </summary>
        public TagRunStateUpdateStatusTypes UpdateStatus { get; set; }

        #endregion

        /// <summary>
        /// Checksum
        /// </summary>
        public int? Checksum { get; set; }

        /// <summary>
        /// Number of retries during E-Label communication / E-Label update
        /// </summary>
        public int? NumberOfRetry { get; set; }

        /// <summary>
        /// Update date and time
        /// </summary>
        public DateTime UpdateDateTime { get; set; }

        /// <summary>
        /// Total number of Tag RUN status files (Companion Data Files) being updated
        /// </summary>
        public int? TotalUpdate { get; set; }

        /// <summary>
        /// Total number of Tag RUN status files (Companion Data Files) successfully updated
        /// </summary>
        public int? TotalSuccessUpdate { get; set; }

        /// <summary>
        /// Total number of Tag RUN status files (Companion Data Files) failed to update
        /// </summary>
        public int? TotalFailUpdate { get; set; }

        /// <summary>
        /// Total number of Tag RUN status files (Companion data files) failed to update due to checksum mismatch
        /// </summary>
        public int? TotalChecksumFailUpdate { get; set; }
    }
}
