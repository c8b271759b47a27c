/*
 * Pairs a specification name with its value as text, shown while debugging.
 */
using System.Diagnostics;

namespace Synenia.Driver.YapDevice
{
    [DebuggerDisplay("Name = {Name} Value = {Value}")]
    public class DeviceSpecification
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
