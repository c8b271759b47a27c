/*
 * Stores unsigned 64-bit values under case-insensitive names, and lists them as name and text
 * pairs for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Synenia.Driver.YapDevice
{
    public class DeviceSpecificationCollection
    {
        private Dictionary<string, UInt64> _specificatons = new Dictionary<string, ulong>();

        public void Clear()
        {
            _specificatons = new Dictionary<string, ulong>();
        }

        public int Count => _specificatons.Count;

        /// <summary>
        /// A new DeviceSpecification is built for each entry on every enumeration.
        /// </summary>
        public IEnumerable<DeviceSpecification> Values => _specificatons.Select(m => new DeviceSpecification { Name = m.Key, Value = m.Value.ToString() });

        public void Set(string key, UInt64 value)
        {
            // Set and HasValue both lowercase the key, so "DPI" and "dpi" name one entry.
            key = key.ToLowerInvariant();
            _specificatons[key] = value;
        }

        public bool HasValue(string key, UInt64 expectedValue)
        {
            key = key.ToLowerInvariant();
            // A missing key and a different value both give false.
            return _specificatons.TryGetValue(key, out UInt64 value) && value == expectedValue;
        }
    }
}
