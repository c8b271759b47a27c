/*
 * Declares methods that work on IYapDeviceTmp objects rather than Hashtables: Write and Read each
 * take one device, an IYapDataObjectFile and the full device list.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapDevice
{
    public interface IYapDeviceController
    {
        void Write(IYapDeviceTmp Device, IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList);

        void Read(IYapDeviceTmp Device, IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList);

        /// <summary>
        /// ReadAll takes an untyped List of object as input, so element types are checked only by
        /// its implementations.
        /// </summary>
        void ReadAll(List<object> DataIn, List<IYapDeviceTmp> DataOut);
    }
}
