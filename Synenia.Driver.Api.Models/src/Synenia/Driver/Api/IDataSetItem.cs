/*
 * Read-only identity, deletion state and last-modified time of an item, plus the DeviceDataSetType
 * it belongs to.
 */
namespace Synenia.Driver.Api
{
    using System;
    using System.Xml.Serialization;

    public interface IDataSetItem
    {
        [XmlIgnore]
        string Id { get; }

        string Uid { get; }

        bool IsDeleted { get; }

        DateTime? LastModified { get; }

        DeviceDataSetType DataSet { get; }
    }
}
