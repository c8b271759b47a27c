using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.Api.Listeners;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.DataUpdate.Clerks
{
    /// <summary>
    /// Clerk
    /// </summary>
    public class DataUpdateClerk : DataSetItem
    {
        /// <summary>
        /// Id is Number as plain text with no padding, so clerk 42 gives "42". Number is limited to
        /// 1–999999.
        /// </summary>
        public override string Id
        {
            // There is no XmlIgnore here, but the property is get-only, so XmlSerializer still
            // leaves it out of the XML.
            get { return this.Number.ToString(); }
        }

        /// <summary>
        /// Data set type
        /// </summary>
        public override DeviceDataSetType DataSet
        {
            // Fixed to the Clerks data set for every instance. AlphanumericPassword accepts only
            // ASCII letters and digits, and its pattern also accepts an empty string.
            get { return DeviceDataSetType.Clerks; }
        }

        /// <summary>
        /// Clerk number
        /// </summary>
        /// <remarks>Number of clerk. °
        /// Fixed length data
        /// </remarks>
        [Range(1, 999999)]
        public int Number { get; set; }

        /// <summary>
        /// Clerk name
        /// </summary>
        /// <remarks>Name of Clerk and registered user name of Clerk
        /// Fixed length data
        /// 1 to 20 characters</remarks>
        public string Name { get; set; }

        /// <summary>
        /// Numeric code
        /// </summary>
        /// <remarks>Numeric code for clerk
        /// It is used when logging on using a numeric code when using the numeric code login function on the terminal.</remarks>
        public int? NumericPassword { get; set; }

        /// <summary>
        /// Alphanumeric password
        /// </summary>
        /// <remarks>Alphanumeric password for clerk
        /// It is used when logging on using clerk name and alphanumeric password when using the Alphanumeric password login function on the terminal.
        /// Default is "999999"
        /// 1 character or more
        /// Uppercase / lowercase alphanumeric characters
        /// If less than 4 characters, 0s are added to the front. ° For example, if it is entered as "123", it becomes "000123"
        /// Null when not setting a clerk alphabetic password is sent as an empty character "" in the XML file.
        /// </remarks>
        [RegularExpression(@"^[a-zA-Z0-9]*$")]
        public string AlphanumericPassword { get; set; }

        /// <summary>
        /// Profil number
        /// </summary>
        /// <remarks>Profile number of user for clerk
        /// (Profile settings can be individually set for each user. However, it is used when using the "For each user" function in the profile setting).</remarks>
        [Range(0, 999999)]
        public int ProfilNumber { get; set; }
    }
}
