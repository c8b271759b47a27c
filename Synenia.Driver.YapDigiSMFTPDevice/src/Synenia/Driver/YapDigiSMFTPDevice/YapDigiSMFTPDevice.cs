/*
 * Drives a scale-type device over FTP. Records are encoded into CSV-named files and uploaded, and
 * downloaded files are decoded line by line back into records. Deletion works either by uploading
 * delete records or by removing the whole file over FTP. SetEncodeJob and SetDecodeJob pick the
 * codec for a type and, through SetFtpFileName, set the shared FtpFileName that the next SendData,
 * GetData or DeleteFile uses, so each encode must sit right before its transfer. PLUs and print
 * formats are split into dependent records on upload and joined back by record number on download,
 * and images in numbered parts are stitched vertically.
 */
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapFtpClient;
using Synenia.Driver.YapFtpClient.Enums;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Synenia.Driver.YapDigiSMFTPDevice.Exceptions;
using Synenia.Driver.YapFtpClient.Exceptions;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.JobProcessors;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using DepartmentImport;
using ImageImport;
using IngredientImport;
using LogoImport;
using MainGroupImport;
using NutritionImport;
using PasswordImport;
using PluImport;
using PresetKeyImport;
using Printing.FormatFileReading;
using Printing.FieldReadingA;
using Printing.PlaceFileReading;
using Printing.ScaleDataReading;
using Printing.MessageFileReading;
using Printing.SequenceFileReading;
using SlaughterhouseParsing;
using SpecialMessageParsing;
using SpecificationParsing;
using StorageTemperatureParsing;
using SystemParsing;
using TaxFileReading;
using TextFileReading;
using BreedFileReading;
using TraceabilityFileReading;
using KindFileReading;
using DepartmentExport;
using ImageExport;
using IngredientExport;
using LogoExport;
using NutritionLabelExport;
using PasswordExport;
using PluExport;
using PresetKeyExport;
using Printing.FormatFileWriting;
using Printing.FieldWritingA;
using ProductionPlaceFileWriting;
using Printing.MessageFileWriting;
using Printing.SequenceFileWriting;
using ShopNameWriting;
using SlaughterhouseWriting;
using SpecialMessageWriting;
using SpecificationWriting;
using StorageTemperatureWriting;
using SystemDateFileWriting;
using TaxFileWriting;
using TextFileWriting;
using BreedFileWriting;
using CategoryFileWriting;
using TraceabilityExport;
using KindFileWriting;
using MainGroupExport;
using CategoryFileReading;
using ShopNameParsing;

namespace Synenia.Driver.YapDigiSMFTPDevice {
    /// <summary>
    /// Fills the codec slots EncodeJob and DecodeJob and the FtpFileName inherited from
    /// YapDigiAbstractDevice for each record type. Every transfer depends on the values set by the
    /// codec call just before it, and the recursive calls inside the send, delete and read methods
    /// overwrite both. Calls on one instance must therefore not overlap.
    /// </summary>
    public class YapDigiSMFTPDevice : YapDigiAbstractDevice, IDeviceWithSpecifications {
        #region Properties

        /// <summary>
        /// EncodingCharacters is the code page that GetAllRecords uses to read downloaded files.
        /// The dot offsets start at zero and both dot scales at 8.0. Every constructor except the
        /// forwarding one repeats these values.
        /// </summary>
        public YapDigiSMFTPDevice(string ipAddress, YapDeviceConnectionTypes connectionType) : base(ipAddress, connectionType) {
            // Inicializáló blokk.
            EncodingCharacters = YapEncodingTypes.CentralEurpean;
            // Only this overload sets both FtpPort and Port to 21, the standard FTP port, because
            // it takes no port argument; the others leave the ports to the base constructor or to
            // the caller.
            FtpPort = 21;
            Port = 21;
            OffsetDotsHorizontal = 0;
            OffsetDotsVertical = 0;
            DotsHorizontal = 8.0;
            DotsVertical = 8.0;
        }

        /// <summary>
        /// The control port comes from the caller, and FtpPort is whatever the base constructor
        /// sets for this overload.
        /// </summary>
        public YapDigiSMFTPDevice(string ipAddress, int port, YapDeviceConnectionTypes connectionType) : base(ipAddress, port, connectionType) {
            // Inicializáló blokk.
            EncodingCharacters = YapEncodingTypes.CentralEurpean;
            OffsetDotsHorizontal = 0;
            OffsetDotsVertical = 0;
            DotsHorizontal = 8.0;
            DotsVertical = 8.0;
        }

        /// <summary>
        /// Passes both the control port and the FTP port to the base. The settings that follow
        /// match those of the other constructors.
        /// </summary>
        public YapDigiSMFTPDevice(string ipAddress, int port, int ftpPort, YapDeviceConnectionTypes connectionType) : base(ipAddress, port, ftpPort, connectionType) {
            // Inicializáló blokk.
            EncodingCharacters = YapEncodingTypes.CentralEurpean;
            OffsetDotsHorizontal = 0;
            OffsetDotsVertical = 0;
            DotsHorizontal = 8.0;
            DotsVertical = 8.0;
        }

        /// <summary>
        /// Takes the same parameters as the overload above in a different order and forwards
        /// through this(...), so that overload's setup runs and nothing needs to be repeated here.
        /// </summary>
        public YapDigiSMFTPDevice(string ipAddress, int port, YapDeviceConnectionTypes connectionType, int ftpPort) : this(ipAddress, port, ftpPort, connectionType) {
        }

