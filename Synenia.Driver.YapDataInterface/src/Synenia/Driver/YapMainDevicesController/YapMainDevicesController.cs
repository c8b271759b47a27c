using System;
using System.Collections.Generic;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevicesController;

namespace Synenia.Driver.YapMainDevicesController
{
    /// <summary>
    /// Façade over the device library (DeviceFactory): creates the driver of a device model and
    /// lists the supported models.
    /// </summary>
    public static class YapMainDevicesController
    {
        static YapMainDevicesController()
        {
            // The device drivers live in the device library's own assembly.
            DeviceFactory.Instance.LoadDevicesFrom(typeof(DeviceFactory).Assembly);
        }

        public static YapAbstractDevice GetDevice(YapDeviceManufacturers Producent, string Model, YapDeviceConnectionTypes Polaczenie, string Adres, int Port)
        {
            return GetDevice(Producent, Model, Polaczenie, Adres, Port, 0);
        }

        public static YapAbstractDevice GetDevice(YapDeviceManufacturers Producent, string Model, YapDeviceConnectionTypes Polaczenie, string Adres, int Port, int FtpPort)
        {
            YapAbstractDevice device = (YapAbstractDevice)DeviceFactory.Instance.GetDevice(Model, Polaczenie, Adres, Port, FtpPort);
            device.DeviceManufacturer = Producent;
            return device;
        }

        public static List<string> GetSupportedDeviceTypes(YapDeviceManufacturers Producent)
        {
            List<string> models = DeviceFactory.Instance.GetSupportedDeviceTypes();
            if (models.Count == 0)
            {
                // No separate device DLLs: the models are the driver classes of the device library.
                foreach (Type type in typeof(DeviceFactory).Assembly.GetTypes())
                {
                    if (!type.IsAbstract && typeof(IDevice).IsAssignableFrom(type) && type.Name.StartsWith("YapDigi") && type.Name.EndsWith("Device"))
                        models.Add(type.Name.Substring("YapDigi".Length, type.Name.Length - "YapDigi".Length - "Device".Length));
                }
            }
            return models;
        }
    }
}
