using System;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Listeners
{
    /// <summary>
    /// A class that defines the status for each item
    /// </summary>
    public class TransmissionProgressItem
    {
        /// <summary>
        /// Data set type
        /// </summary>
        public DeviceDataSetType DataSetType { get; set; }

        /// <summary>
        /// Item ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Unique item ID
        /// </summary>
        public string UId { get; set; }

        /// <summary>
        /// Date & time
        /// </summary>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public DeviceDataSetItemStatus Status { get; set; }
    }
}
