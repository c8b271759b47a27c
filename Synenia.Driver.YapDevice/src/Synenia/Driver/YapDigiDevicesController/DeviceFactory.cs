using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Synenia.Driver.YapDigiDevicesController
{
    using Synenia.Driver.YapDevice;
    using Synenia.Driver.YapDevice.Enums;
    using Synenia.Driver.YapDevice.Exceptions;

    /// <summary>
    /// Class reponsible to handle the creation of the device according 
    /// to device type Printer, Scale or Verifier.
    /// </summary>
    public class DeviceFactory : IDeviceFactory
    {
        /// <summary>
        /// The shared static instance of DeviceFactory
        /// </summary>
        public static DeviceFactory Instance { get; } = new DeviceFactory();
        private static readonly object _mutex = new object();
        /// <summary>
        /// The cache is filled only through LoadDevicesFrom; device types not loaded there fall
        /// back to finding the DLL by file name.
        /// </summary>
        private static Dictionary<string, Type> _deviceCache = new Dictionary<string, Type>();

        /// <summary>
        /// Gets the the device based (Printer, Scale or Verifier) on 
        /// the specified device type.
        /// </summary>
        /// <returns>The device.</returns>
        /// <param name="deviceType">Device type.</param>
        /// <param name="connectionType">Connection type.</param>
        /// <param name="deviceIPAddress">Device IP address.</param>
        /// <param name="devicePort">Device port.</param>
        /// <param name="deviceFtpPort">Device FTP port.</param>
        public IDevice GetDevice(string deviceType,
                YapDeviceConnectionTypes connectionType,
                string deviceIPAddress,
                int devicePort,
                int deviceFtpPort)
        {
            Assembly DLL = null;
            IDevice device = null;

            // The type string goes straight into the file and class names, so "Printer" loads
            // Synenia.Driver.YapDigiPrinterDevice.dll and its YapDigiPrinterDevice type.
            string deviceDLL = "Synenia.Driver.YapDigi" + deviceType + "Device.dll";

            // Get library path.
            string libraryPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string fullPathDLL = Path.Combine(libraryPath, deviceDLL);

            string deviceTypeName = "YapDigi" + deviceType + "Device";
            string nameSpace = "Synenia.Driver." + deviceTypeName;

            //Set parameters
            object[] parameters;
            // Zero or negative ports are passed as 0. The DLL route passes the four arguments in
            // the order host, port, connection type, FTP port, which the device constructor must
            // match; device types found in the cache are built by CreateDevice.
            if ((devicePort > 0) && (deviceFtpPort > 0))
            {
                parameters = new object[] { deviceIPAddress, devicePort,
                    connectionType, deviceFtpPort };
            }
            else if ((devicePort > 0) && (deviceFtpPort <= 0))
            {
                parameters = new object[] { deviceIPAddress, devicePort,
                    connectionType, 0};
            }
            else if ((devicePort <= 0) && (deviceFtpPort > 0))
            {
                parameters = new object[] { deviceIPAddress, 0,
                    connectionType, deviceFtpPort };
            }
            else
            {
                parameters = new object[] { deviceIPAddress, 0,
                    connectionType, 0 };
            }

            // Check if device type exists in cache
            try
            {
                // A null deviceType makes the key null, so TryGetValue throws and the empty catch
                // sends the call on to the file lookup.
                if (_deviceCache.TryGetValue(deviceType?.ToLower(), out Type type))
                {
                    // Any failure to build the cached type is swallowed and the DLL route is tried
                    // instead.
                    device = (IDevice)CreateDevice(type, deviceIPAddress, connectionType, devicePort, deviceFtpPort);
                }
            }
            catch (Exception)
            {
            }

            // Device not found in cache, use reflection
            if (device == null)
            {
                try
                {
                    DLL = Assembly.LoadFile(fullPathDLL);
                }
                catch (Exception x)
                {
                    throw new DeviceLibraryLoadFailedException(
                            "Device library load failed", x);
                }

                try
                {
                    // Case-sensitive lookup with BindingFlags.CreateInstance; a missing type
                    // returns null, which becomes DeviceNotSupportedException below.
                    device = (IDevice)DLL.CreateInstance(
                        nameSpace + "." + deviceTypeName, false,
                        BindingFlags.CreateInstance,
                        null,
                        parameters,
                        null, null);
                }
                catch (Exception x)
                {
                    throw new IncorrectConnectionParametersException(
                            "Incorrect device parameters", x);
                }
            }

            if (device == null)
            {
                throw new DeviceNotSupportedException(
                    "Device not supported: " + deviceType);
            }

            device.DeviceType = deviceType;

            return device;
        }

        /// <summary>
        /// Device families declare different constructors; the first of these that the type has
        /// builds it. With both ports given: (host, port, connection type, FTP port), then (host,
        /// port, FTP port, connection type). Then the ones that take only the ports given, so a
        /// port not given (zero or less) keeps the device's own default (TCP 2000 + last octet of
        /// the address): (host, port, connection type), (host, connection type, FTP port), (host,
        /// connection type). Last the two four-argument forms with 0 for a port not given.
        /// </summary>
        private static object CreateDevice(Type type, string host, YapDeviceConnectionTypes connectionType, int port, int ftpPort)
        {
            object[][] full =
            {
                new object[] { host, Math.Max(port, 0), connectionType, Math.Max(ftpPort, 0) },
                new object[] { host, Math.Max(port, 0), Math.Max(ftpPort, 0), connectionType }
            };
            var candidates = new List<object[]>();
            if (port > 0 && ftpPort > 0) candidates.AddRange(full);
            if (port > 0) candidates.Add(new object[] { host, port, connectionType });
            if (ftpPort > 0) candidates.Add(new object[] { host, connectionType, ftpPort });
            candidates.Add(new object[] { host, connectionType });
            candidates.AddRange(full);

            foreach (object[] arguments in candidates)
            {
                Type[] signature = Array.ConvertAll(arguments, a => a == null ? typeof(string) : a.GetType());
                ConstructorInfo constructor = type.GetConstructor(signature);
                if (constructor != null)
                {
                    return constructor.Invoke(arguments);
                }
            }
            throw new MissingMethodException(type.FullName, ".ctor");
        }

        /// <summary>
        /// Gets the supported device types.
        /// </summary>
        /// <returns>The supported device types.</returns>
        public List<string> GetSupportedDeviceTypes()
        {
            var result = new List<string>();

            // Get library path.
            string libraryPath = System.IO.Path
                        .GetDirectoryName(
                        System.Reflection.Assembly
                        .GetExecutingAssembly().Location);

            string[] deviceLibraries = System.IO.Directory.GetFiles(
                        libraryPath + System.IO.Path
                        .DirectorySeparatorChar,
                        "Synenia.Driver.YapDigi*Device.dll");

            string device = string.Empty;

            foreach (string v in deviceLibraries)
            {
                // Keeps the middle of the file name, so the list holds the same strings GetDevice
                // uses as deviceType.
                device = System.IO.Path.GetFileName(v)
                    .Replace("Synenia.Driver.YapDigi", string.Empty)
                    .Replace("Device.dll", string.Empty);
                if (device != string.Empty)
                {
                    result.Add(device);
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the devices from a given assembly.
        /// </summary>
        /// <param name="assembly">Assembly containing devices.</param>
        public void LoadDevicesFrom(Assembly assembly)
        {
            // The lock guards writes only; GetDevice reads the cache without it.
            lock (_mutex)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException x)
                {
                    // When some types fail to load, the rest are still kept; failed entries are
                    // null and IsAssignableFrom then returns false for them.
                    types = x.Types;
                }


                foreach (Type type in types)
                {
                    if (typeof(IDevice).IsAssignableFrom(type))
                    {
                        string name = type.Name;
                        if (name.StartsWith("YapDigi") && name.EndsWith("Device"))
                        {
                            // Drops the "YapDigi" prefix and "Device" suffix and lower-cases the
                            // rest, so YapDigiScaleDevice is cached as "scale", the same key
                            // GetDevice looks up.
                            name = name.Substring("YapDigi".Length, name.Length - "Device".Length - "YapDigi".Length).ToLower();
                            // A later assembly with the same name replaces the earlier entry.
                            _deviceCache[name] = type;
                        }
                    }
                }
            }
        }
    }
}