        /// <summary>
        /// Takes an FTP port but no control port, so Port is left to the base constructor.
        /// </summary>
        public YapDigiSMFTPDevice(string ipAddress, YapDeviceConnectionTypes connectionType, int ftpPort) : base(ipAddress, connectionType, ftpPort) {
            // Inicializáló blokk.
            EncodingCharacters = YapEncodingTypes.CentralEurpean;
            OffsetDotsHorizontal = 0;
            OffsetDotsVertical = 0;
            DotsHorizontal = 8.0;
            DotsVertical = 8.0;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Builds a new active-mode FTP client on every call, copying the timeouts and the
        /// active-mode port range, address, auto-detection flag and external-address URL from this
        /// device. It then hands over to base.Connect. WaitForMutex runs before FtpClient is
        /// replaced, so the swap happens after that wait.
        /// </summary>
        public override void Connect() {
            try {
                base.WaitForMutex();
                // If FtpUsername or FtpPassword is null or empty, a built-in default is used in
                // its place, so an unset credential still yields a client.
                FtpClient = new YapNetFtpClient(DeviceIPAddress, FtpPort, string.IsNullOrEmpty(FtpUsername) ? "admin" : FtpUsername, string.IsNullOrEmpty(FtpPassword) ? "admin" : FtpPassword) {
                    FtpMode = YapFtpModes.Active,
                    AllowRandomDataPort = ForceRandomFtpActiveModePort,
                    ActiveModeMinPort = FtpActiveModeMinPort,
                    ActiveModeMaxPort = FtpActiveModeMaxPort,
                    ActiveModeIPAddress = FtpActiveModeIPAddress,
                    ActiveModeIPAddressAutoMode = FtpActiveModeIPAddressAutoMode,
                    ActiveModeGetExternalIPAddressUrl = FtpActiveModeGetExternalIPAddressUrl,
                    ReadTimeOut = ReadTimeOut,
                    WriteTimeOut = WriteTimeOut,
                    ConnectionTimeOut = ConnectionTimeOut
                };
                // FtpClient is assigned before base.Connect runs, so whatever the base does with
                // the client sees the one built here.
                base.Connect();
            }
            catch (YapDigiDeviceConnectionFailedException) {
                // Only YapDigiDeviceConnectionFailedException from the base is translated into the
                // SM FTP variant carrying the device name. The original exception is not attached,
                // and any other exception type propagates unchanged.
                throw new YapDigiSMFTPConnectionFailedException(base.DeviceName);
            }
        }

        /// <summary>
        /// Uploads one record. Encoding runs before the try block, so an unsupported type raises
        /// YapDigiSMFTPFileNotSupportedException from SetEncodeJob without being wrapped.
        /// SetEncodeJob also sets FtpFileName for the record's type. The nested DeleteRecord and
        /// SendRecord calls reset that name, so each branch sends its stream either before those
        /// calls or after calls that set the same type's name again.
        /// </summary>
        public override void SendRecord(YapDigiAbstractFile supportedFile) {
            #region Do checking the supported file type

            // This stream holds only this record's encoding. The nested calls build their own
            // streams, so they never append to it.
            var stream = new MemoryStream();
            SetEncodeJob(supportedFile);
            base.EncodeJob.ProcessJob(supportedFile, stream);

            // Inside this block, FTP client connection failures become
            // YapDigiSMFTPConnectionFailedException. Anything else, including exceptions already
            // thrown and wrapped by the nested calls, becomes a write error naming the record type
            // and number.
            try {
                // Every field is stamped with its parent's PrintFormatNumber before upload. For
                // example, format 12 with three fields sends three fields, each carrying 12.
                if (supportedFile is YapDigiPrintFormatFile) {
                    var printFormat = supportedFile as YapDigiPrintFormatFile;
                    var printFormatFieldsList = new List<YapDigiAbstractFile>();
                    printFormat.Fields.ForEach(field => {
                        field.PrintFormatNumber = printFormat.PrintFormatNumber;
                        printFormatFieldsList.Add(field);
                    });

                    // The stored format is removed first, and a failure of that delete is ignored.
                    // DeleteRecord encodes a print format record, so FtpFileName still points at
                    // the print format file when the new format is sent.
                    try {
                        this.DeleteRecord(printFormat.PrintFormatNumber, YapDeviceSupportedFileTypes.PrintFormat);
                    }
                    catch { }
                    // The stream contains only the format itself; its fields are not part of it.
                    base.FtpClient.SendData(stream, base.FtpFileName);
                    // The fields go up after their format, through SendAllRecords, which encodes
                    // them as print format fields under their own file name.
                    this.SendAllRecords(printFormatFieldsList);
                }
                else if (supportedFile is YapDigiPLUFile) {
                    // The PLU itself is sent first. Its stale dependents are then removed and the
                    // ones it carries are sent again. Each delete ignores its own failure, so a
                    // missing dependent on the device does not stop the upload.
                    base.FtpClient.SendData(stream, base.FtpFileName);
                    var plu = supportedFile as YapDigiPLUFile;
                    try {
                        this.DeleteRecord(plu.PLUNumber, YapDeviceSupportedFileTypes.Ingredient); // A felesleges alkatrészek törlése.
                    }
                    catch { }
                    try {
                        this.DeleteRecord(plu.PLUNumber, YapDeviceSupportedFileTypes.SpecialMessages); // A felesleges speciál mondók törlése.
                    }
                    catch { }
                    try {
                        // This delete is keyed by the nutrition record's own number, not by the
                        // PLU number.
                        this.DeleteRecord(plu.Nutritions.NutritionNumber, YapDeviceSupportedFileTypes.Nutrition); // A felesleges tápértékek törlése.
                    }
                    catch { }
                    // Dependents are sent only when present. An empty ingredient or special
                    // message list, or a nutrition number of zero or below, leaves the device
                    // without that dependent after the deletes above.
                    if (plu.Ingredients.Count > 0) {
                        var pluIngredient = new YapDigiIngredientFile(plu.PLUNumber, false);
                        pluIngredient.IngredientNames.AddRange(plu.Ingredients);
                        // The recursive SendRecord encodes an ingredient record and so switches
                        // FtpFileName to the ingredient file. This is harmless here because the
                        // PLU was already sent.
                        this.SendRecord(pluIngredient);
                    }
                    if (plu.SpecialMessages.Count > 0) {
                        var pluSpecialMessage = new YapDigiSpecialMessageFile(plu.PLUNumber, false);
                        pluSpecialMessage.SpecialMessageNames.AddRange(plu.SpecialMessages);
                        this.SendRecord(pluSpecialMessage);
                    }
                    if (plu.Nutritions.NutritionNumber > 0) {
                        // The nutrition record is sent as the PLU holds it, through the same
                        // method, so it takes the plain-overwrite branch.
                        this.SendRecord(plu.Nutritions);
                    }
                }
                else if (supportedFile is YapDigiImageFile) {
                    // Deleting first clears the base image and its numbered sub-parts (see
                    // DeleteRecord). Otherwise parts left from an earlier, taller image with the
                    // same number could be stitched onto the new one by GetAllRecords.
                    try {
                        this.DeleteRecord(supportedFile.RecordNumber, YapDeviceSupportedFileTypes.Image);
                    }
                    catch { }
                    // DeleteRecord re-encoded an image record, so FtpFileName again names the
                    // image file when this stream is sent.
                    base.FtpClient.SendData(stream, base.FtpFileName);
                }
                else if (supportedFile is YapDigiTextFile) {
                    try { // Mivel a többsoros szöveg nem azonnali törlést végez letárolt szöveget,
                          // mint alap értelmezés szerint, ezért csak lerakja a növekvő texttömbök sorrendjében.
                        this.DeleteRecord(supportedFile.RecordNumber, YapDeviceSupportedFileTypes.Text);
                    }
                    catch { }
                    // The delete's failure is ignored, and the new text goes out under the text
                    // file name that DeleteRecord has just set again.
                    base.FtpClient.SendData(stream, base.FtpFileName);
                }
                else {
                    // Every other supported type is a plain overwrite with no cleanup step before
                    // or after.
                    base.FtpClient.SendData(stream, base.FtpFileName);
                }
            }
            catch (YapFtpClientConnectionFailedException ex) { throw new YapDigiSMFTPConnectionFailedException(this.DeviceName, ex); }
            catch (Exception ex) { throw new YapDigiSMFTPWriteErrorException(this.DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber, ex); }

            #endregion Do checking the supported file type
        }

        /// <summary>
        /// Uploads a list in two phases. First, every record is encoded into one shared stream
        /// while its dependents and cleanup records are sorted into the lists below; a failure here
        /// stops before anything is transferred. Then the ordered transfers run. The whole stream
        /// is sent under the FtpFileName set for the last record encoded, so the list is expected
        /// to hold records of one type. The recursive calls receive dependents, print format fields
        /// or records built by GetSupportedFileForDeleting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SendAllRecords(List<YapDigiAbstractFile> supportedFileList) {
            // These four lists hold new dependent records that are uploaded after the main file,
            // each list in its own recursive call.
            var ingredientsList = new List<YapDigiAbstractFile>();
            var specialMessagesList = new List<YapDigiAbstractFile>();
            var storageTemperaturesList = new List<YapDigiAbstractFile>();
            var nutritionList = new List<YapDigiAbstractFile>();
            // This list holds print format records built for deletion, uploaded ahead of the main
            // file.
            var forDeletePrintFormatsList = new List<YapDigiAbstractFile>();
            var printFormatFieldsList = new List<YapDigiAbstractFile>();
            var imagesList = new List<YapDigiAbstractFile>();

            // Gets one cleanup record per PLU for each dependent type, even when the PLU carries
            // none of that dependent. A PLU that drops its ingredients therefore still loses the
            // old ones on the device.
            var forDeleteIngredients = new List<YapDigiAbstractFile>();
            var forDeleteSpecialMessages = new List<YapDigiAbstractFile>();
            var forDeleteStorageTemperatures = new List<YapDigiAbstractFile>();
            var forDeleteNutritions = new List<YapDigiAbstractFile>();
            var forDeleteTexts = new List<YapDigiAbstractFile>();

            // Every record in the list is appended to this single stream, which is sent in one
            // SendData call.
            var memoryStream = new MemoryStream();

            supportedFileList.ForEach(supportedFile => {
                // Any failure while classifying or encoding is wrapped with the failing record's
                // type and number and thrown out of ForEach, which ends the loop. No transfer has
                // happened at that point.
                try {
                    #region Do checking the films by object type

                    if (supportedFile is YapDigiPrintFormatFile) {
                        var printFormat = supportedFile as YapDigiPrintFormatFile;
                        // As in SendRecord, each field takes its parent's number and waits in
                        // printFormatFieldsList until the formats themselves are uploaded.
                        printFormat.Fields.ForEach(field => {
                            field.PrintFormatNumber = printFormat.PrintFormatNumber;
                            printFormatFieldsList.Add(field);
                        });

                        // Only a format whose FlagForDeleting is false queues a delete for its
                        // number. That delete is uploaded before the main stream that contains the
                        // new format.
                        if (printFormat.FlagForDeleting == false) {
                            forDeletePrintFormatsList.Add(new YapDigiPrintFormatFile(printFormat.PrintFormatNumber, true));
                        }
                    }
                    else if (supportedFile is YapDigiPLUFile) {
                        var plu = supportedFile as YapDigiPLUFile;
                        // Cleanup is queued for all four dependent types, each keyed by the PLU
                        // number. Storage temperature and nutrition are included whatever the PLU
                        // carries.
                        forDeleteIngredients.Add(GetSupportedFileForDeleting(plu.PLUNumber, YapDeviceSupportedFileTypes.Ingredient)); // A felesleges alkatrészek törlése.
                        forDeleteSpecialMessages.Add(GetSupportedFileForDeleting(plu.PLUNumber, YapDeviceSupportedFileTypes.SpecialMessages)); // A felesleges speciál mondók törlése.
                        forDeleteStorageTemperatures.Add(GetSupportedFileForDeleting(plu.PLUNumber, YapDeviceSupportedFileTypes.StorageTemperature)); // A felesleges tárolási hőfok limitek törlése.
                        forDeleteNutritions.Add(GetSupportedFileForDeleting(plu.PLUNumber, YapDeviceSupportedFileTypes.Nutrition)); // A felesleges táplálkozási limitek törlése.
                        if (plu.Ingredients.Count > 0) {
                            var pluIngredient = new YapDigiIngredientFile(plu.PLUNumber, false);
                            pluIngredient.IngredientNames.AddRange(plu.Ingredients);
                            ingredientsList.Add(pluIngredient);
                        }
                        if (plu.SpecialMessages.Count > 0) {
                            var pluSpecialMessage = new YapDigiSpecialMessageFile(plu.PLUNumber, false);
                            pluSpecialMessage.SpecialMessageNames.AddRange(plu.SpecialMessages);
                            specialMessagesList.Add(pluSpecialMessage);
                        }
                        // A storage temperature record is built only when at least one limit lies
                        // inside the bounds: the first limit above -126 or the second below 126.
                        // For example, limits -5 and 130 pass the first test and are written as
                        // the texts "-5" and "130". Limits -126 and 126 produce no record, so the
                        // PLU gets only the cleanup delete.
                        if (plu.StorageTemperatureFirstLimit > -126 ||
                            plu.StorageTemperatureSecondLimit < 126) {
                            // GetAllRecords reads the first text back as the first limit and the
                            // second as the second, so the order of the two entries matters. Both
                            // are written in the large font size.
                            var pluStorageTemperature = new YapDigiStorageTemperatureFile() {
                                TemperatureNumber = plu.PLUNumber,
                                TemperatureNames = new List<YapDigiDeviceString> {
                                    new YapDigiDeviceString(plu.StorageTemperatureFirstLimit.ToString(), YapFontSizeTypes.Large),
                                    new YapDigiDeviceString(plu.StorageTemperatureSecondLimit.ToString(), YapFontSizeTypes.Large)
                                }
                            };
                            storageTemperaturesList.Add(pluStorageTemperature);
                        }
                        // The nutrition record is queued as the PLU holds it, and only for a
                        // positive NutritionNumber.
                        if (plu.Nutritions.NutritionNumber > 0) {
                            nutritionList.Add(plu.Nutritions);
                        }
                    }
                    else if (supportedFile is YapDigiImageFile) {
                        // Only the number of this copy is used later: it drives one DeleteRecord
                        // call per image before the upload. The image itself is still encoded into
                        // the main stream below.
                        imagesList.Add(new YapDigiImageFile(supportedFile.RecordNumber, true));
                    }
                    else if (supportedFile is YapDigiTextFile) {
                        // Only a text that is not already flagged for deleting queues a cleanup. A
                        // text that is itself a deletion goes straight into the stream.
                        if (supportedFile.FlagForDeleting == false) {
                            forDeleteTexts.Add(
                                GetSupportedFileForDeleting(supportedFile.RecordNumber, YapDeviceSupportedFileTypes.Text));
                        }
                    }
                    #endregion Do checking the films by object type

                    // SetEncodeJob runs for each record, so every record gets the writer for its
                    // own type, and FtpFileName ends up as the last record's file name.
                    SetEncodeJob(supportedFile);
                    base.EncodeJob.ProcessJob(supportedFile, memoryStream);
                }
                catch (YapFtpClientConnectionFailedException ex) { throw new YapDigiSMFTPConnectionFailedException(this.DeviceName, ex); }
                catch (Exception ex) { throw new YapDigiSMFTPWriteErrorException(base.DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber, ex); }
            });

            // The steps below run in a fixed order: delete old print formats, texts and images, upload the
            // main file, then the print format fields, then delete the PLU dependents, then send
            // the new dependents. Sending the dependents before their deletes would wipe them.
            try {
                #region Do forwarding the list to the device

                if (forDeletePrintFormatsList.Any()) {
                    // The recursive calls below set FtpFileName again. These calls run before
                    // the main SendData, and they encode the same file type as the list, so the
                    // name is still correct when the main file is sent.
                    this.SendAllRecords(forDeletePrintFormatsList);
                }
                if (forDeleteTexts.Any()) { // A törlést mindig a letárolt szöveg miatt a törlendő szövegre kell elvégezni.
                    this.SendAllRecords(forDeleteTexts);
                }
                // Each image is deleted by number before the new stream is sent, ignoring
                // failures, and DeleteRecord also removes the numbered sub-images. These calls
                // reset FtpFileName to the image file name, which matches the list's type.
                if (imagesList.Any()) {
                    imagesList.ForEach(image => {
                        try {
                            this.DeleteRecord(image.RecordNumber, YapDeviceSupportedFileTypes.Image);
                        }
                        catch { }
                    });
                }
                // This is the main upload. A failure here, or in any later unguarded step, is
                // wrapped as a write error naming the type of the first list entry, without a
                // record number.
                base.FtpClient.SendData(memoryStream, base.FtpFileName);
                // Fields are sent only after the main file that contains their formats. Before the
                // formats arrive, the fields' parent records would be the old ones or the deleted
                // ones.
                if (printFormatFieldsList.Any()) {
                    this.SendAllRecords(printFormatFieldsList);
                }
                // Each cleanup batch is tried on its own and its failure ignored, so a missing
                // dependent on the device does not stop the following batches or the new
                // dependents.
                if (forDeleteIngredients.Any()) {
                    try {
                        this.SendAllRecords(forDeleteIngredients);
                    }
                    catch { }
                }
                if (forDeleteSpecialMessages.Any()) {
                    try {
                        this.SendAllRecords(forDeleteSpecialMessages);
                    }
                    catch { }
                }
                if (forDeleteStorageTemperatures.Any()) {
                    try {
                        this.SendAllRecords(forDeleteStorageTemperatures);
                    }
                    catch { }
                }
                if (forDeleteNutritions.Any()) {
                    try {
                        this.SendAllRecords(forDeleteNutritions);
                    }
                    catch { }
                }
                // Uploads of new dependents are not guarded. A failure ends the call after the
                // main file has already been sent, and the catch below wraps that failure again.
                if (ingredientsList.Any()) {
                    this.SendAllRecords(ingredientsList);
                }
                if (specialMessagesList.Any()) {
                    this.SendAllRecords(specialMessagesList);
                }
                if (storageTemperaturesList.Any()) {
                    this.SendAllRecords(storageTemperaturesList);
                }
                if (nutritionList.Any()) {
                    this.SendAllRecords(nutritionList);
                }
                #endregion Do forwarding the list to the device
            }
            catch (YapFtpClientConnectionFailedException ex) { throw new YapDigiSMFTPConnectionFailedException(this.DeviceName, ex); }
            catch (Exception ex) { throw new YapDigiSMFTPWriteErrorException(base.DeviceName, supportedFileList[0].GetType().Name, ex); }
        }

