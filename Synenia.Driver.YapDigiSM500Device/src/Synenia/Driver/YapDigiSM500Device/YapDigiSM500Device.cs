using System.Collections.Generic;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSM500Device.Enums;
using Synenia.Driver.YapDigiSM500Device.Exceptions;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;

// ReSharper disable once CheckNamespace
namespace Synenia.Driver.YapDigiSM500Device
{
    /// <summary>
    /// YapDigiSM500 device
    /// </summary>
    public class YapDigiSM500Device : YapDigiSMTCPDevice.YapDigiSMTCPDevice
    {
        /// <summary>
        /// YapDigiSM500 constructor
        /// </summary>
        /// <param name="ipAddress">IP address of the YapDigiSM500 Device</param>
        /// <param name="connectionType">Connection type of the YapDigiSM500 Device</param>
        /// <exception cref="YapDigiDeviceConnectionTypeNotSupportedException">if the connection type is not supported</exception>
        public YapDigiSM500Device(string ipAddress, YapDeviceConnectionTypes connectionType) : base(ipAddress, connectionType)
        {
            // Both constructors set the same dot grid of 8 by 8 with no offset, so a change to one
            // must be copied to the other.
            DotsHorizontal = 8;
            DotsVertical = 8;
            OffsetDotsHorizontal = 0;
            OffsetDotsVertical = 0;
        }

        /// <summary>
        /// YapDigiSM500 constructor
        /// </summary>
        /// <param name="ipAddress">IP address of the YapDigiSM500 Device</param>
        /// <param name="port">Ip port of the YapDigiSM500 Device</param>
        /// <param name="connectionType">Connection type of the YapDigiSM500 Device</param>
        /// <exception cref="YapDigiDeviceConnectionTypeNotSupportedException">if the connection type is not supported</exception>
        public YapDigiSM500Device(string ipAddress, int port, YapDeviceConnectionTypes connectionType) : base(ipAddress, port, connectionType)
        {
            DotsHorizontal = 8;
            DotsVertical = 8;
            OffsetDotsHorizontal = 0;
            OffsetDotsVertical = 0;
        }

        /// <summary>
        /// YapDigiSM500 constructor in the argument order the device factory uses
        /// </summary>
        /// <param name="ipAddress">IP address of the YapDigiSM500 Device</param>
        /// <param name="port">Ip port of the YapDigiSM500 Device; 0 keeps 2000 + the last octet of the address</param>
        /// <param name="connectionType">Connection type of the YapDigiSM500 Device</param>
        /// <param name="ftpPort">Ftp port of the YapDigiSM500 Device</param>
        public YapDigiSM500Device(string ipAddress, int port, YapDeviceConnectionTypes connectionType, int ftpPort) : base(ipAddress, port, connectionType, ftpPort)
        {
            DotsHorizontal = 8;
            DotsVertical = 8;
            OffsetDotsHorizontal = 0;
            OffsetDotsVertical = 0;
        }

        /// <summary>
        /// A connection failure from the base class is rethrown as the SM500-specific exception, so
        /// callers can catch the device type they asked for.
        /// </summary>
        public override void Connect()
        {
            try
            {
                // The mutex is taken before the base connect runs; this method does not release
                // it.
                WaitForMutex();
                base.Connect();
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                // The original exception is not passed on as the inner exception, so its details
                // are lost here.
                throw new YapDigiSM500ConnectionFailedException(DeviceName);
            }
        }

        /// <summary>
        /// Send a record to the YapDigiSM500 Device.
        /// </summary>
        /// <param name="supportedFile">Record itself inherited from YapDigiAbstractFile</param>
        /// <exception cref="YapDigiSMTCPFileNotSupportedException">if the record type is not supported by YapDigiSM500 Device</exception>
        /// /// <exception cref="YapDigiSM500WriteErrorException">if the YapDigiSM500 Device could not write the record to the Device</exception>
        public override void SendRecord(YapDigiAbstractFile supportedFile)
        {

            // The type stays Unknown because nothing in this method sets it, so the direct SM500
            // encoding branch below is never taken and every record other than an allergen record
            // goes to the base class.
            var supportedFileType = YapDigiSM500SupportedFileTypes.Unknown;

            // The file type passed on to DeleteRecord is the enum value zero, not the type of the
            // record.
            var fileType = (YapDeviceSupportedFileTypes)0;

            // Allergen records are refused before any bytes are sent to the scale.
            if (supportedFile is YapDigiAllergenFile)
            {
                throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFile.GetType().Name);
            }

