/*
 * Loads device models from Data/DeviceTypes.xml next to the running assembly.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Formaty2.App.Services
{
    public class GetDeviceTypesService
    {
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        public IEnumerable<DeviceType> GetDevices()
        {
            var currentDirectoryLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var file = Path.Combine(currentDirectoryLocation, "Data", "DeviceTypes.xml");

            var s = new XmlSerializer(typeof(DeviceTypes));

            var result = new List<DeviceType>();

            // A missing file gives an empty list. Any read or deserialization error is logged and
            // also gives an empty list, because items are added only after a full successful read.
            try
            {
                if (File.Exists(file))
                {
                    using (var fs = File.OpenRead(file))
                    {
                        var types = (DeviceTypes)s.Deserialize(fs);
                        result.AddRange(types.Items);
                    }
                }
            }
            catch (System.Exception ex)
            {
                _log.Error(ex, "Failed to load data");
            }

            return result;
        }
    }

}