        /// <summary>
        /// Builds the delete record for the type with GetSupportedFileForDeleting, encodes it,
        /// which also sets the send file name, and uploads it. Encoding happens outside the try
        /// block. Unsupported types therefore raise YapDigiSMFTPFileNotSupportedException
        /// unwrapped, either from GetSupportedFileForDeleting or from SetEncodeJob for types that
        /// have a delete record but no writer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType) {
            var stream = new MemoryStream();
            var supportedFile = GetSupportedFileForDeleting(recordNumber, supportedFileType);
            SetEncodeJob(supportedFile);
            base.EncodeJob.ProcessJob(supportedFile, stream);

            // Failures inside the image scan and the PLU cascade are caught locally and never
            // reach the handlers of this block. Other connection failures become connection
            // exceptions, and other errors become a delete error with the type and record number.
            try {
                switch (supportedFileType) {
                    case YapDeviceSupportedFileTypes.Image:
                        // The base record is deleted first, with no sub number set. Delete records
                        // for sub numbers 1 to 99 follow in order, and the first upload that
                        // throws ends the scan.
                        base.FtpClient.SendData(stream, base.FtpFileName);
                        for (int imageIndex = 1; imageIndex < 100; imageIndex++) {
                            // Each pass uses a new stream and a new delete record, so only that
                            // one sub number is encoded and sent.
                            stream = new MemoryStream();
                            supportedFile = GetSupportedFileForDeleting(recordNumber, supportedFileType);
                            (supportedFile as YapDigiImageFile).ImageSubNumber = imageIndex;
                            SetEncodeJob(supportedFile);
                            base.EncodeJob.ProcessJob(supportedFile, stream);
                            try {
                                base.FtpClient.SendData(stream, base.FtpFileName);
                            }
                            catch {
                                break;
                            }
                        }
                        // This break leaves the switch. The one inside the catch only leaves the
                        // sub-number loop.
                        break;
                    // A PLU delete cascades to its four dependent types by the same number, and
                    // each one ignores its own failure. The nested calls reset FtpFileName, which
                    // is harmless because the PLU upload has already happened.
                    case YapDeviceSupportedFileTypes.PLU:
                        base.FtpClient.SendData(stream, base.FtpFileName);
                        try {
                            this.DeleteRecord(recordNumber, YapDeviceSupportedFileTypes.Ingredient); // A felesleges alkatrészek törlése.
                        }
                        catch { }
                        try {
                            this.DeleteRecord(recordNumber, YapDeviceSupportedFileTypes.SpecialMessages); // A felesleges speciál mondók törlése.
                        }
                        catch { }
                        try {
                            this.DeleteRecord(recordNumber, YapDeviceSupportedFileTypes.StorageTemperature); // A felesleges tárolási hőfok limitek törlése.
                        }
                        catch { }
                        try {
                            this.DeleteRecord(recordNumber, YapDeviceSupportedFileTypes.Nutrition); // A felesleges tápértékek törlése.
                        }
                        catch { }
                        break;
                    default:
                        // Every other type is removed with the single delete record and no
                        // cascade.
                        base.FtpClient.SendData(stream, base.FtpFileName);
                        break;
                }
            }
            catch (YapFtpClientConnectionFailedException ex) { throw new YapDigiSMFTPConnectionFailedException(this.DeviceName, ex); }
            catch (Exception ex) { throw new YapDigiSMFTPDeleteErrorException(this.DeviceName, supportedFileType.ToString(), recordNumber, ex); }
        }

