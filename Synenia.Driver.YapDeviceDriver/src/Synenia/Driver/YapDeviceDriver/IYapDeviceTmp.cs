/*
 * Declares one device's settings as get/set properties: connection data (address, interface type,
 * TCP and FTP ports, timeouts), identity fields, label and keyboard file names, and label options.
 * It also has a read-only YapDevice of type YapAbstractDevice.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDeviceDriver.GUI.View;

namespace Synenia.Driver.YapDeviceDriver
{
    public interface IYapDeviceTmp
    {
        string Address { get; set; }


        /// <summary>
        /// This is the only property without a setter, so code using this interface can read the
        /// device object but not replace it.
        /// </summary>
        YapAbstractDevice YapDevice { get; }

        string LabelFilename { get; set; }

        string Firmware { get; set; }

        List<string> GroupList { get; set; }
        string Id { get; set; }
        YapDeviceConnectionTypes Interface { get; set; }
        string KeyboardFilename { get; set; }
        string Model { get; set; }
        string Name { get; set; }
        bool OnLine { get; set; }
        bool Label2Enable { get; set; }
        int Label1IngredientsLineMax { get; set; }
        bool DeleteBlankLine { get; set; }
        /// <summary>
        /// The TCP and FTP ports are strings rather than ints, so any parsing or range check falls
        /// to the code that uses them.
        /// </summary>
        string TCPPort { get; set; }
        string FTPCommandPort { get; set; }
        string FTPDataPortMIN { get; set; }
        string FTPDataPortMAX { get; set; }
        /// <summary>
        /// The auto-mode bool, the fixed IP address and the URL are separate properties, and this
        /// interface does not link them.
        /// </summary>
        bool FtpActiveModeIPAddressAutoMode { get; set; }
        string FtpActiveModeIPAddress { get; set; }
        string FtpActiveModeGetExternalIPAddressUrl { get; set; }
        int DPI { get; set; }

        /// <summary>
        /// LabelType uses the enum from YapDataInterface.Enums, while Interface uses
        /// YapDevice.Enums.
        /// </summary>
        YapDataInterface.Enums.YapDeviceLabelTypes LabelType { get; set; }
        string DeviceID { get; set; }
        string DeviceTypeID { get; set; }
        string DepartmentID { get; set; }
        int ReadTimeout { get; set; }
        int WriteTimeout { get; set; }
        int ConnectionTimeout { get; set; }
    }
}