            if (supportedFileType != YapDigiSM500SupportedFileTypes.Unknown)
            {
                if (supportedFile.FlagForDeleting)
                {
                    DeleteRecord(supportedFile.RecordNumber, fileType);
                }
                else
                {
                    // The write frame is 0x3e800 bytes, which is 256000; the encode job fills it
                    // and advances index to the real frame length.
                    var buffer = new byte[0x3e800];

                    var index = 0;

                    // The frame starts with the 0xf1 write command, followed by one byte for the
                    // record type.
                    buffer[index++] = 0xf1;
                    buffer[index++] = (byte)supportedFileType;

                    EncodeJob.ProcessJob(supportedFile, ref buffer, ref index);

                    try
                    {
                        // Only the first index bytes are sent, not the whole buffer.
                        SendAndReceiveBytes(buffer, index);
                        // Only the first reply byte is checked; any code not listed counts as
                        // success.
                        switch (ReceivedBuffer[0])
                        {
                            // A reply of 0x00 is treated the same as 0xe1, as a write error.
                            case 0x00:
                            case 0xe1:

                                throw new YapDigiSM500WriteErrorException(DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber);

                            // 0xe3 means the scale's memory is full.
                            case 0xe3:

                                throw new YapDigiSM500OutOfMemoryException(DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber);
                        }
                    }
                    catch (YapDigiDeviceConnectionFailedException)
                    {
                        throw new YapDigiSM500ConnectionFailedException(DeviceName);
                    }
                }
            }
            else
            {
                try
                {
                    // A base-class "not supported" error is rethrown as the SM500 type so callers
                    // see one exception family for this device.
                    base.SendRecord(supportedFile);
                }
                catch (YapDigiSMTCPFileNotSupportedException)
                {
                    throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFile.GetType().Name);
                }
            }
        }

        /// <summary>
        /// Delete a record.
        /// </summary>
        /// <param name="recordNumber">Start record number to be deleted</param>
        /// <param name="supportedFileType">Record type itself</param>
        /// <exception cref="YapDigiSMTCPFileNotSupportedException">if the record type is not supported by YapDigiSM500 Device</exception>
        /// <exception cref="YapDigiSM500DeleteErrorException">if the YapDigiSM500 Device couldn't delete the record</exception>
        /// <exception cref="YapDigiSM500NoDataException">if the YapDigiSM500 Device has no data for the request</exception>
        public override void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            // This stays Unknown because nothing assigns it, so the delete always goes through the
            // base class and the local 0xf3 frame is never built.
            var supportedFileType2 = YapDigiSM500SupportedFileTypes.Unknown;

            switch (supportedFileType)
            {
                // Allergen deletes are refused before anything is sent to the scale.
                case YapDeviceSupportedFileTypes.YapDigiAllergenFile:

                    throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFileType.ToString());

                // The value zero falls through to default and goes to the base class like any
                // other type.
                case 0:

                default:

                    try
                    {
                        base.DeleteRecord(recordNumber, supportedFileType);
                    }
                    catch (YapDigiSMTCPFileNotSupportedException)
                    {
                        throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFileType.ToString());
                    }

                    break;
            }

            if (supportedFileType2 != YapDigiSM500SupportedFileTypes.Unknown)
            {
                // The delete frame is 6 bytes: the 0xf3 command, one type byte and a 4-byte BCD
                // record number.
                var buffer = new byte[0x06];

                var index = 0;

                buffer[index++] = 0xf3;

                buffer[index++] = (byte)supportedFileType2;

                // The record number is packed as 4 BCD bytes, so for example record 1234 would
                // give two digits per byte across the four bytes.
                var data = IntToBCD(recordNumber, 4);

                buffer[index++] = data[0];
                buffer[index++] = data[1];
                buffer[index++] = data[2];
                buffer[index++] = data[3];

                try
                {

                    SendAndReceiveBytes(buffer, index);

                    switch (ReceivedBuffer[0])
                    {
                        // 0xe1 means the delete failed, and 0xe2 means no record exists at that
                        // number.
                        case 0xe1:

                            throw new YapDigiSM500DeleteErrorException(DeviceName, supportedFileType.ToString(), recordNumber);

                        case 0xe2:

                            throw new YapDigiSM500NoDataException(DeviceName, supportedFileType.ToString(), recordNumber);

                    }
                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    throw new YapDigiSM500ConnectionFailedException(DeviceName);
                }
            }
        }

        /// <summary>
        /// Delete all records of a specific file type.
        /// </summary>
        /// <param name="supportedFileType">Record type itself</param>
        /// <exception cref="YapDigiSMTCPFileNotSupportedException">if the record type is not supported by YapDigiSM500 Device</exception>
        /// <exception cref="YapDigiSM500DeleteErrorException">if the YapDigiSM500 Device couldn't delete one or all records from the device</exception>
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            // This stays Unknown because nothing assigns it, so the 0xf2 delete-all frame is never
            // sent and the base class handles the delete.
            var supportedFileType2 = YapDigiSM500SupportedFileTypes.Unknown;

            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.YapDigiAllergenFile:

                    throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFileType.ToString());

                case 0:

                default:

                    try
                    {
                        base.DeleteAllRecords(supportedFileType);
                    }
                    catch (YapDigiSMTCPFileNotSupportedException)
                    {
                        throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFileType.ToString());
                    }

                    break;
            }

            // The delete-all frame is only 2 bytes, the command and the type, since it names no
            // record number.
            if (supportedFileType2 != YapDigiSM500SupportedFileTypes.Unknown)
            {
                var buffer = new byte[0x02];

                var index = 0;

                buffer[index++] = 0xf2;

                buffer[index++] = (byte)supportedFileType2;

                try
                {

                    SendAndReceiveBytes(buffer, index);

                    switch (ReceivedBuffer[0])
                    {
                        case 0xe1:

                            throw new YapDigiSM500DeleteErrorException(DeviceName, supportedFileType.ToString());

                        // Unlike a single delete, a 0xe2 "no data" reply is ignored here, so
                        // clearing an empty table counts as success.
                        case 0xe2:

                            break;
                    }
                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    throw new YapDigiSM500ConnectionFailedException(DeviceName);
                }
            }
        }

        /// <summary>
        /// Get a record from the YapDigiSM500 Device.
        /// </summary>
        /// <param name="recordNumber">Start record number to get</param>
        /// <param name="supportedFileType">Record type itself</param>
        /// <returns>Instance of the record itself.</returns>
        /// <exception cref="YapDigiSMTCPFileNotSupportedException">if the record type is not supported by YapDigiSM500 Device</exception>
        /// <exception cref="YapDigiSM500ReadErrorException">if the YapDigiSM500 Device could not read the record</exception>
        public override YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            // Reads reject allergen records the same way writes and deletes do; every other type
            // is left to the base class.
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.YapDigiAllergenFile:

                    throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFileType.ToString());

                case 0:

                default:
                    {
                        try
                        {
                            return base.GetRecord(recordNumber, supportedFileType);
                        }
                        catch (YapDigiSMTCPFileNotSupportedException)
                        {
                            throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFileType.ToString());
                        }
                    }
            }
        }

        /// <summary>
        /// Get all records from the YapDigiSM500 Device. Only one record type (f.e. YapDigiAuthorizationFile).
        /// </summary>
        /// <param name="supportedFileType">Record type itself</param>
        /// <exception cref="YapDigiSMTCPFileNotSupportedException">if the record type is not supported by YapDigiSM500 Device</exception>
        /// <exception cref="YapDigiSM500ReadErrorException">if the YapDigiSM500 Device could not read all records</exception>
        /// <returns>List of YapDigiAbstractFile, returns all record of the specified file type</returns>
        public override List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            // Rejects allergen records, then passes every other type to the base class and maps
            // its "not supported" error to the SM500 exception.
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.YapDigiAllergenFile:

                    throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFileType.ToString());

                case 0:

                default:
                    {
                        try
                        {
                            return base.GetAllRecords(supportedFileType);
                        }
                        catch (YapDigiSMTCPFileNotSupportedException)
                        {
                            throw new YapDigiSM500FileNotSupportedException(DeviceName, supportedFileType.ToString());
                        }
                    }
            }
        }
    }
}
