using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Configuration
{
    /// <summary>
    /// Clears the SM controller settings file
    /// </summary>
    public class DataUpdateClearMemory
    {
        /// <summary>
        /// Not empty
        /// </summary>
        public bool IsNotEmpty
        {
            // Always true: the instance being present is itself the clear request, so it never
            // counts as empty.
            get { return true;}
        }
    }
}
