/*
 * Inputs for one driver run: job file, device address, type, DPI and placeholder values.
 */
using System.Collections.Generic;

namespace Formaty2.App.Services
{
    public class SyncParameters
    {
        public string File { get; set; }

        public string Hostname { get; set; }

        public string Type { get; set; }

        public string Dpi { get; set; }

        /// <summary>
        /// Keys are placeholder names written as {{key}} in the job file.
        /// </summary>
        public Dictionary<string, string> Parameters { get; set; }
    }
}
