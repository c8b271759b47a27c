/*
 * Drives the SM51001 scale model over TCP by extending the shared TCP device class and overriding
 * connection, record transfer and font metrics. The record methods first reject allergen files,
 * then handle clerk, department, main group, PLU total and PLU transaction files here (and the
 * specification file when reading all records), and pass every other file type to the base class,
 * reissuing its not-supported exception under this model's type. Handled types are sent as short
 * command frames through SendAndReceiveBytes, and the reply left in the shared ReceivedBuffer is
 * judged by its first byte. Reads choose a DecodeJob before sending, and that same job then turns
 * the reply bytes into file objects.
 */
using System.Collections;
using System.Collections.Generic;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiSM51001Device.Enums;
using Synenia.Driver.YapDigiSM51001Device.Exceptions;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

namespace Synenia.Driver.YapDigiSM51001Device
{
    /// <summary>
    /// Each record method maps the generic file type to a model file type in a local that starts as
    /// Unknown; if it is still Unknown after the switch, the base class has already done the work
    /// and no frame is sent here.
    /// </summary>
    public class YapDigiSM51001Device : Synenia.Driver.YapDigiSMTCPDevice.YapDigiSMTCPDevice
    {
        /// <summary>
        /// Forwards address and connection type to the base and sets the drawing grid to 8 dots in
        /// both directions with no offset; the other two constructors set the same four values.
        /// </summary>
        public YapDigiSM51001Device(string ipAddress,
                                         YapDeviceConnectionTypes connectionType)
            : base(ipAddress, connectionType)
        {
            this.DotsHorizontal = 8.0d; // Horizontal number of 'dots'/dpi for drawing on the device.
            this.DotsVertical = 8.0d;   // Vertical number of 'dots'/dpi for drawing on the device.

            this.OffsetDotsHorizontal = 0; // Dot offset from left.
            this.OffsetDotsVertical = 0; // Dot offset from top.
        }

        /// <summary>
        /// Same drawing settings as the first constructor, with an explicit TCP port passed to the
        /// base.
        /// </summary>
        public YapDigiSM51001Device(string ipAddress,
                                    int port,
                                    YapDeviceConnectionTypes connectionType)
            : base(ipAddress, port, connectionType)
        {
            this.DotsHorizontal = 8.0d; // Horizontal number of 'dots'/dpi for drawing on the device.
            this.DotsVertical = 8.0d;   // Vertical number of 'dots'/dpi for drawing on the device.

            this.OffsetDotsHorizontal = 0; // Dot offset from left.
            this.OffsetDotsVertical = 0; // Dot offset from top.
        }

        /// <summary>
        /// Also takes an FTP port, which is handed to the base unchanged.
        /// </summary>
        public YapDigiSM51001Device(string ipAddress,
                                    int port,
                                    YapDeviceConnectionTypes connectionType,
                                    int ftpPort)
            : base(ipAddress, port, connectionType, ftpPort)
        {
            // The argument order of the device factory; port 0 keeps 2000 + the last octet.
            this.DotsHorizontal = 8.0d; // Horizontal number of 'dots'/dpi for drawing on the device.
            this.DotsVertical = 8.0d;   // Vertical number of 'dots'/dpi for drawing on the device.

            this.OffsetDotsHorizontal = 0; // Dot offset from left.
            this.OffsetDotsVertical = 0; // Dot offset from top.
        }

        /// <summary>
        /// Waits on the instance mutex before opening the connection, and replaces the base
        /// connection-failed exception with this model's type; any other exception passes through
        /// unchanged.
        /// </summary>
        public override void Connect()
        {
            try
            {
                this.WaitForMutex();

                base.Connect();
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                // The new exception carries only the device name; the caught exception is not
                // attached as its inner exception.
                throw new YapDigiSM51001ConnectionFailedException(this.DeviceName);
            }
        }

