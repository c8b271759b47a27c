/*
 * Declares the factory contract: build a device from type name, connection kind, address and two
 * ports, list type names, load types from an assembly.
 */
using System.Collections.Generic;
using System.Reflection;
using Synenia.Driver.YapDevice.Enums;

namespace Synenia.Driver.YapDevice
{
    public interface IDeviceFactory
    {
        IDevice GetDevice(string deviceType, YapDeviceConnectionTypes connectionType, string deviceIPAddress, int devicePort, int deviceFtpPort);
        List<string> GetSupportedDeviceTypes();
        void LoadDevicesFrom(Assembly assembly);
    }
}
