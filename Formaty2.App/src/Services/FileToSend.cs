/*
 * Job file entry offered for sending, with its path, display name, parameter labels and allowed
 * device types.
 */
using System.Collections.Generic;

namespace Formaty2.App.Services
{
    public class FileToSend
    {
        public string Path { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Maps each parameter name to its display label.
        /// </summary>
        public Dictionary<string, string> Params { get; set; } = new Dictionary<string, string>();
        public List<string> DeviceTypes { get; set; }

        public override string ToString()
        {
            return Path;
        }
    }
}