        /// <summary>
        /// Rejects allergen files before anything is sent and lets the base class send every other
        /// file type.
        /// </summary>
        public override void SendRecord(Synenia.Driver.YapDigiFiles.YapDigiAbstractFile supportedFile)
        {
            // The is test also matches any subclass of the allergen file, so those are refused
            // too.
            if (supportedFile is Synenia.Driver.YapDigiFiles.YapDigiAllergenFile)
            {
                throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
            }

            try
            {
                base.SendRecord(supportedFile);
            }
            catch (YapDigiSMTCPFileNotSupportedException)
            {
                // The model's exception is built from the file's runtime type name, not from an
                // enum value as in the other methods.
                throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
            }
        }

        /// <summary>
        /// Deletes one record: handled file types become a six-byte F3 frame, other types go to the
        /// base class, and allergen files are refused.
        /// </summary>
        public override void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSM51001SupportedFileTypes deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.Unknown;

            // The cases only pick the model file type; the frame is built after the switch, so a
            // new deletable type needs a case here and a matching model enum value, whose number
            // is sent as the second frame byte.
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.AllergenFile:
                    {
                        throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                    }
                case YapDeviceSupportedFileTypes.ClerkTotalFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.ClerkTotalFile;

                        break;
                    }
                case YapDeviceSupportedFileTypes.DepartmentTotalFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.DepartmentTotalFile;