        /// <summary>
        /// Removes every record of a type by deleting the device's file for it over FTP, rather
        /// than uploading delete records. The name comes from SetFtpFileName with the delete
        /// command, which gives the same name as a send; for example, PLU gives PLU0DALL.CSV. A
        /// type without a file name raises YapDigiSMFTPFileNotSupportedException before the try
        /// block, unwrapped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType) {
            this.SetFtpFileName(supportedFileType, YapDigiSMFTPCommandFtpTypes.DeleteDataFromDevice);
            try {
                base.FtpClient.DeleteFile(base.FtpFileName);
                // After the main delete, a PLU clears its four dependent types and a print format
                // clears all print format fields. These cascades ignore their own failures, and
                // each recursive call sets FtpFileName again. Other types have no cascade.
                switch (supportedFileType) {
                    case YapDeviceSupportedFileTypes.PLU:
                        try {
                            this.DeleteAllRecords(YapDeviceSupportedFileTypes.Ingredient); // A felesleges alkatrészek törlése.
                        }
                        catch { }
                        try {
                            this.DeleteAllRecords(YapDeviceSupportedFileTypes.SpecialMessages); // A felesleges speciál mondók törlése.
                        }
                        catch { }
                        try {
                            this.DeleteAllRecords(YapDeviceSupportedFileTypes.StorageTemperature); // A felesleges tárolási hőfok limitek törlése.
                        }
                        catch { }
                        try {
                            this.DeleteAllRecords(YapDeviceSupportedFileTypes.Nutrition); // A felesleges tápértékek törlése.
                        }
                        catch { }
                        break;
                    case YapDeviceSupportedFileTypes.PrintFormat:
                        try {
                            this.DeleteAllRecords(YapDeviceSupportedFileTypes.PrintFormatField); // A felesleges nyomtatási értelmező mezők törlése.
                        }
                        catch { }
                        break;
                }
            }
            catch (YapFtpClientConnectionFailedException ex) { throw new YapDigiSMFTPConnectionFailedException(this.DeviceName, ex); }
            catch (Exception ex) { throw new YapDigiSMFTPDeleteErrorException(this.DeviceName, supportedFileType.ToString(), ex); }
        }

        /// <summary>
        /// Reads one record by downloading every record of the type and filtering by RecordNumber.
        /// Each lookup therefore costs a full download, plus the joined types for PLUs and print
        /// formats.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType) {
            List<YapDigiAbstractFile> supportedFiles;
            // Unsupported types and raw FTP client connection failures pass through unchanged. Any
            // other failure becomes a read error carrying the record number.
            try { supportedFiles = GetAllRecords(supportedFileType); } catch (YapDigiSMFTPFileNotSupportedException) { throw; }
            catch (YapFtpClientConnectionFailedException) { throw; } catch (Exception ex) { throw new YapDigiSMFTPReadErrorException(this.DeviceName, supportedFileType.ToString(), recordNumber, ex); }

            YapDigiAbstractFile retValue = null;
            // Where is lazy, so each Count and First call below runs the filter over the list
            // again.
            var supportedFile = supportedFiles.Where(x => x.RecordNumber == recordNumber);

            // After GetAllRecords, more than one image match can remain, because it only merges
            // consecutive records with equal numbers; such matches are stitched again here. With
            // no match, First throws InvalidOperationException rather than the no-data exception
            // used for other types.
            if (supportedFileType == YapDeviceSupportedFileTypes.Image) { // Ha több képet tartalmaz, nem pedig 1et csak.
                if (supportedFile.Count() > 1) {
                    int sumHeight = 0;
                    var imageList = new List<YapDigiImageFile>();
                    foreach (YapDigiImageFile image in supportedFile) {
                        imageList.Add(image);
                        sumHeight += image.ImageData.Height;
                    }
                    var modifiedList = imageList.OrderByDescending(image => image.ImageSubNumber).ToList();
                    // The canvas width is the first part's width and its height is the sum of all
                    // parts. Parts are drawn highest ImageSubNumber first, on a white fill. For
                    // example, sub 0 of height 100 and sub 1 of height 40 give a 140-pixel canvas
                    // with sub 1 at y 0 and sub 0 at y 40.
                    var mergedImage = new Bitmap(imageList[0].ImageData.Width, sumHeight);
                    var graphics = Graphics.FromImage(mergedImage);
                    graphics.Clear(Color.White);
                    int height = 0;
                    modifiedList.ForEach(image => {
                        graphics.DrawImage((Bitmap)image.ImageData.Clone(), new Point(0, height));
                        height += image.ImageData.Height;
                    });
                    graphics.Dispose();
                    // The result carries only the image number and a clone of the canvas, and the
                    // canvas is disposed afterwards.
                    var yapDigiFile = new YapDigiImageFile() {
                        ImageNumber = imageList[0].ImageNumber,
                        ImageData = (Bitmap)mergedImage.Clone()
                    };
                    mergedImage.Dispose();
                    retValue = yapDigiFile;
                }
                else {
                    // A single match is returned as decoded, with no redrawing.
                    retValue = supportedFile.First();
                }
            }
            else {
                // Every type other than image needs exactly one match. Both no match and
                // duplicates raise YapDigiSMFTPNoDataException.
                if (supportedFile.Count() != 1)
                    throw new YapDigiSMFTPNoDataException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                retValue = supportedFile.First();
            }

            return retValue;
        }

        /// <summary>
        /// Downloads the whole file for a type, decodes it line by line and post-processes the
        /// records so that split records come back as one object. For PLUs and print formats it
        /// calls itself for the dependent types. Reading PLUs takes five downloads, and reading
        /// print formats takes two.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType) {
            var supportedFileRecords = new List<YapDigiAbstractFile>();
            // SetDecodeJob runs first, so an unsupported type throws before a name is set or any
            // data is fetched. The name is built with the get command; for example, PLU reads
            // PLU0UALL.CSV.
            SetDecodeJob(supportedFileType);
            this.SetFtpFileName(supportedFileType, YapDigiSMFTPCommandFtpTypes.GetDataFromDevice);
            var stream = new MemoryStream();

            try {
                // Only transfer errors are wrapped here. Decoding and post-processing errors later
                // in the method propagate as thrown.
                base.FtpClient.GetData(stream, base.FtpFileName);
            }
            catch (YapFtpClientConnectionFailedException ex) { throw new YapDigiSMFTPConnectionFailedException(this.DeviceName, ex); }
            catch (Exception ex) { throw new YapDigiSMFTPReadErrorException(this.DeviceName, supportedFileType.ToString(), ex); }

            // EncodingCharacters is cast to a code page number for Encoding.GetEncoding, so its
            // enum values must be valid code pages.
            var streamReader = new StreamReader(stream, Encoding.GetEncoding((int)EncodingCharacters));
            string origLine;

            while ((origLine = streamReader.ReadLine()) != null) {
                // A null result from the decoder is skipped rather than added, so such lines leave
                // no record.
                var supportedFile = DecodeJob.ProcessJob(origLine);
                if (supportedFile != null) {
                    supportedFileRecords.Add(supportedFile);
                }
            }

            #region Du to strange YapDigi's logic...

            // The reader yields one object per line, so a record that spans several lines comes
            // back as several objects with the same number. GroupBy keeps the order in which
            // numbers first appear and the line order inside each group. For example, two special
            // message lines numbered 5, carrying A and B, become one record 5 with names A and B.
            // The rebuilt object carries only the number and the merged names.
            if (supportedFileType == YapDeviceSupportedFileTypes.SpecialMessages) {
                supportedFileRecords = supportedFileRecords.GroupBy(x => x.RecordNumber)
                    .Select(g => new YapDigiSpecialMessageFile {
                        SpecialMessageNumber = g.Key,
                        SpecialMessageNames = g.Cast<YapDigiSpecialMessageFile>().SelectMany(y => y.SpecialMessageNames).ToList()
                    }).ToList<YapDigiAbstractFile>();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.Specification) {
                // Specifications, ingredients, shop names, advertisements, texts and production
                // places are merged the same way. Each rebuilt record keeps only its number and
                // the concatenated list, and any other property keeps its default.
                supportedFileRecords = supportedFileRecords.GroupBy(x => x.RecordNumber)
                    .Select(g => new YapDigiSpecificationFile {
                        SpecificationNumber = g.Key,
                        SpecificationFields = g.Cast<YapDigiSpecificationFile>().SelectMany(y => y.SpecificationFields).ToList()
                    }).ToList<YapDigiAbstractFile>();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.Ingredient) {
                supportedFileRecords = supportedFileRecords.GroupBy(x => x.RecordNumber)
                    .Select(g => new YapDigiIngredientFile {
                        IngredientNumber = g.Key,
                        IngredientNames = g.Cast<YapDigiIngredientFile>().SelectMany(y => y.IngredientNames).ToList()
                    }).ToList<YapDigiAbstractFile>();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.Shop) {
                supportedFileRecords = supportedFileRecords.GroupBy(x => x.RecordNumber)
                    .Select(g => new YapDigiShopNameFile {
                        ShopNumber = g.Key,
                        Names = g.Cast<YapDigiShopNameFile>().SelectMany(y => y.Names).ToList()
                    }).ToList<YapDigiAbstractFile>();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.Advertisement) {
                supportedFileRecords = supportedFileRecords.GroupBy(x => x.RecordNumber)
                    .Select(g => new YapDigiAdvertisementFile {
                        AdvertisementNumber = g.Key,
                        AdvertisementNames = g.Cast<YapDigiAdvertisementFile>().SelectMany(y => y.AdvertisementNames).ToList()
                    }).ToList<YapDigiAbstractFile>();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.Text) {
                supportedFileRecords = supportedFileRecords.GroupBy(x => x.RecordNumber)
                    .Select(g => new YapDigiTextFile {
                        TextNumber = g.Key,
                        TextNames = g.Cast<YapDigiTextFile>().SelectMany(y => y.TextNames).ToList()
                    }).ToList<YapDigiAbstractFile>();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.ProductionPlace) {
                supportedFileRecords = supportedFileRecords.GroupBy(x => x.RecordNumber)
                    .Select(g => new YapDigiProductionPlaceFile {
                        PlaceNumber = g.Key,
                        PlaceNames = g.Cast<YapDigiProductionPlaceFile>().SelectMany(y => y.PlaceNames).ToList()
                    }).ToList<YapDigiAbstractFile>();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.PrintFormat) {
                // The fields are downloaded through a recursive call and attached where a field's
                // RecordNumber equals the format's RecordNumber. GroupJoin keeps every format and
                // gives it an empty Fields list when nothing matches.
                var printFormatFields = GetAllRecords(YapDeviceSupportedFileTypes.PrintFormatField);
                supportedFileRecords = supportedFileRecords.GroupJoin(printFormatFields,
                    printFormat => printFormat.RecordNumber,
                    field => field.RecordNumber,
                    (printFormat, fields) => {
                        (printFormat as YapDigiPrintFormatFile).Fields = fields.Cast<YapDigiPrintFormatField>().ToList();
                        // The existing format objects are changed and returned, not copied.
                        return printFormat;
                    }).ToList();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.PLU) {
                // Each dependent type is fetched with its own recursive call, already merged by
                // number there, and joined by record number. The names of all matching records are
                // flattened into one list per PLU, which is empty when nothing matches.
                var ingredients = GetAllRecords(YapDeviceSupportedFileTypes.Ingredient);
                supportedFileRecords = supportedFileRecords.GroupJoin(ingredients,
                    plu => plu.RecordNumber,
                    ingredient => ingredient.RecordNumber,
                    (plu, pluIngredients) => {
                        (plu as YapDigiPLUFile).Ingredients = pluIngredients.Cast<YapDigiIngredientFile>().SelectMany(x => x.IngredientNames).ToList();
                        return plu;
                    }).ToList();

                var specialMessages = GetAllRecords(YapDeviceSupportedFileTypes.SpecialMessages);
                supportedFileRecords = supportedFileRecords.GroupJoin(specialMessages,
                    plu => plu.RecordNumber,
                    specialMessage => specialMessage.RecordNumber,
                    (plu, pluSpecialMessages) => {
                        (plu as YapDigiPLUFile).SpecialMessages = pluSpecialMessages.Cast<YapDigiSpecialMessageFile>().SelectMany(x => x.SpecialMessageNames).ToList();
                        return plu;
                    }).ToList();

                // Only temperature records with at least two texts are used. Int32.Parse throws
                // FormatException on non-numeric text, and that exception leaves this method
                // unwrapped.
                var storageTemperatures = GetAllRecords(YapDeviceSupportedFileTypes.StorageTemperature);
                foreach (YapDigiPLUFile plu in supportedFileRecords) {
                    var temperatures = storageTemperatures.Where(x =>
                        x.RecordNumber == plu.RecordNumber && (x as YapDigiStorageTemperatureFile).TemperatureNames.Count > 1);
                    foreach (YapDigiStorageTemperatureFile temperature in temperatures) {
                        var firstTemperatue = Int32.Parse(temperature.TemperatureNames[0].Text);
                        // A value is taken only when it lies strictly between -126 and 126, the
                        // bounds that SendAllRecords also uses; otherwise the PLU keeps what the
                        // decoder gave it. For example, the texts "-5" and "130" set only the
                        // first limit, to -5.
                        if (firstTemperatue > -126 && firstTemperatue < 126)
                            plu.StorageTemperatureFirstLimit = firstTemperatue;
                        var secondTempereature = Int32.Parse(temperature.TemperatureNames[1].Text);
                        if (secondTempereature > -126 && secondTempereature < 126)
                            plu.StorageTemperatureSecondLimit = secondTempereature;
                    }
                }

                // Nutritions gets the first joined record whose NutritionNumber equals the PLU's
                // record number, or null when there is none.
                var nutritions = GetAllRecords(YapDeviceSupportedFileTypes.Nutrition);
                supportedFileRecords = supportedFileRecords.GroupJoin(nutritions,
                    plu => plu.RecordNumber,
                    nutrition => nutrition.RecordNumber,
                    (plu, pluNutritions) => {
                        (plu as YapDigiPLUFile).Nutritions = pluNutritions.Cast<YapDigiNutritionFile>()
                            .FirstOrDefault(x => x.NutritionNumber == plu.RecordNumber);
                        return plu;
                    }).ToList();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.Image) {
                // Images arrive as one record per part. Consecutive records with the same number
                // form one run, and each run is stitched into a single image. A list with one
                // record or none is returned as decoded. For example, the numbers 3, 3, 4, 3 make
                // the runs [3, 3], [4] and [3], so image 3 appears twice, which GetRecord handles.
                if (supportedFileRecords.Count > 1) {
                    int recordNumber = supportedFileRecords[0].RecordNumber;
                    var cutList = new List<List<YapDigiImageFile>>();
                    int currentIndex = 0;
                    cutList.Add(new List<YapDigiImageFile>());
                    foreach (YapDigiImageFile image in supportedFileRecords) {
                        if (recordNumber == image.ImageNumber) {
                            cutList[currentIndex].Add(image);
                        }
                        else {
                            // A change of number starts a new run; a later return to an earlier
                            // number does not rejoin the old run.
                            currentIndex++;
                            cutList.Add(new List<YapDigiImageFile>());
                            cutList[currentIndex].Add(image);
                        }
                        recordNumber = image.ImageNumber;
                    }
                    // The list is cleared and refilled with one merged image per run, in run
                    // order. A run of one part is also redrawn onto a fresh bitmap.
                    supportedFileRecords.Clear();
                    cutList.ForEach(imageList => {
                        int sumHeight = 0;
                        imageList.ForEach(image => {
                            sumHeight += image.ImageData.Height;
                        });
                        // The stitching matches GetRecord: the first part's width, the summed
                        // height, a white background, and the highest ImageSubNumber drawn at the
                        // top.
                        var modifiedList = imageList.OrderByDescending(image => image.ImageSubNumber).ToList();
                        var mergedImage = new Bitmap(imageList[0].ImageData.Width, sumHeight);
                        var graphics = Graphics.FromImage(mergedImage);
                        graphics.Clear(Color.White);
                        int height = 0;
                        modifiedList.ForEach(image => {
                            graphics.DrawImage((Bitmap)image.ImageData.Clone(), new Point(0, height));
                            height += image.ImageData.Height;
                        });
                        graphics.Dispose();
                        var yapDigiFile = new YapDigiImageFile() {
                            ImageNumber = imageList[0].ImageNumber,
                            ImageData = (Bitmap)mergedImage.Clone()
                        };
                        mergedImage.Dispose();
                        supportedFileRecords.Add(yapDigiFile);
                    });
                }
            }
            #endregion Du to strange YapDigi's logic...

            // Records come back in file order, or in the grouped and joined order of the
            // post-processing above.
            return supportedFileRecords;
        }

        #region Do not show to the base class

        /// <summary>
        /// Picks the reader for a type and stores it in DecodeJob for GetAllRecords, with this
        /// device passed to each reader. A type without a case throws
        /// YapDigiSMFTPFileNotSupportedException, which GetRecord rethrows unchanged. The method is
        /// virtual, so a derived device can override it to change the set of readable types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetDecodeJob(YapDeviceSupportedFileTypes supportedFileType) {
            switch (supportedFileType) {
                case YapDeviceSupportedFileTypes.Advertisement:
                    base.DecodeJob = new AdvertisementFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Allergen:
                    base.DecodeJob = new AllergenFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Clerk:
                    base.DecodeJob = new ClerkFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.ClerkTotal:
                    base.DecodeJob = new ClerkTotalFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Country:
                    base.DecodeJob = new CountryFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.CuttingHall:
                    base.DecodeJob = new CuttingHallFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Department:
                    base.DecodeJob = new DepartmentReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Image:
                    base.DecodeJob = new ImageReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Ingredient:
                    base.DecodeJob = new IngredientReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Logo:
                    base.DecodeJob = new LogoReader(this);
                    break;
                case YapDeviceSupportedFileTypes.MainGroup:
                    base.DecodeJob = new MainGroupReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Nutrition:
                    base.DecodeJob = new NutritionFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Password:
                    base.DecodeJob = new PasswordFileImporter(this);
                    break;
                case YapDeviceSupportedFileTypes.PLU:
                    base.DecodeJob = new PluFileImporter(this);
                    break;
                case YapDeviceSupportedFileTypes.PresetKey:
                    base.DecodeJob = new PresetKeyFileImporter(this);
                    break;
                case YapDeviceSupportedFileTypes.PrintFormat:
                    base.DecodeJob = new PrintFormatFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.PrintFormatField:
                    base.DecodeJob = new PrintFormatFieldReader(this);
                    break;
                case YapDeviceSupportedFileTypes.ProductionPlace:
                    base.DecodeJob = new ProductionPlaceFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Scale:
                    base.DecodeJob = new ScaleDataFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.ScrollingMessage:
                    base.DecodeJob = new ScrollingMessageFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.ScrollSequence:
                    base.DecodeJob = new ScrollSequenceFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Shop:
                    base.DecodeJob = new ShopNameParser(this);
                    break;
                case YapDeviceSupportedFileTypes.Slaughterhouse:
                    base.DecodeJob = new SlaughterhouseParser(this);
                    break;
                case YapDeviceSupportedFileTypes.SpecialMessages:
                    base.DecodeJob = new SpecialMessageParser(this);
                    break;
                case YapDeviceSupportedFileTypes.Specification:
                    base.DecodeJob = new SpecificationParser(this);
                    break;
                case YapDeviceSupportedFileTypes.StorageTemperature:
                    base.DecodeJob = new StorageTemperatureParser(this);
                    break;
                case YapDeviceSupportedFileTypes.System:
                    base.DecodeJob = new SystemParser(this);
                    break;
                case YapDeviceSupportedFileTypes.Tax:
                    base.DecodeJob = new TaxFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Text:
                    base.DecodeJob = new TextFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.TraceabilityBreed:
                    base.DecodeJob = new BreedFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.TraceabilityCategory:
                    base.DecodeJob = new CategoryFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.Trace:
                    base.DecodeJob = new TraceabilityFileReader(this);
                    break;
                case YapDeviceSupportedFileTypes.TraceabilityKind:
                    base.DecodeJob = new KindFileReader(this);
                    break;
                default:
                    // This throw happens before any file name is set, so FtpFileName keeps its
                    // earlier value.
                    throw new YapDigiSMFTPFileNotSupportedException(base.DeviceName, supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Builds the device file name from a type prefix, the direction letter, the range "ALL"
        /// and ".CSV". Send and delete both use D, and get uses U. For example, Nutrition gives
        /// FLN0DALL.CSV for upload and FLN0UALL.CSV for download. A command outside the switch
        /// leaves both parts empty, which gives for instance PLU0.CSV.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetFtpFileName(YapDeviceSupportedFileTypes supportedFileType, YapDigiSMFTPCommandFtpTypes command) {
            String direction = String.Empty;
            String range = String.Empty;
            switch (command) {
                case YapDigiSMFTPCommandFtpTypes.SendDataToDevice:
                    direction = "D";
                    range = "ALL";
                    break;
                case YapDigiSMFTPCommandFtpTypes.GetDataFromDevice:
                    direction = "U";
                    range = "ALL";
                    break;
                case YapDigiSMFTPCommandFtpTypes.DeleteDataFromDevice:
                    direction = "D";
                    range = "ALL";
                    break;
            }
            // Each type maps to its own prefix. TraceabilityType is the only one with 2 rather
            // than 0 as the fourth character.
            switch (supportedFileType) {
                case YapDeviceSupportedFileTypes.Advertisement:
                    base.FtpFileName = "ADV0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Allergen:
                    base.FtpFileName = "ALF0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Clerk:
                    base.FtpFileName = "OPE0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.ClerkTotal:
                    base.FtpFileName = "CLT0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Country:
                    base.FtpFileName = "CNT0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.CuttingHall:
                    base.FtpFileName = "CUH0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Department:
                    base.FtpFileName = "DEP0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Image:
                    base.FtpFileName = "IMA0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Ingredient:
                    base.FtpFileName = "ING0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Logo:
                    base.FtpFileName = "LOG0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.MainGroup:
                    base.FtpFileName = "MGP0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Nutrition:
                    base.FtpFileName = "FLN0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Password:
                    base.FtpFileName = "PAS0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.PLU:
                    base.FtpFileName = "PLU0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.PresetKey:
                    base.FtpFileName = "KAS0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.PrintFormat:
                    base.FtpFileName = "PRF0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.PrintFormatField:
                    base.FtpFileName = "PFF0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.ProductionPlace:
                    base.FtpFileName = "PLA0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Scale:
                    base.FtpFileName = "SCD0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.ScrollingMessage:
                    base.FtpFileName = "SCM0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.ScrollSequence:
                    base.FtpFileName = "SCS0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Shop:
                    base.FtpFileName = "SHP0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Slaughterhouse:
                    base.FtpFileName = "SLH0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.SpecialMessages:
                    base.FtpFileName = "SPM0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Specification:
                    base.FtpFileName = "SPE0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.StorageTemperature:
                    base.FtpFileName = "LST0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.System:
                    base.FtpFileName = "DAT0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Tax:
                    base.FtpFileName = "TAX0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Text:
                    base.FtpFileName = "TEX0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.TraceabilityBreed:
                    base.FtpFileName = "BRE0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.TraceabilityCategory:
                    base.FtpFileName = "CAT0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Trace:
                    base.FtpFileName = "TRG0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.TraceabilityKind:
                    base.FtpFileName = "KIN0" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.TraceabilityType:
                    base.FtpFileName = "KND2" + direction + range + ".CSV";
                    break;
                case YapDeviceSupportedFileTypes.Tray:
                    base.FtpFileName = "TRY0" + direction + range + ".CSV";
                    break;
                default:
                    // A type outside this list throws, and that failure surfaces from
                    // SetEncodeJob, from GetAllRecords or from DeleteAllRecords.
                    throw new YapDigiSMFTPFileNotSupportedException(base.DeviceName, supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Picks the writer by the record's runtime type, stores it in EncodeJob and sets
        /// FtpFileName to that type's send name; the first matching is-check wins. Both are set
        /// together because callers encode with EncodeJob and then upload to FtpFileName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetEncodeJob(YapDigiAbstractFile supportedFile, YapDigiSMFTPCommandFtpTypes command = YapDigiSMFTPCommandFtpTypes.SendDataToDevice) {
            if (supportedFile is YapDigiAdvertisementFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Advertisement, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new AdvertisementFileWriter(this);
            }
            else if (supportedFile is YapDigiAllergenFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Allergen, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new AllergenFileWriter(this);
            }
            else if (supportedFile is YapDigiClerkFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Clerk, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new ClerkFileWriter(this);
            }
            else if (supportedFile is YapDigiClerkTotalFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.ClerkTotal, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new ClerkTotalFileWriter(this);
            }
            else if (supportedFile is YapDigiCountryFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Country, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new CountryFileWriter(this);
            }
            else if (supportedFile is YapDigiCuttingHallFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.CuttingHall, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new CuttingHallFileWriter(this);
            }
            else if (supportedFile is YapDigiDepartmentFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Department, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new DepartmentWriter(this);
            }
            else if (supportedFile is YapDigiImageFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Image, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new ImageWriter(this);
            }
            else if (supportedFile is YapDigiIngredientFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Ingredient, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new IngredientWriter(this);
            }
            else if (supportedFile is YapDigiLogoFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Logo, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new LogoWriter(this);
            }
            else if (supportedFile is YapDigiMainGroupFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.MainGroup, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new MainGroupWriter(this);
            }
            else if (supportedFile is YapDigiNutritionFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Nutrition, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new NutritionFileExporter(this);
            }
            else if (supportedFile is YapDigiPasswordFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Password, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new PasswordFileExporter(this);
            }
            else if (supportedFile is YapDigiPLUFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.PLU, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new PluFileExporter(this);
            }
            else if (supportedFile is YapDigiPresetKeyFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.PresetKey, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new PresetKeyFileExporter(this);
            }
            else if (supportedFile is YapDigiPrintFormatFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.PrintFormat, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new PrintFormatFileWriter(this);
            }
            else if (supportedFile is YapDigiPrintFormatField) {
                SetFtpFileName(YapDeviceSupportedFileTypes.PrintFormatField, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new PrintFormatFieldWriter(this);
            }
            else if (supportedFile is YapDigiProductionPlaceFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.ProductionPlace, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new ProductionPlaceFileWriter(this);
            }
            else if (supportedFile is YapDigiScrollingMessageFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.ScrollingMessage, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new ScrollingMessageFileWriter(this);
            }
            else if (supportedFile is YapDigiScrollSequenceFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.ScrollSequence, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new ScrollSequenceFileWriter(this);
            }
            else if (supportedFile is YapDigiShopNameFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Shop, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new ShopNameWriter(this);
            }
            else if (supportedFile is YapDigiSlaughterhouseFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Slaughterhouse, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new SlaughterhouseWriter(this);
            }
            else if (supportedFile is YapDigiSpecialMessageFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.SpecialMessages, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new SpecialMessageWriter(this);
            }
            else if (supportedFile is YapDigiSpecificationFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Specification, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new SpecificationWriter(this);
            }
            else if (supportedFile is YapDigiStorageTemperatureFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.StorageTemperature, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new StorageTemperatureWriter(this);
            }
            else if (supportedFile is YapDigiSystemFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.System, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new SystemDateFileWriter(this);
            }
            else if (supportedFile is YapDigiTaxFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Tax, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new TaxFileWriter(this);
            }
            else if (supportedFile is YapDigiTextFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Text, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new TextFileWriter(this);
            }
            else if (supportedFile is YapDigiTraceabilityBreedFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.TraceabilityBreed, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new BreedFileWriter(this);
            }
            else if (supportedFile is YapDigiTraceabilityCategoryFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.TraceabilityCategory, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new CategoryFileWriter(this);
            }
            else if (supportedFile is YapDigiTraceabilityFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.Trace, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new TraceabilityEncodeJob(this);
            }
            else if (supportedFile is YapDigiTraceabilityKindFile) {
                SetFtpFileName(YapDeviceSupportedFileTypes.TraceabilityKind, YapDigiSMFTPCommandFtpTypes.SendDataToDevice);
                base.EncodeJob = new KindFileWriter(this);
            }
            else {
                // Any other type throws here, including records that GetSupportedFileForDeleting
                // can build but that have no branch above, such as trays, playlists and
                // traceability types.
                throw new YapDigiSMFTPFileNotSupportedException(base.DeviceName, supportedFile.GetType().Name);
            }
        }

        /// <summary>
        /// Builds an empty record of the requested type, passing the given number and true to its
        /// constructor. DeleteRecord and SendAllRecords upload these through the normal writers as
        /// their deletes. For types such as Tray or Playlist the record builds here, but encoding
        /// it throws in SetEncodeJob. Specification and Scale have no case and throw here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected YapDigiAbstractFile GetSupportedFileForDeleting(int recordNumber, YapDeviceSupportedFileTypes supportedFileType) {
            switch (supportedFileType) {
                case YapDeviceSupportedFileTypes.Advertisement:
                    return new YapDigiAdvertisementFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Allergen:
                    return new YapDigiAllergenFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Clerk:
                    return new YapDigiClerkFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.ClerkTotal:
                    return new YapDigiClerkTotalFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Country:
                    return new YapDigiCountryFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.CuttingHall:
                    return new YapDigiCuttingHallFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Department:
                    return new YapDigiDepartmentFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Image:
                    return new YapDigiImageFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Ingredient:
                    return new YapDigiIngredientFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Logo:
                    return new YapDigiLogoFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.MainGroup:
                    return new YapDigiMainGroupFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Nutrition:
                    return new YapDigiNutritionFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Password:
                    return new YapDigiPasswordFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.PLU:
                    return new YapDigiPLUFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.PresetKey:
                    return new YapDigiPresetKeyFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.PrintFormat:
                    return new YapDigiPrintFormatFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.PrintFormatField:
                    return new YapDigiPrintFormatField(recordNumber, true);
                case YapDeviceSupportedFileTypes.ProductionPlace:
                    return new YapDigiProductionPlaceFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.ScrollingMessage:
                    return new YapDigiScrollingMessageFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.ScrollSequence:
                    return new YapDigiScrollSequenceFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Shop:
                    return new YapDigiShopNameFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Slaughterhouse:
                    return new YapDigiSlaughterhouseFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.SpecialMessages:
                    return new YapDigiSpecialMessageFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.StorageTemperature:
                    return new YapDigiStorageTemperatureFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.System:
                    return new YapDigiSystemFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Tax:
                    return new YapDigiTaxFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Text:
                    return new YapDigiTextFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.TraceabilityBreed:
                    return new YapDigiTraceabilityBreedFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.TraceabilityCategory:
                    return new YapDigiTraceabilityCategoryFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Trace:
                    return new YapDigiTraceabilityFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.TraceabilityKind:
                    return new YapDigiTraceabilityKindFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.TraceabilityType:
                    return new YapDigiTraceabilityTypeFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Tray:
                    return new YapDigiTrayFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.RMPresetKey: return new YapDigiRMPresetKeyFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.RMPresetKeyElement: return new YapDigiRMPresetKeyElementFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.RMPresetLayout: return new YapDigiRMPresetLayoutFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.RMPresetButtonTemplate: return new YapDigiRMPresetButtonTemplateFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.RMPresetButtonTemplateElement: return new YapDigiRMPresetButtonTemplateElementFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.PlaylistHeader: return new YapDigiPlaylistHeaderFile(recordNumber, true);
                case YapDeviceSupportedFileTypes.Playlist: return new YapDigiPlaylistFile(recordNumber, true);
                default:
                    throw new YapDigiSMFTPFileNotSupportedException(base.DeviceName, supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Rebuilds a table of ten font sizes keyed by YapFontSizeTypes on every call, replaces
        /// base.FontSizes with it and returns the entry for fontSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override YapDigiFontSize CalculateFontSize(YapDigiPrintFormatField field,
            YapFontSizeTypes fontSize) {
            var fontSizes = new Hashtable();
            fontSizes.Add(YapFontSizeTypes.DINA4Normal,
                new YapDigiFontSize(YapFontSizeTypes.DINA4Normal,
                5, 8, 3, 1, 4));
            fontSizes.Add(YapFontSizeTypes.NormalDINA4,
                new YapDigiFontSize(YapFontSizeTypes.NormalDINA4,
                6, 11, 2, 0, 4));
            fontSizes.Add(YapFontSizeTypes.Normal11x18,
                new YapDigiFontSize(YapFontSizeTypes.Normal11x18,
                7, 12, 1, 0, 3));
            fontSizes.Add(YapFontSizeTypes.LargeDINA4,
                new YapDigiFontSize(YapFontSizeTypes.LargeDINA4,
                7, 16, 1, 0, 5));
            fontSizes.Add(YapFontSizeTypes.A4NDinaNEnlarged,
                new YapDigiFontSize(YapFontSizeTypes.A4NDinaNEnlarged,
                9, 22, 7, 5, 6));
            fontSizes.Add(YapFontSizeTypes.LargeNormal,
                new YapDigiFontSize(YapFontSizeTypes.LargeNormal,
                10, 16, 6, 3, 5));
            fontSizes.Add(YapFontSizeTypes.Dina856Normal,
                new YapDigiFontSize(YapFontSizeTypes.Dina856Normal,
                12, 22, 4, 1, 6));
            fontSizes.Add(YapFontSizeTypes.LargeDINA4NDINA3,
                new YapDigiFontSize(YapFontSizeTypes.LargeDINA4NDINA3,
                14, 25, 4, 0, 5));
            fontSizes.Add(YapFontSizeTypes.A3,
                new YapDigiFontSize(YapFontSizeTypes.A3,
                14, 31, 2, 0, 13));
            fontSizes.Add(YapFontSizeTypes.Label1,
                new YapDigiFontSize(YapFontSizeTypes.Label1,
                18, 42, 14, 10, 11));
            base.FontSizes = fontSizes;
            // A Hashtable indexer returns null for a missing key, so a size type outside the ten
            // entries yields null instead of throwing.
            return (base.FontSizes[fontSize] as YapDigiFontSize);
        }

        /// <summary>
        /// Downloads the specification records, already merged by number in GetAllRecords, and
        /// copies the fields of the first one into base.Specifications, keyed by the field number
        /// as text. With no specification record nothing changes; with several, only the first in
        /// file order is used. Download errors propagate as GetAllRecords throws them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSpecifications() {
            var specificationFile = GetSpecificationFile();
            if (specificationFile != null) {
                foreach (YapDigiSpecificationField specification in specificationFile.SpecificationFields) {
                    base.Specifications.Set(specification.SpecificationNumber.ToString(),
                        specification.SpecificationValue);
                }
            }
        }

        #endregion Do not show to the base class

        #region Additional methods

        /// <summary>
        /// OfType skips anything that is not a specification record, and FirstOrDefault returns
        /// null on an empty result, which LoadSpecifications checks before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private YapDigiSpecificationFile GetSpecificationFile() {
            var retValue = GetAllRecords(YapDeviceSupportedFileTypes.Specification);
            return retValue.OfType<YapDigiSpecificationFile>().FirstOrDefault();
        }

        #endregion Additional methods

        #endregion Methods
    }
}
