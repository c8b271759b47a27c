/*
 * Holds the settings of one device as plain values that other code reads and writes through
 * properties, together with a reference to the device object it was created for. The constructor
 * takes that device, seeds most text fields with empty strings and most flags with false, and
 * stores the device last. Every property except YapDevice is a direct get/set pair over one
 * private field, with no checks, conversion or change notification, so whatever a caller assigns
 * is exactly what the next reader sees. Ports, identifiers and file names stay as strings, and
 * this class does no parsing or range checking of them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

using Synenia.Driver.YapDataInterface.Enums;




using Synenia.Driver.YapDevice;
using System.Xml.Serialization;
using System.Net.Sockets;

using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.License;

using Synenia.Driver.YapDevice.Enums;
namespace Synenia.Driver.Devices
{
    /// <summary>
    /// Implements IYapDeviceTmp, so code holding that interface reaches these same fields; being
    /// internal, the type itself is visible only inside its assembly.
    /// </summary>
    internal class YapDeviceConfig : Synenia.Driver.YapDeviceDriver.IYapDeviceTmp
    {
        /// <summary>
        /// Backing fields for the properties below; apart from the constructor, each field is read
        /// and written only by its matching property.
        /// </summary>
        string address;
        bool deleteBlankLine;
        /// <summary>
        /// The device this configuration belongs to; it has no property setter, so only the
        /// constructor assigns it.
        /// </summary>
        Synenia.Driver.YapDevice.YapAbstractDevice yapDevice;
        int label1IngredientsLineMax;
        string labelFilename;
        string firmware;
        string ftpActiveModeGetExternalIPAddressUrl;
        string ftpActiveModeIPAddress;
        bool ftpActiveModeIPAddressAutoMode;
        string ftpCommandPort;
        string ftpDataPortMax;
        string ftpDataPortMin;
        /// <summary>
        /// Created empty by the constructor, but the GroupList setter can replace the instance
        /// outright, null included.
        /// </summary>
        System.Collections.Generic.List<string> groupList;
        string id;
        /// <summary>
        /// Exposed through the property named Interface; the constructor sets it to the enum's
        /// underlying value 0.
        /// </summary>
        Synenia.Driver.YapDevice.Enums.YapDeviceConnectionTypes connectionInterface;
        string keyboardFilename;
        bool label2Enable;
        string model;
        string name;
        bool onLine;
        string tcpPort;
        /// <summary>
        /// Seeded with -1 by the constructor, unlike the other int fields, which stay 0 until set;
        /// a reader seeing -1 knows DPI has not been assigned unless a caller stored -1 itself.
        /// </summary>
        int dpi;
        /// <summary>
        /// These three ids are not assigned in the constructor, so they stay null rather than empty
        /// until set; comparing them with string.Empty does not match on a fresh instance.
        /// </summary>
        string deviceId;
        string deviceTypeId;
        string departmentId;
        /// <summary>
        /// Left at its default, the enum value 0, since the constructor never assigns it.
        /// </summary>
        Synenia.Driver.YapDataInterface.Enums.YapDeviceLabelTypes labelType;
        /// <summary>
        /// The three timeouts are never set in the constructor and start at 0; this class attaches
        /// no unit or meaning to 0 and simply returns what was stored.
        /// </summary>
        int readTimeout;
        int writeTimeout;
        int connectionTimeout;
        /// <summary>
        /// Builds a configuration with neutral defaults for the given device. Text settings become
        /// string.Empty, flags false, label1IngredientsLineMax 0, dpi -1 and the group list a new
        /// empty list, while the ids, label type and timeouts keep their field defaults. A null
        /// device is accepted and stored as is, leaving YapDevice null for the object's lifetime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public YapDeviceConfig(Synenia.Driver.YapDevice.YapAbstractDevice device)
        {
            address = string.Empty;
            deleteBlankLine = false;
            // Cleared here and then overwritten by the last statement, so the value that survives
            // is always the constructor argument.
            yapDevice = null;
            label1IngredientsLineMax = 0;
            labelFilename = string.Empty;

            firmware = string.Empty;

            ftpActiveModeGetExternalIPAddressUrl = string.Empty;
            ftpActiveModeIPAddress = string.Empty;
            ftpActiveModeIPAddressAutoMode = false;

            ftpCommandPort = string.Empty;
            ftpDataPortMax = string.Empty;
            ftpDataPortMin = string.Empty;

            // Each instance gets its own list, so adding a group to one configuration does not
            // affect another unless a setter makes them share a list.
            groupList = new System.Collections.Generic.List<string>();
            id = string.Empty;
            connectionInterface = (Synenia.Driver.YapDevice.Enums.YapDeviceConnectionTypes)0;
            keyboardFilename = string.Empty;

            label2Enable = false;

            model = string.Empty;
            name = string.Empty;

            onLine = false;
            tcpPort = string.Empty;

            // Example: a fresh instance reports DPI as -1 while Label1IngredientsLineMax and
            // ReadTimeout report 0.
            dpi = -1;

            // Stored last, after all other defaults; this is the reference YapDevice returns from
            // now on.
            yapDevice = device;
        }

        /// <summary>
        /// Address is stored as free text; an empty string is the constructor default and null is
        /// accepted if a caller assigns it.
        /// </summary>
        public string Address
        {
            // The NoInlining attribute on each accessor keeps it a separate method call rather
            // than letting the JIT inline it; the behaviour is otherwise a plain field read or
            // write.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return address;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                address = value;
            }
        }

        /// <summary>
        /// Only a stored flag defaulting to false; nothing in this class acts on it.
        /// </summary>
        public bool DeleteBlankLine
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return deleteBlankLine;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                deleteBlankLine = value;
            }
        }


        /// <summary>
        /// Read-only view of the device passed to the constructor; it returns the same reference
        /// each time, so changes made through it act on that device object directly.
        /// </summary>
        public Synenia.Driver.YapDevice.YapAbstractDevice YapDevice
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return yapDevice;
            }
        }

        /// <summary>
        /// Defaults to false; this class does not tie it to LabelFilename or LabelType, so setting
        /// one leaves the others unchanged.
        /// </summary>
        public bool Label2Enable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return label2Enable;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                label2Enable = value;
            }
        }

        public string LabelFilename
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return labelFilename;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                labelFilename = value;
            }
        }


        /// <summary>
        /// Firmware is stored text that starts empty; this class does not query the device for it.
        /// </summary>
        public string Firmware
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return firmware;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                firmware = value;
            }
        }

        /// <summary>
        /// Only stores the URL text; this class makes no request to it and does not fill
        /// FtpActiveModeIPAddress from it.
        /// </summary>
        public string FtpActiveModeGetExternalIPAddressUrl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ftpActiveModeGetExternalIPAddressUrl;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ftpActiveModeGetExternalIPAddressUrl = value;
            }
        }
        public string FtpActiveModeIPAddress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ftpActiveModeIPAddress;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ftpActiveModeIPAddress = value;
            }
        }
        /// <summary>
        /// Defaults to false; switching it does not clear or recompute FtpActiveModeIPAddress, as
        /// both values are kept independently.
        /// </summary>
        public bool FtpActiveModeIPAddressAutoMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ftpActiveModeIPAddressAutoMode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ftpActiveModeIPAddressAutoMode = value;
            }
        }


        /// <summary>
        /// Port numbers are held as strings, so any text, including an empty or non-numeric one, is
        /// accepted and returned unchanged.
        /// </summary>
        public string FTPCommandPort
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ftpCommandPort;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ftpCommandPort = value;
            }
        }
        /// <summary>
        /// FTPDataPortMAX and FTPDataPortMIN are independent; this class does not compare them, so
        /// a pair like "6000" and "5000" is stored as given.
        /// </summary>
        public string FTPDataPortMAX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ftpDataPortMax;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ftpDataPortMax = value;
            }
        }

        public string FTPDataPortMIN
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ftpDataPortMin;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ftpDataPortMin = value;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy: a caller that adds or removes entries changes this
        /// configuration's groups directly.
        /// </summary>
        public System.Collections.Generic.List<string> GroupList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return groupList;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Replaces the whole list; the previous instance is no longer referenced here, and
                // a null value makes the getter return null afterwards.
                groupList = value;
            }
        }

        /// <summary>
        /// Id starts as an empty string and is separate from DeviceID; assigning one leaves the
        /// other unchanged.
        /// </summary>
        public string Id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return id;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Returns whatever was last assigned, or the enum's 0 value on a new instance.
        /// </summary>
        public Synenia.Driver.YapDevice.Enums.YapDeviceConnectionTypes Interface
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return connectionInterface;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                connectionInterface = value;
            }
        }

        /// <summary>
        /// Holds a file name as given; no path is resolved or checked for existence here.
        /// </summary>
        public string KeyboardFilename
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return keyboardFilename;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                keyboardFilename = value;
            }
        }


        public string Model
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return model;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                model = value;
            }
        }

        public string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                name = value;
            }
        }


        /// <summary>
        /// A plain flag starting at false; setting it does not open or close anything through
        /// YapDevice.
        /// </summary>
        public bool OnLine
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return onLine;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                onLine = value;
            }
        }

        /// <summary>
        /// TCPPort is text like the FTP ports; "9100" comes back as "9100", with no conversion to a
        /// number.
        /// </summary>
        public string TCPPort
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return tcpPort;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                tcpPort = value;
            }
        }


        /// <summary>
        /// Starts at 0 and accepts any int, negative values included.
        /// </summary>
        public int Label1IngredientsLineMax
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return label1IngredientsLineMax;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                label1IngredientsLineMax = value;
            }
        }


        /// <summary>
        /// Accepts any int; the -1 set by the constructor is returned until a caller assigns
        /// another value.
        /// </summary>
        public int DPI
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return dpi;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                dpi = value;
            }
        }

        /// <summary>
        /// Unlike Id, DeviceID starts as null because its field is not seeded in the constructor.
        /// </summary>
        public string DeviceID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return deviceId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                deviceId = value;
            }
        }

        public string DeviceTypeID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return deviceTypeId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                deviceTypeId = value;
            }
        }
        public string DepartmentID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return departmentId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                departmentId = value;
            }
        }
        /// <summary>
        /// Reads back the enum value 0 on a new instance; no other label setting changes when it is
        /// assigned.
        /// </summary>
        public Synenia.Driver.YapDataInterface.Enums.YapDeviceLabelTypes LabelType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return labelType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                labelType = value;
            }
        }

        /// <summary>
        /// Read, write and connection timeouts are separate values; setting one does not change the
        /// others, and all three read 0 until assigned.
        /// </summary>
        public int ReadTimeout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return readTimeout;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                readTimeout = value;
            }
        }
        public int WriteTimeout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return writeTimeout;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                writeTimeout = value;
            }
        }
        /// <summary>
        /// Like the other two timeouts, any int is stored without a range check, so 0 or a negative
        /// number comes back exactly as assigned.
        /// </summary>
        public int ConnectionTimeout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return connectionTimeout;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                connectionTimeout = value;
            }
        }
    }

}
