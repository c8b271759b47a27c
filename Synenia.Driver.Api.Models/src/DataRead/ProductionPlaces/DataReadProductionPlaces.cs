using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.ProductionPlaces
{
    /// <summary>
    /// Responsible person setting data
    /// Data with only "User Data" as an array of Producer
    /// Since "manufacturer [default]" is set as an attribute, in order to get factory data, "manufacturer [default]" can write "false", Please be sure to specify a number and get it. ° Although there is no defined setting on the original setting application, there can be multiple fixed settings of "main factory" and "manufacturing location 9999", respectively. ° . Please note that the factory default and factory 9999 defaults can be overwritten.
    /// </summary>
    public class DataReadProductionPlaces : DataReadDataSet
    {
        /// <summary>
        /// Public, so callers can build a production places read like the other data sets. The
        /// type adds no members to the base.
        /// </summary>
        public DataReadProductionPlaces()
        {
        }
    }
}
