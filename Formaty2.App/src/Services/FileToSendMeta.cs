/*
 * XML shape of a job's .meta file. It lists device types as Item elements and parameters as Param
 * elements, and flags label formats and backfeed.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Formaty2.App.Services
{
    public class FileToSendMeta
    {
        [XmlArrayItem(ElementName = "Item")]
        public List<string> DeviceTypes { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// Both flags are nullable and default to false.
        /// </summary>
        public bool? IsLabelFormat { get; set; } = false;
        public bool? Backfeed { get; set; } = false;

        [XmlArrayItem("Param")]
        public List<FileToSendParam> Params { get; set; } = new List<FileToSendParam>();
    }

    public class FileToSendParam
    {
        public string Name { get; set; }
        public string Label { get; set; }
    }
}
