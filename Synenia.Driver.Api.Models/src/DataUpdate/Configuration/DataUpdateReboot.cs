/*
 * Reboot request whose mere presence counts as content, since IsNotEmpty is always true.
 */
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Configuration
{
    public class DataUpdateReboot
    {
        /// <summary>
        /// Not empty
        /// </summary>
        public bool IsNotEmpty
        {
            get { return true; }
        }
    }
}
