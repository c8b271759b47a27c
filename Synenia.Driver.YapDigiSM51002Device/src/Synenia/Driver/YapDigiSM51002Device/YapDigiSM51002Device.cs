/*
 * Drives one scale model over TCP by sending and receiving framed records. Each public operation
 * maps the generic file type to a device record code and builds a frame: a command byte and that
 * code, followed by either an encoded payload or four packed record-number bytes. It exchanges the
 * frame through SendAndReceiveBytes and reads the status from the first byte of ReceivedBuffer.
 * Types it does not map are handed to the base class, and the base's not-supported exception is
 * rethrown as the model-specific one. PLU and print format records are split on the way out and
 * merged on the way in: nutrition data and nutrition print fields travel as separate records with
 * the same record number. EncodeJob and DecodeJob are instance state that each call overwrites
 * just before the transfer that uses them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using AllergenFileReading;
using AllergenFileWriting;
using DepartmentTotalReading;
using PrintFormatParsers;
using PrintFormatWriting;
using TotalsParsers;

namespace Synenia.Driver.YapDigiSM51002Device
{
    using Exceptions;
    using Enums;
    using YapDevice.Enums;
    using YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
    using YapDigiFiles;
    using YapDigiDevice.Jobs;
    using YapDigiFiles.CustomDataTypes.Enums;
    using YapDigiDevice;
    using YapDigiDevice.Enums;
    using YapDigiSMTCPDevice.Exceptions;
    using YapDigiSMTCPDevice;
    using YapDigiDevice.Exceptions;
    using YapDigiFiles.CustomDataTypes;

    /// <summary>
    /// Adds model-specific handling for allergen, nutrition, nutrition print format, total,
    /// transaction and specification records on top of the TCP base device, and delegates every
    /// other record type to the base.
    /// </summary>
    public class YapDigiSM51002Device : YapDigiSMTCPDevice, IDeviceWithSpecifications
    {
        /// <summary>
        /// Creates a new instance of the YapDigiSM51002Device.
        /// </summary>
        /// <param name="ipAddress">The IP address.</param>
        /// <param name="connectionType">Type of the connection.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSM51002Device(string ipAddress, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, connectionType)
        {
            // Both constructors set the same dot values and zero offsets, so a change here must be
            // copied to the other constructor too.
            this.DotsHorizontal = 8.0;
            this.DotsVertical = 8.0;

            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        /// <summary>
        /// Creates a new instance of the YapDigiSM51002Device
        /// </summary>
        /// <param name="ipAddress">The IP Address of the Price look up unit.</param>
        /// <param name="port">The connection port of the Price look up unit.</param>
        /// <param name="connectionType">Type of the connection.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiSM51002Device(string ipAddress, int port, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, port, connectionType)
        {
            this.DotsHorizontal = 8.0;
            this.DotsVertical = 8.0;

            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        /// <summary>
        /// Connect to the device.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Connect()
        {
            try
            {
                // The mutex wait is inside the try, so a connection failure from either this wait
                // or the base connect is translated, while any other exception passes through
                // unchanged.
                this.WaitForMutex();
                base.Connect();
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                // The new exception carries only the device name, so the caught exception's
                // details do not travel with it.
                throw new YapDigiSM51002ConnectionFailedException(this.DeviceName);
            }
        }

        /// <summary>
        /// Sends passed Record to the Device.
        /// </summary>
        /// <param name="supportedFile">The file which you want to upload.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SendRecord(YapDigiAbstractFile supportedFile)
        {
            // The code stays Unknown for PLU and plain print format files, which sends them
            // through base.SendRecord at the end after their side records have gone out.
            YapDigiSM51002SupportedFileTypes supportedFileType = YapDigiSM51002SupportedFileTypes.Unknown;
            YapDeviceSupportedFileTypes sfType = 0;
            // The type tests run in order and the first match wins, so each input is handled by
            // exactly one branch.
            if (supportedFile is YapDigiAllergenFile)
            {
                sfType = YapDeviceSupportedFileTypes.Allergen;
                supportedFileType = YapDigiSM51002SupportedFileTypes.AllergenFile;
                // EncodeJob is shared instance state. It is read by ProcessJob further down in
                // this same call, so it must be set before the frame is built.
                this.EncodeJob = new AllergenFileWriter(this);
            }
            else if (supportedFile is YapDigiFlexiNutritionPrintFormatFile)
            {
                sfType = YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat;
                supportedFileType = YapDigiSM51002SupportedFileTypes.FlexiNutritionPrintFormatFile;
                this.EncodeJob = new PrintFormatSerializer(this);
            }
            else if (supportedFile is YapDigiNutritionFile)
            {
                sfType = YapDeviceSupportedFileTypes.Nutrition;
                supportedFileType = YapDigiSM51002SupportedFileTypes.NutritionFile;
                this.EncodeJob = new Jobs.YapDigiSm51002EncodeNutritionTcpJob(this);
            }
            else if (supportedFile is YapDigiPLUFile)
            {
                var plu = supportedFile as YapDigiPLUFile;
                // A nutrition record is written only when the PLU carries one whose
                // NutritionNumber is above zero. The recursive call takes the nutrition branch,
                // and the PLU itself is then written by the base.
                if (plu.Nutritions != null && plu.Nutritions.NutritionNumber > 0)
                {
                    this.SendRecord(plu.Nutritions);
                }
            }
            else if (supportedFile is YapDigiPrintFormatFile)
            {
                // Fields are kept when their Fieldname text equals one of the names in the
                // nutrition field enum. Those fields go into a new flexi nutrition print format
                // that has the same print format number.
                String[] nutriFieldNames = Enum.GetNames(typeof(YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapNutritionPrintFormatFieldNames));
                var printFormat = supportedFile as YapDigiPrintFormatFile;
                var pr = new YapDigiFlexiNutritionPrintFormatFile();
                pr.PrintFormatNumber = printFormat.PrintFormatNumber;
                var fields = from x in printFormat.Fields
                             where nutriFieldNames.Any(y => y == x.Fieldname.ToString())
                             select x;
                pr.Fields.AddRange(fields);
                // The flexi record is sent only when at least one nutrition field matched. The
                // full print format is still passed to the base afterwards, with its field list
                // unchanged.
                if (pr.Fields.Count > 0)
                {
                    this.SendRecord(pr);
                }
            }

            if (supportedFileType != YapDigiSM51002SupportedFileTypes.Unknown)
            {
                // A flagged file is deleted rather than written. sfType was set in the same branch
                // as the device code, so it names the matching generic type.
                if (supportedFile.FlagForDeleting)
                {
                    this.DeleteRecord(supportedFile.RecordNumber, sfType);
                }
                else
                {
                    // The buffer has a fixed size of 0x3E800 (256000) bytes. The encoder writes
                    // from position 2 and advances bufferPosition, and only the first
                    // bufferPosition bytes are sent.
                    Byte[] sendBuffer = new Byte[0x3E800];
                    Int32 bufferPosition = 0;

                    sendBuffer[bufferPosition++] = (Byte)YapTcpCommandTypes.WriteRecord;
                    sendBuffer[bufferPosition++] = (Byte)supportedFileType;

                    // The encode job is passed both the buffer and the position by ref, so it may
                    // replace the array and must leave the position just past the last payload
                    // byte.
                    this.EncodeJob.ProcessJob(supportedFile, ref sendBuffer, ref bufferPosition);

                    try
                    {
                        this.SendAndReceiveBytes(sendBuffer, bufferPosition);

                        // This reads the first reply byte, so the reply must hold at least one
                        // byte. A 225 or a lone zero byte counts as a write error, 227 means the
                        // device ran out of memory, and any other value counts as success.
                        if ((this.ReceivedBuffer[0] == 225) || ((this.ReceivedBuffer.Count == 1) && (this.ReceivedBuffer[0] == 0)))
                        {
                            throw new YapDigiSM51002WriteErrorException(this.DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber);
                        }
                        else if (this.ReceivedBuffer[0] == 227)
                        {
                            throw new YapDigiSM51002OutOfMemoryException(this.DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber);
                        }
                    }
                    catch (YapDigiDeviceConnectionFailedException)
                    {
                        throw new YapDigiSM51002ConnectionFailedException(this.DeviceName);
                    }
                }

                // Returning here keeps handled types away from the base-class fallback below.
                return;
            }
            else
            {
                try
                {
                    // Only YapDigiSMTCPFileNotSupportedException is translated. Every other base
                    // exception reaches the caller as it is.
                    base.SendRecord(supportedFile);
                }
                catch (YapDigiSMTCPFileNotSupportedException)
                {
                    throw new YapDigiSM51002FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
                }
            }
        }

        /// <summary>
        /// Delete a Record.
        /// </summary>
        /// <param name="recordNumber">The number of the record.</param>
        /// <param name="supportedFileType">The supported file type.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeleteRecord(Int32 recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            // This generic-to-device mapping is repeated in DeleteAllRecords, GetRecord and
            // GetAllRecords, so a new type must be added to each one. PLU has no device code here,
            // and only GetAllRecords maps SpecificationFile.
            YapDigiSM51002SupportedFileTypes fileType = YapDigiSM51002SupportedFileTypes.Unknown;
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Allergen:
                    fileType = YapDigiSM51002SupportedFileTypes.AllergenFile;
                    break;

                case YapDeviceSupportedFileTypes.ClerkTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.ClerkTotalFile;
                    break;

                case YapDeviceSupportedFileTypes.DepartmentTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.DepartmentTotalFile;
                    break;

                case YapDeviceSupportedFileTypes.MainGroupTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.MainGroupTotalFile;
                    break;

                case YapDeviceSupportedFileTypes.Nutrition:
                    fileType = YapDigiSM51002SupportedFileTypes.NutritionFile;
                    break;

                case YapDeviceSupportedFileTypes.PLUTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.PLUTotalFile;
                    break;

                case YapDeviceSupportedFileTypes.PLUTransaction:
                    fileType = YapDigiSM51002SupportedFileTypes.PLUTransactionFile;
                    break;

                // Before the print format itself, the nutrition part stored under the same record
                // number is deleted. Any exception from that step, such as no data, is swallowed
                // so the main print format delete still runs.
                case YapDeviceSupportedFileTypes.PrintFormatFile:
                    try
                    {
                        this.DeleteRecord(recordNumber, YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat);
                    }
                    catch { }
                    // The print format is deleted with this class's own frame, not through the
                    // base.
                    fileType = YapDigiSM51002SupportedFileTypes.PrintFormatFile;
                    break;

                case YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat:
                    fileType = YapDigiSM51002SupportedFileTypes.FlexiNutritionPrintFormatFile;
                    break;

                // The delegated types leave fileType as Unknown, so no frame is sent by this
                // method after the base call.
                case YapDeviceSupportedFileTypes.Unknown:
                default:
                    try
                    {
                        base.DeleteRecord(recordNumber, supportedFileType);
                    }
                    catch (YapDigiSMTCPFileNotSupportedException)
                    {
                        throw new YapDigiSM51002FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                    }
                    break;
            }

            if (fileType != YapDigiSM51002SupportedFileTypes.Unknown)
            {
                // The frame is six bytes: command, device code, then the four bytes returned by
                // IntToBCD, copied in order.
                Byte[] sendBuffer = new Byte[6];
                Int32 bufferPosition = 0;

                sendBuffer[bufferPosition++] = (Byte)YapTcpCommandTypes.DeleteRecord;
                sendBuffer[bufferPosition++] = (Byte)fileType;
                Byte[] packedRecordNumber = IntToBCD(recordNumber, 4);
                sendBuffer[bufferPosition++] = packedRecordNumber[0];
                sendBuffer[bufferPosition++] = packedRecordNumber[1];
                sendBuffer[bufferPosition++] = packedRecordNumber[2];
                sendBuffer[bufferPosition++] = packedRecordNumber[3];

                try
                {
                    this.SendAndReceiveBytes(sendBuffer, bufferPosition);

                    // A 225 means the delete failed. A 226 or a lone zero byte means the record
                    // does not exist, and any other value counts as success.
                    if (this.ReceivedBuffer[0] == 225)
                    {
                        throw new YapDigiSM51002DeleteErrorException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                    }
                    else if ((this.ReceivedBuffer[0] == 226) || ((this.ReceivedBuffer.Count == 1) && (this.ReceivedBuffer[0] == 0)))
                    {
                        // The exception is built with the generic type name, not the device code.
                        throw new YapDigiSM51002NoDataException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                    }
                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    throw new YapDigiSM51002ConnectionFailedException(this.DeviceName);
                }
            }
        }

        /// <summary>
        /// Delete all Records.
        /// </summary>
        /// <param name="supportedFileType">The supported file type.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            YapDigiSM51002SupportedFileTypes fileType = YapDigiSM51002SupportedFileTypes.Unknown;
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Allergen:
                    fileType = YapDigiSM51002SupportedFileTypes.AllergenFile;
                    break;

                case YapDeviceSupportedFileTypes.ClerkTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.ClerkTotalFile;
                    break;

                case YapDeviceSupportedFileTypes.DepartmentTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.DepartmentTotalFile;
                    break;

                case YapDeviceSupportedFileTypes.MainGroupTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.MainGroupTotalFile;
                    break;

                case YapDeviceSupportedFileTypes.Nutrition:
                    fileType = YapDigiSM51002SupportedFileTypes.NutritionFile;
                    break;

                case YapDeviceSupportedFileTypes.PLUTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.PLUTotalFile;
                    break;

                case YapDeviceSupportedFileTypes.PLUTransaction:
                    fileType = YapDigiSM51002SupportedFileTypes.PLUTransactionFile;
                    break;

                case YapDeviceSupportedFileTypes.PrintFormatFile:
                    // Unlike DeleteRecord, this nested delete is not wrapped. If it fails, the
                    // exception stops the method before the print formats are cleared.
                    this.DeleteAllRecords(YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat);
                    fileType = YapDigiSM51002SupportedFileTypes.PrintFormatFile;
                    break;

                case YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat:
                    fileType = YapDigiSM51002SupportedFileTypes.FlexiNutritionPrintFormatFile;
                    break;

                case YapDeviceSupportedFileTypes.Unknown:
                default:
                    try
                    {
                        base.DeleteAllRecords(supportedFileType);
                    }
                    catch (YapDigiSMTCPFileNotSupportedException)
                    {
                        throw new YapDigiSM51002FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                    }
                    break;
            }

            if (fileType != YapDigiSM51002SupportedFileTypes.Unknown)
            {
                // The frame is two bytes, the command and the device code, with no record number.
                Byte[] sendBuffer = new Byte[2];
                Int32 bufferPosition = 0;

                sendBuffer[bufferPosition++] = (Byte)YapTcpCommandTypes.DeleteAllRecords;
                sendBuffer[bufferPosition++] = (Byte)fileType;

                try
                {
                    this.SendAndReceiveBytes(sendBuffer, bufferPosition);

                    // Only 225 is treated as a failure. A 226 or any other reply is accepted, so
                    // an empty store does not raise.
                    if (this.ReceivedBuffer[0] == 225)
                    {
                        throw new YapDigiSM51002DeleteErrorException(this.DeviceName, supportedFileType.ToString());
                    }
                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    throw new YapDigiSM51002ConnectionFailedException(this.DeviceName);
                }
            }
        }

        /// <summary>
        /// Gets an Record.
        /// </summary>
        /// <param name="recordNumber">The number of the record.</param>
        /// <param name="supportedFileType">The supported file type.</param>
        /// <returns>
        /// The YapDigiAbstractFile with the record data.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile GetRecord(Int32 recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            // The two side records below are fetched before the base call and attached to its
            // result afterwards.
            YapDigiSM51002SupportedFileTypes fileType = YapDigiSM51002SupportedFileTypes.Unknown;

            YapDigiFlexiNutritionPrintFormatFile flexiNutriPrintFormat = null;
            YapDigiNutritionFile nutrition = null;

            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Allergen:
                    fileType = YapDigiSM51002SupportedFileTypes.AllergenFile;
                    // DecodeJob is read after the reply arrives, so it has to be set before the
                    // request goes out.
                    this.DecodeJob = new AllergenFileReader(this);
                    break;

                case YapDeviceSupportedFileTypes.ClerkTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.ClerkTotalFile;
                    this.DecodeJob = new YapDigi.ClerkTotals.ClerkTotalDecodeJob(this);
                    break;

                case YapDeviceSupportedFileTypes.DepartmentTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.DepartmentTotalFile;
                    this.DecodeJob = new DepartmentTotalParser(this);
                    break;

                case YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat:
                    fileType = YapDigiSM51002SupportedFileTypes.FlexiNutritionPrintFormatFile;
                    this.DecodeJob = new PrintFormatFileParser(this);
                    break;

                case YapDeviceSupportedFileTypes.MainGroupTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.MainGroupTotalFile;
                    this.DecodeJob = new MainGroupTotalParser(this);
                    break;

                case YapDeviceSupportedFileTypes.Nutrition:
                    fileType = YapDigiSM51002SupportedFileTypes.NutritionFile;
                    this.DecodeJob = new NutritionFileReaders.NutritionJobProcessor(this);
                    break;

                // A PLU leaves fileType as Unknown, so the PLU itself is read by the base. First
                // its nutrition record with the same number is fetched, and any failure leaves
                // nutrition null and the PLU without nutrition data.
                case YapDeviceSupportedFileTypes.PLU:
                    try
                    {
                        nutrition = this.GetRecord(recordNumber, YapDeviceSupportedFileTypes.Nutrition) as YapDigiNutritionFile;
                    }
                    catch { }
                    break;

                case YapDeviceSupportedFileTypes.PLUTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.PLUTotalFile;
                    this.DecodeJob = new PluTotalJobs.PluTotalDecodeJob(this);
                    break;

                case YapDeviceSupportedFileTypes.PLUTransaction:
                    fileType = YapDigiSM51002SupportedFileTypes.PLUTransactionFile;
                    this.DecodeJob = new PluTransactions.PluTransactionDecodeJob(this);
                    break;

                // A print format works the same way. A missing or failing nutrition print format
                // leaves flexiNutriPrintFormat null, and the base print format comes back
                // unchanged.
                case YapDeviceSupportedFileTypes.PrintFormatFile:
                    try
                    {
                        flexiNutriPrintFormat = this.GetRecord(recordNumber, YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat) as YapDigiFlexiNutritionPrintFormatFile;
                    }
                    catch { }
                    break;

                case YapDeviceSupportedFileTypes.Unknown:
                default:
                    break;
            }

            if (fileType != YapDigiSM51002SupportedFileTypes.Unknown)
            {
                // The read request uses the same six-byte layout as the delete frame, with the
                // ReadRecord command in the first byte.
                Byte[] sendBuffer = new Byte[6];
                Int32 bufferPosition = 0;

                sendBuffer[bufferPosition++] = (Byte)YapTcpCommandTypes.ReadRecord;
                sendBuffer[bufferPosition++] = (Byte)fileType;
                Byte[] packedRecordNumber = IntToBCD(recordNumber, 4);
                sendBuffer[bufferPosition++] = packedRecordNumber[0];
                sendBuffer[bufferPosition++] = packedRecordNumber[1];
                sendBuffer[bufferPosition++] = packedRecordNumber[2];
                sendBuffer[bufferPosition++] = packedRecordNumber[3];

                try
                {
                    this.SendAndReceiveBytes(sendBuffer, bufferPosition);

                    // A 226 or a lone zero byte means no record, and 224 means a read error. Both
                    // are checked before any decoding.
                    if ((this.ReceivedBuffer[0] == 226) || ((this.ReceivedBuffer.Count == 1) && (this.ReceivedBuffer[0] == 0)))
                    {
                        throw new YapDigiSM51002NoDataException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                    }
                    else if (this.ReceivedBuffer[0] == 224)
                    {
                        throw new YapDigiSM51002ReadErrorException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                    }

                    // The whole reply, status byte included, is passed to the decode job selected
                    // above.
                    return this.DecodeJob.ProcessJob(this.ReceivedBuffer.ToArray());
                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    throw new YapDigiSM51002ConnectionFailedException(this.DeviceName);
                }
            }
            else
            {
                try
                {
                    YapDigiAbstractFile file = base.GetRecord(recordNumber, supportedFileType);

                    // The nutrition print fields are appended after the fields that the base
                    // decoded for the print format.
                    if (flexiNutriPrintFormat != null)
                    {
                        var pf = file as YapDigiPrintFormatFile;
                        pf.Fields.AddRange(flexiNutriPrintFormat.Fields);
                    }
                    else if (nutrition != null)
                    {
                        var pl = file as YapDigiPLUFile;
                        // The PLU gets the nutrition record fetched earlier, which has the same
                        // record number.
                        pl.Nutritions = nutrition;
                    }

                    return file;
                }
                catch (YapDigiSMTCPFileNotSupportedException)
                {
                    throw new YapDigiSM51002FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                }
            }
        }

        /// <summary>
        /// Gets all Records.
        /// </summary>
        /// <param name="supportedFileType">The supported file type.</param>
        /// <returns>
        /// An List with all Records.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            // The list starts empty and is replaced by the base result for delegated types,
            // including PLU and PrintFormatFile, which the merge steps below then extend.
            List<YapDigiAbstractFile> resultSet = new List<YapDigiAbstractFile>();

            YapDigiSM51002SupportedFileTypes fileType = YapDigiSM51002SupportedFileTypes.Unknown;
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Allergen:
                    fileType = YapDigiSM51002SupportedFileTypes.AllergenFile;
                    this.DecodeJob = new AllergenFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.ClerkTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.ClerkTotalFile;
                    this.DecodeJob = new YapDigi.ClerkTotals.ClerkTotalDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.DepartmentTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.DepartmentTotalFile;
                    this.DecodeJob = new DepartmentTotalParser(this);
                    break;
                case YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat:
                    fileType = YapDigiSM51002SupportedFileTypes.FlexiNutritionPrintFormatFile;
                    this.DecodeJob = new PrintFormatFileParser(this);
                    break;
                case YapDeviceSupportedFileTypes.MainGroupTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.MainGroupTotalFile;
                    this.DecodeJob = new MainGroupTotalParser(this);
                    break;
                case YapDeviceSupportedFileTypes.Nutrition:
                    fileType = YapDigiSM51002SupportedFileTypes.NutritionFile;
                    this.DecodeJob = new NutritionFileReaders.NutritionJobProcessor(this);
                    break;
                case YapDeviceSupportedFileTypes.PLUTotal:
                    fileType = YapDigiSM51002SupportedFileTypes.PLUTotalFile;
                    this.DecodeJob = new PluTotalJobs.PluTotalDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.PLUTransaction:
                    fileType = YapDigiSM51002SupportedFileTypes.PLUTransactionFile;
                    this.DecodeJob = new PluTransactions.PluTransactionDecodeJob(this);
                    break;
                // Only this method maps specification records, which is why GetSpecificationFile
                // reads them through here.
                case YapDeviceSupportedFileTypes.SpecificationFile:
                    fileType = YapDigiSM51002SupportedFileTypes.SpecificationFile;
                    this.DecodeJob = new Jobs.YapDigiSm51002DecodeSpecificationTcpJob(this);
                    break;
                // PLU and PrintFormatFile land here too, so the base reads them first and the
                // branches below enrich its list.
                case YapDeviceSupportedFileTypes.Unknown:
                default:
                    try
                    {
                        resultSet = base.GetAllRecords(supportedFileType);
                    }
                    catch (YapDigiSMTCPFileNotSupportedException)
                    {
                        throw new YapDigiSM51002FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
                    }
                    break;
            }

            if (supportedFileType == YapDeviceSupportedFileTypes.PLU)
            {
                // This recursive call reads every nutrition record through the device loop below,
                // one extra full transfer per PLU listing.
                var nutritions = this.GetAllRecords(YapDeviceSupportedFileTypes.Nutrition);

                // GroupJoin keeps every PLU in its original order, even one with no match. A PLU
                // gets the first nutrition whose NutritionNumber equals its RecordNumber, so PLU
                // 12 takes the nutrition record numbered 12, and without a match Nutritions is set
                // to null.
                resultSet = resultSet.GroupJoin(nutritions, plu => plu.RecordNumber, nutrition => nutrition.RecordNumber,
                            (plu, pluNutritions) =>
                {
                    (plu as YapDigiPLUFile).Nutritions = pluNutritions.Cast<YapDigiNutritionFile>().FirstOrDefault(x => x.NutritionNumber == plu.RecordNumber);
                    return plu;
                })
                .Cast<YapDigiAbstractFile>()
                .ToList<YapDigiAbstractFile>(); ;
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.PrintFormatFile)
            {
                var printFormatFlexiNutritionPrintFormats = this.GetAllRecords(YapDeviceSupportedFileTypes.FlexiNutritionPrintFormat);

                // Every flexi nutrition print format with the same RecordNumber adds all its
                // fields to the print format. A print format with no match keeps its fields
                // unchanged.
                resultSet = resultSet.GroupJoin(printFormatFlexiNutritionPrintFormats, printFormat => printFormat.RecordNumber, flexiNutritionPrintFormat => flexiNutritionPrintFormat.RecordNumber,
                            (printFormat, printFormatFlexiNutritionPrintFormats) =>
                {
                    (printFormat as YapDigiPrintFormatFile).Fields.AddRange(printFormatFlexiNutritionPrintFormats
                        .Cast<YapDigiFlexiNutritionPrintFormatFile>().SelectMany(x => x.Fields).ToList());
                    return printFormat;
                })
                .Cast<YapDigiAbstractFile>()
                .ToList<YapDigiAbstractFile>(); ;
            }
            else if (fileType != YapDigiSM51002SupportedFileTypes.Unknown)
            {
                Byte[] sendBuffer = new Byte[6];
                Int32 bufferPosition = 0;

                // The buffer is seeded with four zero bytes so the first request carries a zero
                // cursor. Each later request copies the first four bytes of the previous reply
                // into request bytes 2 to 5.
                base.ReceivedBuffer = new List<Byte>();
                base.ReceivedBuffer.Add(0);
                base.ReceivedBuffer.Add(0);
                base.ReceivedBuffer.Add(0);
                base.ReceivedBuffer.Add(0);
                try
                {
                    // Requests repeat until a reply starts with 226 or is a single zero byte. A 224
                    // reply throws, and every record gathered so far is discarded.
                    do
                    {
                        // The position is reset on every pass, so the same six-byte array is
                        // rewritten in place for each request.
                        bufferPosition = 0;
                        sendBuffer[bufferPosition++] = (Byte)YapTcpCommandTypes.ReadAllRecords;
                        sendBuffer[bufferPosition++] = (Byte)fileType;
                        // These reads take bytes from the reply just received, so each reply that
                        // does not end the loop must be at least four bytes long.
                        sendBuffer[bufferPosition++] = this.ReceivedBuffer[0];
                        sendBuffer[bufferPosition++] = this.ReceivedBuffer[1];
                        sendBuffer[bufferPosition++] = this.ReceivedBuffer[2];
                        sendBuffer[bufferPosition++] = this.ReceivedBuffer[3];

                        this.SendAndReceiveBytes(sendBuffer, bufferPosition);

                        if (this.ReceivedBuffer[0] == 224)
                        {
                            throw new YapDigiSM51002ReadErrorException(this.DeviceName, supportedFileType.ToString());
                        }
                        else if ((this.ReceivedBuffer[0] != 226) && ((this.ReceivedBuffer.Count != 1) || (this.ReceivedBuffer[0] != 0)))
                        {
                            // The decode job may return null for a reply, and such a reply adds
                            // nothing to the list while the loop carries on.
                            YapDigiAbstractFile result = this.DecodeJob.ProcessJob(this.ReceivedBuffer.ToArray());
                            if (result != null)
                            {
                                resultSet.Add(result);
                            }
                        }
                    } while (!(this.ReceivedBuffer[0] == 226) && !((this.ReceivedBuffer.Count == 1) && (this.ReceivedBuffer[0] == 0)));
                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    // A connection failure mid-loop also discards the records already collected,
                    // because resultSet is never returned.
                    throw new YapDigiSM51002ConnectionFailedException(this.DeviceName);
                }
            }

            // Delegated types return the base list, merged types return the joined list, and
            // device-read types return what the loop collected.
            return resultSet;
        }

        /// <summary>
        /// Calculates the necessary font sizes for the YapDigiSM51002Device.
        /// </summary>
        /// <param name="field">The print format field.</param>
        /// <param name="fontSize">The font size.</param>
        /// <returns>
        /// The YapDigiFontSize Object with the font structure.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override YapDigiFontSize CalculateFontSize(YapDigiPrintFormatField field, YapFontSizeTypes fontSize)
        {
            // The table is rebuilt and FontSizes is replaced on every call, so any entries stored
            // there by other code are dropped.
            this.FontSizes = new Hashtable();
            this.FontSizes.Add(YapFontSizeTypes.Font5, new YapDigiFontSize(YapFontSizeTypes.Font5, 5, 8, 3, 1, 4));
            this.FontSizes.Add(YapFontSizeTypes.Font6, new YapDigiFontSize(YapFontSizeTypes.Font6, 6, 11, 2, 0, 4));
            this.FontSizes.Add(YapFontSizeTypes.Font7, new YapDigiFontSize(YapFontSizeTypes.Font7, 7, 12, 1, 0, 3));
            this.FontSizes.Add(YapFontSizeTypes.Font9, new YapDigiFontSize(YapFontSizeTypes.Font9, 7, 16, 1, 0, 5));
            this.FontSizes.Add(YapFontSizeTypes.Font13, new YapDigiFontSize(YapFontSizeTypes.Font13, 9, 22, 7, 5, 6));
            this.FontSizes.Add(YapFontSizeTypes.Font14, new YapDigiFontSize(YapFontSizeTypes.Font14, 10, 16, 6, 4, 6));
            this.FontSizes.Add(YapFontSizeTypes.Font17, new YapDigiFontSize(YapFontSizeTypes.Font17, 12, 22, 4, 1, 6));
            this.FontSizes.Add(YapFontSizeTypes.Font18, new YapDigiFontSize(YapFontSizeTypes.Font18, 14, 25, 4, 0, 5));
            this.FontSizes.Add(YapFontSizeTypes.Font19, new YapDigiFontSize(YapFontSizeTypes.Font19, 14, 31, 2, 0, 13));
            this.FontSizes.Add(YapFontSizeTypes.Font20, new YapDigiFontSize(YapFontSizeTypes.Font20, 18, 42, 14, 10, 11));

            // The Hashtable indexer gives null for a missing key, so a font size not listed above,
            // such as Font8, makes this method return null.
            return this.FontSizes[fontSize] as YapDigiFontSize;
        }

        /// <summary>
        /// Loads all device specifications into the Specifications Cache
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSpecifications()
        {
            // The specification record is read through GetAllRecords with the specification decode
            // job, so the connection must already be open.
            var specificationFile = this.GetSpecificationFile();

            foreach (YapDigiSpecificationField field in specificationFile.SpecificationFields)
            {
                // Each value is stored under the text form of its specification number, so number
                // 3 becomes key "3".
                base.Specifications.Set(field.SpecificationNumber.ToString(), field.SpecificationValue);
            }
        }

        /// <summary>
        /// Gets the specification file from a given device.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private YapDigiSpecificationFile GetSpecificationFile()
        {
            List<YapDigiAbstractFile> res = this.GetAllRecords(YapDeviceSupportedFileTypes.SpecificationFile);
            // Only the first specification file in the reply list is used, and null is returned
            // when none was decoded.
            return res.OfType<YapDigiSpecificationFile>().FirstOrDefault();
        }
    }
}