                        break;
                    }
                case YapDeviceSupportedFileTypes.MainGroupTotalFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.MainGroupTotalFile;

                        break;
                    }
                case YapDeviceSupportedFileTypes.PLUTotalFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.PLUTotalFile;

                        break;
                    }
                case YapDeviceSupportedFileTypes.PLUTransactionFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.PLUTransactionFile;

                        break;
                    }
                // deleteSupportedFileType stays Unknown on this path, so the frame code below is
                // skipped after the base call returns.
                default:
                    {
                        try
                        {
                            base.DeleteRecord(recordNumber, supportedFileType);
                        }
                        catch (YapDigiSMTCPFileNotSupportedException)
                        {
                            throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                        }

                        break;
                    }
            }

            if (deleteSupportedFileType != YapDigiSM51001SupportedFileTypes.Unknown)
            {
                // Frame layout: command byte 0xF3, the model file type cast to a byte, then the
                // four bytes from IntToBCD; index ends at 6, so all six bytes are sent.
                byte[] sendBuffer = new byte[6];
                int index = 0;
                sendBuffer[index++] = (byte)0xF3;
                sendBuffer[index++] = (byte)deleteSupportedFileType;

                byte[] recordNumberBuffer = base.IntToBCD(recordNumber, 4);
                sendBuffer[index++] = recordNumberBuffer[0];
                sendBuffer[index++] = recordNumberBuffer[1];
                sendBuffer[index++] = recordNumberBuffer[2];
                sendBuffer[index++] = recordNumberBuffer[3];

                try
                {
                    // SendAndReceiveBytes leaves the device reply in ReceivedBuffer; only its
                    // first byte and its length are inspected.
                    this.SendAndReceiveBytes(sendBuffer, index);

                    // 0xE1 means the delete failed, while 0xE2 or a reply of one zero byte means
                    // no data; any other reply counts as success. These exceptions are not caught
                    // below, since the catch handles only connection failures.
                    if (this.ReceivedBuffer[0] == (byte)0xE1)
                    {
                        throw new YapDigiSM51001DeleteErrorException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                    }
                    else if (this.ReceivedBuffer[0] == (byte)0xE2 || (this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer[0] == (byte)0x0))
                    {
                        throw new YapDigiSM51001NoDataException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                    }
                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    throw new YapDigiSM51001ConnectionFailedException(this.DeviceName);
                }
            }
        }

        /// <summary>
        /// Same mapping as DeleteRecord, but sends a two-byte frame of 0xF2 and the model file type
        /// with no record number, and checks the reply only for 0xE1, so a no-data reply counts as
        /// success here.
        /// </summary>
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSM51001SupportedFileTypes deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.Unknown;

            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.AllergenFile:
                    {
                        throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                    }
                case YapDeviceSupportedFileTypes.ClerkTotalFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.ClerkTotalFile;

                        break;
                    }
                case YapDeviceSupportedFileTypes.DepartmentTotalFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.DepartmentTotalFile;

                        break;
                    }
                case YapDeviceSupportedFileTypes.MainGroupTotalFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.MainGroupTotalFile;

                        break;
                    }
                case YapDeviceSupportedFileTypes.PLUTotalFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.PLUTotalFile;

                        break;
                    }
                case YapDeviceSupportedFileTypes.PLUTransactionFile:
                    {
                        deleteSupportedFileType = YapDigiSM51001SupportedFileTypes.PLUTransactionFile;

                        break;
                    }
                default:
                    {
                        try
                        {
                            base.DeleteAllRecords(supportedFileType);
                        }
                        catch (YapDigiSMTCPFileNotSupportedException)
                        {
                            throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                        }

                        break;
                    }
            }

            if (deleteSupportedFileType != YapDigiSM51001SupportedFileTypes.Unknown)
            {
                byte[] sendBuffer = new byte[2];
                int index = 0;
                sendBuffer[index++] = (byte)0xF2;
                sendBuffer[index++] = (byte)deleteSupportedFileType;

                try
                {
                    this.SendAndReceiveBytes(sendBuffer, index);

                    if (this.ReceivedBuffer[0] == (byte)0xE1)
                    {
                        // No record number is given because the whole file was targeted.
                        throw new YapDigiSM51001DeleteErrorException(this.DeviceName, supportedFileType.ToString());
                    }
                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    throw new YapDigiSM51001ConnectionFailedException(this.DeviceName);
                }
            }
        }

        /// <summary>
        /// Reads one record. Unlike DeleteRecord, each handled case also installs the decode job
        /// that parses the reply, and the default case returns the base result directly, so the
        /// code after the switch runs only for handled types.
        /// </summary>
        public override Synenia.Driver.YapDigiFiles.YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSM51001SupportedFileTypes getSupportedFileType = YapDigiSM51001SupportedFileTypes.Unknown;

            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.AllergenFile:
                    {
                        throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                    }
                case YapDeviceSupportedFileTypes.ClerkTotalFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.ClerkTotalFile;
                        // The job is stored on the instance and used once the reply has arrived.
                        this.DecodeJob = new ClerkTotalReport.ClerkTotalProcessor(this);

                        break;
                    }
                case YapDeviceSupportedFileTypes.DepartmentTotalFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.DepartmentTotalFile;
                        this.DecodeJob = new DepartmentTotalDecoding.DepartmentTotalDecodeJob(this);

                        break;
                    }
                case YapDeviceSupportedFileTypes.MainGroupTotalFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.MainGroupTotalFile;
                        this.DecodeJob = new MainGroupTotalDecoding.MainGroupTotalDecodeJob(this);

                        break;
                    }
                case YapDeviceSupportedFileTypes.PLUTotalFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.PLUTotalFile;
                        this.DecodeJob = new PluTotalDecoding.PluTotalDecodeJob(this);

                        break;
                    }
                case YapDeviceSupportedFileTypes.PLUTransactionFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.PLUTransactionFile;
                        this.DecodeJob = new PluTransactionDecoding.PluTransactionDecodeJob(this);

                        break;
                    }
                default:
                    {
                        try
                        {
                            return base.GetRecord(recordNumber, supportedFileType);
                        }
                        catch (YapDigiSMTCPFileNotSupportedException)
                        {
                            throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                        }
                    }
            }

            // Frame layout matches the F3 delete frame: 0xF0, the model file type, then four
            // record number bytes.
            byte[] sendBuffer = new byte[6];
            int index = 0;
            sendBuffer[index++] = (byte)0xF0;
            sendBuffer[index++] = (byte)getSupportedFileType;

            byte[] recordNumberBuffer = this.IntToBCD(recordNumber, 4);
            sendBuffer[index++] = recordNumberBuffer[0];
            sendBuffer[index++] = recordNumberBuffer[1];
            sendBuffer[index++] = recordNumberBuffer[2];
            sendBuffer[index++] = recordNumberBuffer[3];

            Synenia.Driver.YapDigiFiles.YapDigiAbstractFile file = null;

            try
            {
                // Only connection failures are translated here; the no-data and read-error
                // exceptions thrown inside this try propagate unchanged.
                this.SendAndReceiveBytes(sendBuffer, index);

                // No-data is tested before read error: 0xE2 or a lone zero byte raises no-data,
                // 0xE0 raises read error, and any other reply goes whole to the decode job.
                if (this.ReceivedBuffer[0] == (byte)0xE2 || (this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer[0] == (byte)0x0))
                {
                    throw new YapDigiSM51001NoDataException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                }
                else if (this.ReceivedBuffer[0] == (byte)0xE0)
                {
                    throw new YapDigiSM51001ReadErrorException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                }

                // ToArray copies the full reply, first byte included, so the decode job sees the
                // same bytes that were checked above.
                file = this.DecodeJob.ProcessJob(this.ReceivedBuffer.ToArray());
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                throw new YapDigiSM51001ConnectionFailedException(this.DeviceName);
            }

            // file is null here only if the decode job returned null.
            return file;
        }

        /// <summary>
        /// Reads every record of a file with repeated F7 requests; unlike GetRecord, this method
        /// also handles the specification file itself.
        /// </summary>
        public override List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSM51001SupportedFileTypes getSupportedFileType = YapDigiSM51001SupportedFileTypes.Unknown;

            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.AllergenFile:
                    {
                        throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                    }
                case YapDeviceSupportedFileTypes.SpecificationFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.SpecificationFile;
                        this.DecodeJob = new SpecificationDecoding.SpecificationDecodeJob(this);

                        break;
                    }

                case YapDeviceSupportedFileTypes.ClerkTotalFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.ClerkTotalFile;
                        this.DecodeJob = new ClerkTotalReport.ClerkTotalProcessor(this);

                        break;
                    }
                case YapDeviceSupportedFileTypes.DepartmentTotalFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.DepartmentTotalFile;
                        this.DecodeJob = new DepartmentTotalDecoding.DepartmentTotalDecodeJob(this);

                        break;
                    }
                case YapDeviceSupportedFileTypes.MainGroupTotalFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.MainGroupTotalFile;
                        this.DecodeJob = new MainGroupTotalDecoding.MainGroupTotalDecodeJob(this);

                        break;
                    }
                case YapDeviceSupportedFileTypes.PLUTotalFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.PLUTotalFile;
                        this.DecodeJob = new PluTotalDecoding.PluTotalDecodeJob(this);

                        break;
                    }
                case YapDeviceSupportedFileTypes.PLUTransactionFile:
                    {
                        getSupportedFileType = YapDigiSM51001SupportedFileTypes.PLUTransactionFile;
                        this.DecodeJob = new PluTransactionDecoding.PluTransactionDecodeJob(this);

                        break;
                    }
                default:
                    {
                        try
                        {
                            return base.GetAllRecords(supportedFileType);
                        }
                        catch (YapDigiSMTCPFileNotSupportedException)
                        {
                            throw new YapDigiSM51001FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                        }
                    }
            }

            byte[] sendBuffer = new byte[6];
            int index = 0;
            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> recordsList = new List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>();

            // The buffer is seeded with four zero bytes so the first F7 request carries 00 00 00
            // 00; every later request copies the first four bytes of the reply before it, which
            // ties each request to the previous answer.
            this.ReceivedBuffer = new List<byte>();
            this.ReceivedBuffer.Add((byte)0x0);
            this.ReceivedBuffer.Add((byte)0x0);
            this.ReceivedBuffer.Add((byte)0x0);
            this.ReceivedBuffer.Add((byte)0x0);

            try
            {
                // The loop keeps requesting until a reply starts with 0xE2 or is a single zero
                // byte, so the end of the file is signalled by the device and not by a count. A
                // read error (0xE0) ends the loop with an exception, and records already collected
                // are lost.
                do
                {
                    index = 0;
                    sendBuffer[index++] = (byte)0xF7;
                    sendBuffer[index++] = (byte)getSupportedFileType;
                    // For example, a reply beginning 0x00 0x00 0x00 0x05 makes the next frame F7,
                    // type, 00, 00, 00, 05.
                    sendBuffer[index++] = this.ReceivedBuffer[0];
                    sendBuffer[index++] = this.ReceivedBuffer[1];
                    sendBuffer[index++] = this.ReceivedBuffer[2];
                    sendBuffer[index++] = this.ReceivedBuffer[3];

                    this.SendAndReceiveBytes(sendBuffer, index);

                    // This read error carries no record number, unlike the one from GetRecord.
                    if (this.ReceivedBuffer[0] == (byte)0xE0)
                    {
                        throw new YapDigiSM51001ReadErrorException(this.DeviceName, supportedFileType.ToString());
                    }
                    else if (this.ReceivedBuffer[0] != (byte)0xE2 && (this.ReceivedBuffer.Count != 1 || this.ReceivedBuffer[0] != (byte)0x0))
                    {
                        // Only replies that are neither a read error nor an end marker reach the
                        // decode job.
                        Synenia.Driver.YapDigiFiles.YapDigiAbstractFile file = this.DecodeJob.ProcessJob(this.ReceivedBuffer.ToArray());

                        // A null from the decode job drops that reply without ending the loop.
                        if (file != null)
                        {
                            recordsList.Add(file);
                        }
                    }
                } while (this.ReceivedBuffer[0] != (byte)0xE2 && !(this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer[0] == (byte)0x0));

                // The list is empty if the very first reply is already an end marker.
                return recordsList;
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                throw new YapDigiSM51001ConnectionFailedException(this.DeviceName);
            }
        }

        #region Methods
        /// <summary>
        /// Returns the metrics for the requested size from a freshly built table; a size missing
        /// from the table gives null, because a Hashtable indexer returns null for an absent key
        /// and the as cast keeps it null.
        /// </summary>
        protected override YapDigiFontSize CalculateFontSize(YapDigiPrintFormatField field, YapFontSizeTypes fontSize)
        {
            // A new Hashtable replaces whatever FontSizes held before, on every call, so
            // supporting another size means adding an entry here.
            this.FontSizes = new Hashtable();

            // {First Normal, Cell Height, Cell Width, Spacing Width, Descender Dot, Cell Offset}
            this.FontSizes.Add(YapFontSizeTypes.Font5x8x3x1, new YapDigiFontSize(YapFontSizeTypes.Font5x8x3x1, 5, 8, 3, 1, 4));
            // The five numbers follow the order of the comment above the first entry, and the enum
            // name repeats the first four: Font9x22x7x5 gives 9, 22, 7, 5 followed by 6.
            this.FontSizes.Add(YapFontSizeTypes.Font6x11x2x0, new YapDigiFontSize(YapFontSizeTypes.Font6x11x2x0, 6, 11, 2, 0, 4));
            this.FontSizes.Add(YapFontSizeTypes.Font7x12x1x0, new YapDigiFontSize(YapFontSizeTypes.Font7x12x1x0, 7, 12, 1, 0, 3));
            this.FontSizes.Add(YapFontSizeTypes.Font7x16x1x0, new YapDigiFontSize(YapFontSizeTypes.Font7x16x1x0, 7, 16, 1, 0, 5));
            this.FontSizes.Add(YapFontSizeTypes.Font9x22x7x5, new YapDigiFontSize(YapFontSizeTypes.Font9x22x7x5, 9, 22, 7, 5, 6));
            this.FontSizes.Add(YapFontSizeTypes.Font10x16x6x4, new YapDigiFontSize(YapFontSizeTypes.Font10x16x6x4, 10, 16, 6, 4, 6));
            this.FontSizes.Add(YapFontSizeTypes.Font12x22x4x1, new YapDigiFontSize(YapFontSizeTypes.Font12x22x4x1, 12, 22, 4, 1, 6));
            this.FontSizes.Add(YapFontSizeTypes.Font14x25x4x0, new YapDigiFontSize(YapFontSizeTypes.Font14x25x4x0, 14, 25, 4, 0, 5));
            this.FontSizes.Add(YapFontSizeTypes.Font14x31x2x0, new YapDigiFontSize(YapFontSizeTypes.Font14x31x2x0, 14, 31, 2, 0, 13));
            this.FontSizes.Add(YapFontSizeTypes.Font18x42x14x10, new YapDigiFontSize(YapFontSizeTypes.Font18x42x14x10, 18, 42, 14, 10, 11));

            return this.FontSizes[fontSize] as YapDigiFontSize;
        }
        #endregion
    }
}
