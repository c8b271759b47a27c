/*
 * Moves records between in-memory record objects and a device over FTP. Each record type maps to a
 * fixed file name on the device, encode jobs turn records into bytes, and decode jobs rebuild
 * records from downloads. Send, delete and get calls first pick their target through SetEncodeJob,
 * SetDecodeJob or SetFtpFileName, which write the shared FtpFileName, EncodeJob and DecodeJob
 * fields, and then transfer through FtpClient, so each choice must come right before the transfer
 * it prepares and any nested call in between replaces it. A PLU keeps linked ingredient, special
 * message, storage temperature and nutrition records under its own number: sends and deletes
 * cascade to them, and reads join them back. Images and print formats are stored one per numbered
 * file across slots 0 to 99.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapFtpClient;
using Synenia.Driver.YapFtpClient.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapFtpClient.Exceptions;
using Synenia.Driver.YapDigiDPSDevice.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiDPS5600Device.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using App.Jobs.AdvertisementEncode;
using App.Jobs.AdvertisementDecode;
using AICodeEncoding;
using AICodeDecoding;
using App.Jobs.AllergenEncode;
using App.Jobs.AllergenDecode;
using BarcodeDecoding;
using Synenia.Driver.YapDigiDPS5600Device.Jobs;
using CountryEncoding;
using CountryDecoding;
using CuttingHallEncoding;
using CuttingHallDecoding;
using DepartmentEncoding;
using DepartmentDecoding;
using EECEncoding;
using EECDecoding;
using FishingAreaEncoding;
using FishingAreaDecoding;
using FishingGearTypeEncoding;
using FishingGearTypeDecoding;
using FishingSpeciesEncoding;
using FishingGearTypeImportNamespace;
using ImageEncoding;
using ImageDecoding;
using IngredientEncoding;
using IngredientDecoding;
using MainGroupEncoding;
using MainGroupDecoding;
using NutritionEncoding;
using NutritionDecoding;
using NutritionFieldEncoding;
using NutritionStructureEncoding;
using PasswordEncoding;
using PasswordDecoding;
using PLUEncoding;
using PLUDecoding;
using PresetKeyEncoding;
using PresetKeyDecoding;
using PrintFormatEncoding;
using PrintFormatDecoding;
using PrintFormatListEncoding;
using PrintFormatHeaders;
using Dps5600ProductionPlaceEncoding;
using Dps5600ProductionPlaceDecoding;
using ProductionMethodEncoding;
using ProductionMethodDecoding;
using SearchingWordEncoding;
using Dps5600SearchingWordDecoding;
using SecondNameEncoding;
using SecondNameDecoding;
using SecondTextEncoding;
using SecondTextDecoding;
using ThirdTextExport;
using ThirdTextImport;
using ShopNameEncoding;
using ShopNameDecoding;
using SlaughterhouseEncoding;
using SlaughterhouseDecoding;
using SpecialMessageEncoding;
using SpecialMessageDecoding;
using StorageTemperatureEncoding;
using StorageTemperatureDecoding;
using SystemDateExport;
using BreedExport;
using BreedImport;
using CategoryExport;
using CategoryImport;
using TraceabilityEncoding;
using TraceabilityDecoding;
using KindExport;
using KindImport;
using SupplierExport;
using SupplierImport;
using TraceabilityTypeEncoding;
using TraceabilityTypeDecoding;
using TrayEncoding;
using TrayDecoding;
using Synenia.Driver.YapDigiDPS5600Device.Jobs.ImageInfo;

namespace Synenia.Driver.YapDigiDPS5600Device
{
    /// <summary>
    /// Device driver on top of the DPS base class. It adds this device's file naming, encoder and
    /// decoder selection, linked-record handling for PLUs and a font table; the connection
    /// lifecycle and the shared transfer fields come from the base.
    /// </summary>
    public class YapDigiDPS5600Device : YapDigiDPSDevice.YapDigiDPSDevice
    {
        #region Constructor

        /// <summary>
        /// Every constructor overload passes its connection settings to the matching base
        /// constructor and then applies the same print defaults: 8 dots in each direction, zero
        /// offsets and IBM 852 as the character encoding. GetAllRecords later uses that encoding to
        /// read every downloaded CSV, so changing it here changes how all text downloads are
        /// decoded.
        /// </summary>
        public YapDigiDPS5600Device(string ipAddress, YapDeviceConnectionTypes connectionType) : base(ipAddress, connectionType)
        {
            this.DotsHorizontal = 8d;
            this.DotsVertical = 8d;
            this.EncodingCharacters = YapEncodingTypes.Ibm852;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        /// <summary>
        /// Same defaults as the first overload; only the base call differs, here adding an explicit
        /// device port.
        /// </summary>
        public YapDigiDPS5600Device(string ipAddress, int port, YapDeviceConnectionTypes connectionType) : base(ipAddress, port, connectionType)
        {
            this.DotsHorizontal = 8d;
            this.DotsVertical = 8d;
            this.EncodingCharacters = YapEncodingTypes.Ibm852;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        /// <summary>
        /// Same defaults again; this overload passes both the device port and the FTP port to the
        /// base.
        /// </summary>
        public YapDigiDPS5600Device(string ipAddress, int port, int ftpPort, YapDeviceConnectionTypes connectionType) : base(ipAddress, port, ftpPort, connectionType)
        {
            this.DotsHorizontal = 8d;
            this.DotsVertical = 8d;
            this.EncodingCharacters = YapEncodingTypes.Ibm852;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        /// <summary>
        /// Same defaults; takes only the FTP port, placed after the connection type rather than
        /// before it as in the port overloads.
        /// </summary>
        public YapDigiDPS5600Device(string ipAddress, YapDeviceConnectionTypes connectionType, int ftpPort) : base(ipAddress, connectionType, ftpPort)
        {
            this.DotsHorizontal = 8d;
            this.DotsVertical = 8d;
            this.EncodingCharacters = YapEncodingTypes.Ibm852;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        #endregion

        #region Send Methods

        /// <summary>
        /// Replaces FtpClient with a new client before the base connect runs, so every later
        /// transfer in this class uses a client configured from the device's timeout and
        /// active-mode properties as they stand when Connect is called.
        /// </summary>
        public override void Connect()
        {
            try
            {
                this.WaitForMutex();
                // Logs in as the anonymous user in FTP active mode, where the device opens the
                // data connection back to this host. Random data ports are allowed within the
                // configured minimum and maximum, and the address announced to the device is
                // either the fixed one or found automatically through the configured URL,
                // depending on the auto-mode setting.
                this.FtpClient = new YapNetFtpClient(this.DeviceIPAddress, this.FtpPort, "anonymous", string.Empty) { FtpMode = YapFtpModes.Active,
                    
                        AllowRandomDataPort = true, ActiveModeMinPort = this.FtpActiveModeMinPort,
                        ActiveModeMaxPort = this.FtpActiveModeMaxPort, ActiveModeIPAddress = this.FtpActiveModeIPAddress,
                        ActiveModeIPAddressAutoMode = this.FtpActiveModeIPAddressAutoMode,
                        ActiveModeGetExternalIPAddressUrl = this.FtpActiveModeGetExternalIPAddressUrl,
                        ReadTimeOut = this.ReadTimeOut, WriteTimeOut = this.WriteTimeOut, ConnectionTimeOut = this.ConnectionTimeOut
                };
                base.Connect();
            }
            catch (YapDigiDPSConnectionFailedException e)
            {
                // The base failure is re-raised as the DPS5600 type, with the base error's own
                // inner exception as its cause, so the base exception object itself is not kept.
                throw new YapDigiDPS5600ConnectionFailedException(this.DeviceName,e.InnerException);
            }
        }

        /// <summary>
        /// Uploads one record and keeps its dependent records in step. A PLU first has the linked
        /// records under its number removed, then gets fresh linked records built from its own
        /// lists, uploaded after the PLU; its nutrition goes up before it. A nutrition file uploads
        /// its deduplicated fields and a structure record first. A print format first removes its
        /// print format list entry. The record is then encoded into a memory stream and sent to the
        /// file name SetEncodeJob chose.
        /// </summary>
        public override void SendRecord(YapDigiAbstractFile supportedFile)
        {
            // One stream per call; the encode job writes the record into it and SendData uploads
            // its contents in a single transfer.
            MemoryStream memoryStream = new MemoryStream();

            // Linked records gathered from a PLU. They are sent only after the PLU upload succeeds
            // and inside the same try, so a failure while sending them is reported as a write
            // error against the PLU.
            List<YapDigiAbstractFile> ingredientsList = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> specialMessagesList = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> storageTemperaturesList = new List<YapDigiAbstractFile>();

            // Type-specific preparation runs before the common encode-and-send at the end; types
            // other than PLU, nutrition and print format need none.
            if (supportedFile is YapDigiPLUFile)
            {
                YapDigiPLUFile plu = supportedFile as YapDigiPLUFile;

                // Each old linked record is removed in its own try and any failure is swallowed,
                // so a PLU that never had, for example, a storage temperature record still gets
                // uploaded.
                try
                {
                    this.DeleteRecord(plu.PLUNumber, YapDeviceSupportedFileTypes.Ingredient);
                }
                catch { }
                try
                {
                    this.DeleteRecord(plu.PLUNumber, YapDeviceSupportedFileTypes.SpecialMessage);
                }
                catch { }
                try
                {
                    this.DeleteRecord(plu.PLUNumber, YapDeviceSupportedFileTypes.StorageTemperature);
                }
                catch { }
                try
                {
                    this.DeleteRecord(plu.PLUNumber, YapDeviceSupportedFileTypes.Nutrition);
                }
                catch { }

                // The ingredient record takes the PLU's own number, and LinkedIngredientNumber
                // points the PLU at it. Example: PLU 120 with two ingredient lines yields
                // ingredient record 120 holding both lines, and LinkedIngredientNumber becomes
                // 120. The link fields are set before the encode below, so the uploaded PLU
                // carries them.
                if (plu.Ingredients.Any())
                {
                    YapDigiIngredientFile ingredientFile = new YapDigiIngredientFile(plu.PLUNumber, false);

                    ingredientFile.IngredientNames.AddRange(plu.Ingredients);
                    ingredientsList.Add(ingredientFile);

                    plu.LinkedIngredientNumber = plu.PLUNumber;
                }

                // Same scheme for special messages: both the record number and the PLU's link
                // field equal the PLU number.
                if (plu.SpecialMessages.Any())
                {
                    YapDigiSpecialMessageFile specialMessage = new YapDigiSpecialMessageFile(plu.PLUNumber, false);

                    specialMessage.SpecialMessageNames.AddRange(plu.SpecialMessages);
                    specialMessagesList.Add(specialMessage);

                    plu.LinkedSpecialMessageNumber = plu.PLUNumber;
                }

                // Same scheme for storage temperatures; the new record's number and the PLU's link
                // both equal the PLU number.
                if (plu.StorageTemperatureTexts.Any())
                {
                    YapDigiStorageTemperatureFile storageTemperatureFile = new YapDigiStorageTemperatureFile() { TemperatureNumber = plu.PLUNumber, TemperatureNames = plu.StorageTemperatureTexts };
                    storageTemperaturesList.Add(storageTemperatureFile);

                    plu.LinkedStorageTemperatureNumber = plu.PLUNumber;
                }

                // Nutrition is uploaded at once through a nested SendRecord, before the PLU
                // itself; a missing nutrition or a number of zero or below skips it. The nested
                // call overwrites EncodeJob and FtpFileName, which is why the PLU's own encoder is
                // chosen only afterwards.
                if (plu.Nutritions != null && plu.Nutritions.NutritionNumber > 0)
                {
                    this.SendRecord(plu.Nutritions);
                }
            }
            else if (supportedFile is YapDigiNutritionFile)
            {
                YapDigiNutritionFile nutritionFile = supportedFile as YapDigiNutritionFile;

                // Fields are deduplicated on the pair of record number and unit symbol, keeping
                // the first of each pair in list order. Example: fields (1, g), (1, g), (1, kcal)
                // reduce to (1, g) and (1, kcal), so the second (1, g) is never sent.
                List<YapDigiAbstractFile> nutriFields = nutritionFile.Fields.GroupBy(x => new
                {
                    x.RecordNumber,
                    NumericValueUnitSymbol = x.NumericValueUnitSymbol
                }).Select(g => g.First()).Cast<YapDigiAbstractFile>().ToList();

                // Fields go up before the structure record and before the nutrition record itself,
                // which the common code after this branch encodes and sends.
                this.SendAllRecords(nutriFields);
                // A freshly constructed structure record, built without any data from this
                // nutrition file, follows the fields.
                this.SendRecord(new YapDigiNutritionStructure());
            }
            else if (supportedFile is YapDigiPrintFormatFile)
            {
                try
                {
                    // The print format list entry with the same record number is deleted first;
                    // any failure of that delete is ignored.
                    this.DeleteRecord(supportedFile.RecordNumber, YapDeviceSupportedFileTypes.PrintFormatList);
                }
                catch { }
            }

            // Chosen here, after every nested send and delete above, because those calls replace
            // EncodeJob and FtpFileName; moved earlier, this record would go to the last nested
            // target. An unsupported type throws YapDigiDPS5600FileNotSupportedException here,
            // outside the try, so it reaches the caller unwrapped.
            this.SetEncodeJob(supportedFile);
            // Encoding also runs outside the try, so encoder errors propagate without the
            // write-error wrapper.
            this.EncodeJob.ProcessJob(supportedFile, memoryStream);

            try
            {
                // The main record must upload before any linked record is sent. If it fails, the
                // linked records deleted above are not recreated.
                this.FtpClient.SendData(memoryStream, this.FtpFileName);

                if (ingredientsList.Any())
                {
                    this.SendAllRecords(ingredientsList);
                }
                if (specialMessagesList.Any())
                {
                    this.SendAllRecords(specialMessagesList);
                }
                if (storageTemperaturesList.Any())
                {
                    this.SendAllRecords(storageTemperaturesList);
                }
            }
            catch (YapFtpClientConnectionFailedException e1)
            {
                // A lost FTP connection gets its own exception type. Every other failure,
                // including one raised by the nested SendAllRecords calls, becomes a write error
                // naming the record's type and number.
                throw new YapDigiDPS5600ConnectionFailedException(this.DeviceName,e1);
            }
            catch (Exception e)
            {
                throw new YapDigiDPS5600WriteErrorException(this.DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber, e);
            }
        }

        /// <summary>
        /// Uploads a batch in phases. A first pass queues deletions for print format list entries
        /// and for every PLU's linked records, and builds the new linked records and nutrition
        /// fields; the deletions then go out as separate recursive batches. A second pass sends
        /// images one by one, print formats one file each and barcode formats as one AI file and
        /// one non-AI file, and encodes all other records back to back into one shared stream. The
        /// shared stream and the queued linked records are uploaded only when the batch had no
        /// image, print format or barcode.
        /// </summary>
        public override void SendAllRecords(List<YapDigiAbstractFile> supportedFileList)
        {
            // Deletion records come from CreateSupportedFile, as in DeleteRecord. Sending them
            // through this method encodes and uploads them much as DeleteRecord's default path
            // does, but batched into one upload per type.
            List<YapDigiAbstractFile> forDeletePrintFormatListList = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> forDeleteIngredients = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> forDeleteSpecialMessages = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> forDeleteStorageTemperatures = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> forDeleteNutritions = new List<YapDigiAbstractFile>();

            // Shared stream for every record that reaches the final else branch of the second
            // pass; each print format and each barcode group replaces it with a new stream instead
            // of reusing it.
            MemoryStream memoryStream = new MemoryStream();

            // Cleared by any image, print format or barcode format in the batch, and while it
            // stays true the shared stream is uploaded at the end. Example: a batch of three PLUs
            // leaves it true, and all three go up in one file; adding one image to that batch sets
            // it false.
            bool sendData = true;

            // Records collected in the first pass and sent after the main upload in this order:
            // ingredients, special messages, storage temperatures, nutrition files, then nutrition
            // fields with a structure record.
            List<YapDigiAbstractFile> ingredientsList = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> specialMessagesList = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> storageTemperaturesList = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> nutritionList = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> nutriFields = new List<YapDigiAbstractFile>();

            // Barcode formats are split by type because each type has its own device file. A
            // format whose type is neither AI nor NonAI lands in neither list and is not sent.
            List<YapDigiAbstractFile> barcodeFormatsWithAi = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> barcodeFormatsNonAi = new List<YapDigiAbstractFile>();

            // The first pass only collects. Nothing is sent until the whole list has been scanned,
            // so the deletions below run before any new record of the batch.
            supportedFileList.ForEach(supportedFile =>
            {
                if (supportedFile is YapDigiPrintFormatFile)
                {
                    // Queues deletion of the list entry numbered like the print format, the batch
                    // counterpart of the single delete in SendRecord.
                    forDeletePrintFormatListList.Add(this.CreateSupportedFile(supportedFile.RecordNumber, YapDigiDPS5600SupportedFileTypes.PrintFormatListFile));
                }

                if (supportedFile is YapDigiPLUFile)
                {
                    YapDigiPLUFile plu = supportedFile as YapDigiPLUFile;

                    // All four deletions are queued for every PLU whatever it holds, so linked
                    // records that the PLU no longer has are cleared too.
                    forDeleteIngredients.Add(this.CreateSupportedFile(plu.PLUNumber, this.GetNativeFileType(YapDeviceSupportedFileTypes.Ingredient)));
                    forDeleteSpecialMessages.Add(this.CreateSupportedFile(plu.PLUNumber, this.GetNativeFileType(YapDeviceSupportedFileTypes.SpecialMessage)));
                    forDeleteStorageTemperatures.Add(this.CreateSupportedFile(plu.PLUNumber, this.GetNativeFileType(YapDeviceSupportedFileTypes.StorageTemperature)));
                    forDeleteNutritions.Add(this.CreateSupportedFile(plu.PLUNumber, this.GetNativeFileType(YapDeviceSupportedFileTypes.Nutrition)));

                    // Same linking as in SendRecord: the linked record takes the PLU number, and
                    // the PLU's link field is set before the second pass encodes the PLU.
                    if (plu.Ingredients.Any())
                    {
                        YapDigiIngredientFile ingredientFile = new YapDigiIngredientFile(plu.PLUNumber, false);

                        ingredientFile.IngredientNames.AddRange(plu.Ingredients);
                        ingredientsList.Add(ingredientFile);

                        plu.LinkedIngredientNumber = plu.PLUNumber;
                    }

                    if (plu.SpecialMessages.Any())
                    {
                        YapDigiSpecialMessageFile specialMessage = new YapDigiSpecialMessageFile(plu.PLUNumber, false);

                        specialMessage.SpecialMessageNames.AddRange(plu.SpecialMessages);
                        specialMessagesList.Add(specialMessage);

                        plu.LinkedSpecialMessageNumber = plu.PLUNumber;
                    }

                    if (plu.StorageTemperatureTexts.Any())
                    {
                        YapDigiStorageTemperatureFile storageTemperatureFile = new YapDigiStorageTemperatureFile() { TemperatureNumber = plu.PLUNumber, TemperatureNames = plu.StorageTemperatureTexts };
                        storageTemperaturesList.Add(storageTemperatureFile);

                        plu.LinkedStorageTemperatureNumber = plu.PLUNumber;
                    }

                    // Nutrition files attached to PLUs are queued whole and later sent as their
                    // own batch. In that recursive call, the first pass extracts their fields and
                    // the second pass encodes the files themselves.
                    if (plu.Nutritions != null && plu.Nutritions.NutritionNumber > 0)
                    {
                        nutritionList.Add(plu.Nutritions);
                    }
                }
                else if (supportedFile is YapDigiNutritionFile)
                {
                    YapDigiNutritionFile nutritionFile = supportedFile as YapDigiNutritionFile;

                    // Fields are deduplicated per nutrition file here and again across the whole
                    // batch before sending. Two files in one batch carrying the same record number
                    // and unit symbol therefore send that field once, taken from the earlier file.
                    nutriFields.AddRange(nutritionFile.Fields.GroupBy(x => new
                    {
                        x.RecordNumber,
                        NumericValueUnitSymbol = x.NumericValueUnitSymbol
                    }).Select(g => g.First()).Cast<YapDigiAbstractFile>().ToList());
                }
            });

            // Deletion batches go out before any new data, one recursive call per record type, so
            // the device clears old linked data before the PLUs that refer to new linked data
            // arrive.
            if (forDeletePrintFormatListList.Any())
            {
                this.SendAllRecords(forDeletePrintFormatListList);
            }

            if(forDeleteIngredients.Any())
            {
                this.SendAllRecords(forDeleteIngredients);
            }
            if (forDeleteSpecialMessages.Any())
            {
                this.SendAllRecords(forDeleteSpecialMessages);
            }
            if (forDeleteStorageTemperatures.Any())
            {
                this.SendAllRecords(forDeleteStorageTemperatures);
            }
            if (forDeleteNutritions.Any())
            {
                this.SendAllRecords(forDeleteNutritions);
            }

            // The second pass routes each record by its runtime type. Images skip the shared
            // stream and go up one per file through SendRecord; print formats are encoded into a
            // stream of their own and uploaded at once to their numbered file.
            supportedFileList.ForEach(supportedFile =>
            {
                // Each image triggers its own SendRecord call, with its own stream, file name and
                // error wrapping.
                if (supportedFile is YapDigiImageFile)
                {
                    sendData = false;
                    this.SendRecord(supportedFile);
                }
                else if (supportedFile is YapDigiPrintFormatFile)
                {
                    // Each print format needs its own upload because SetEncodeJob puts its record
                    // number into the file name. A fresh stream follows each upload so the next
                    // print format starts from an empty buffer. Failures here are not inside any
                    // try, so they reach the caller unwrapped.
                    sendData = false;
                    this.SetEncodeJob(supportedFile);
                    this.EncodeJob.ProcessJob(supportedFile, memoryStream);
                    this.FtpClient.SendData(memoryStream, this.FtpFileName);

                    memoryStream = new MemoryStream();
                }
                else if (supportedFile is YapDigiBarcodeFormatFile)
                {
                    // Barcode formats are only sorted here and encoded after the pass, so all
                    // formats of one type end up in one file.
                    YapDigiBarcodeFormatFile barcodeFile = supportedFile as YapDigiBarcodeFormatFile;

                    switch (barcodeFile.BarcodeType)
                    {
                        case YapBarcodeTypes.AI:
                            barcodeFormatsWithAi.Add(barcodeFile); ;
                            break;
                        case YapBarcodeTypes.NonAI:
                            barcodeFormatsNonAi.Add(barcodeFile); ;
                            break;
                    }
                }
                else
                {
                    // Every other record type is appended to the shared stream. SetEncodeJob runs
                    // for each record, and the single upload below goes to the name set by the
                    // last call, so every record in the stream lands in the file of the last
                    // record's type.
                    this.SetEncodeJob(supportedFile);
                    this.EncodeJob.ProcessJob(supportedFile, memoryStream);
                }
            });

            // AI barcode formats are encoded into one new stream and uploaded as one file, leaving
            // out anything written earlier to the shared stream. Example: three AI formats give
            // one upload of three encoded records to the AI barcode file name.
            if (barcodeFormatsWithAi.Any())
            {
                sendData = false;

                memoryStream = new MemoryStream();

                foreach (YapDigiAbstractFile barcodeFile in barcodeFormatsWithAi)
                {
                    this.SetEncodeJob(barcodeFile);
                    this.EncodeJob.ProcessJob(barcodeFile, memoryStream);
                }

                this.FtpClient.SendData(memoryStream, this.FtpFileName);
            }

            // Non-AI formats follow the same pattern with their own stream and file; when both
            // kinds are present, the AI file is uploaded first.
            if (barcodeFormatsNonAi.Any())
            {
                sendData = false;

                memoryStream = new MemoryStream();

                foreach (YapDigiAbstractFile barcodeFile in barcodeFormatsNonAi)
                {
                    this.SetEncodeJob(barcodeFile);
                    this.EncodeJob.ProcessJob(barcodeFile, memoryStream);
                }

                this.FtpClient.SendData(memoryStream, this.FtpFileName);
            }

            // Final upload of the shared stream, then the linked records queued in the first pass.
            // Each follow-up is a recursive batch, so PLU-linked records are stored only after the
            // PLUs that point at them.
            if (sendData)
            {
                try
                {
                    this.FtpClient.SendData(memoryStream, this.FtpFileName);

                    // The follow-ups sit after the main upload in the same try, so a failed main
                    // upload stops them all.
                    if (ingredientsList.Any())
                    {
                        this.SendAllRecords(ingredientsList);
                    }
                    if (specialMessagesList.Any())
                    {
                        this.SendAllRecords(specialMessagesList);
                    }
                    if (storageTemperaturesList.Any())
                    {
                        this.SendAllRecords(storageTemperaturesList);
                    }
                    // Nutrition files from PLUs go as one recursive batch. That call also sends
                    // their fields and a structure record through the nutrition branch of its own
                    // first pass.
                    if (nutritionList.Any())
                    {
                        this.SendAllRecords(nutritionList);
                    }
                    if (nutriFields.Any())
                    {
                        // Regroups by the same key across every nutrition file of the batch, so a
                        // field repeated across files is kept once, from the earliest file.
                        nutriFields = nutriFields.GroupBy(x => new
                        {
                            x.RecordNumber,
                            NumericValueUnitSymbol = (x as YapDigiNutritionField).NumericValueUnitSymbol
                        }).Select(g => g.First()).Cast<YapDigiAbstractFile>().ToList();

                        this.SendAllRecords(nutriFields);
                        // One fresh structure record follows the fields, even when the batch held
                        // several nutrition files.
                        this.SendRecord(new YapDigiNutritionStructure());
                    }
                }
                catch (YapFtpClientConnectionFailedException e1)
                {
                    throw new YapDigiDPS5600ConnectionFailedException(this.DeviceName,e1);
                }
                catch (Exception e)
                {
                    // Errors are labelled with the first record's type and carry no record number,
                    // because the failing record is not tracked.
                    throw new YapDigiDPS5600WriteErrorException(this.DeviceName, supportedFileList[0].GetType().Name, e);
                }
            }
        }
        #endregion

        #region Delete Methods

        /// <summary>
        /// Removes one record. For most types it encodes a record that CreateSupportedFile builds
        /// for that number and uploads it to the type's file. Images are removed by deleting their
        /// numbered file. A PLU also cascades to its four linked record types under the same
        /// number.
        /// </summary>
        public override void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            MemoryStream memoryStream = new MemoryStream();

            // GetNativeFileType throws for a type with no device mapping, and CreateSupportedFile
            // throws for a device type it cannot build. Both run before the try, so those errors
            // reach the caller unwrapped.
            YapDigiAbstractFile supportedFile = this.CreateSupportedFile(recordNumber, this.GetNativeFileType(supportedFileType));

            // SetEncodeJob fills FtpFileName with the send name and, for images, substitutes the
            // record number, so the Image case below deletes exactly that file. Example: image 4
            // gives IMG3 + DeviceNumber + _00000004.BMP.
            this.SetEncodeJob(supportedFile);

            try
            {
                switch (supportedFileType)
                {
                    case YapDeviceSupportedFileTypes.Image:
                    {
                        this.FtpClient.DeleteFile(this.FtpFileName);
                        break;
                    }
                    case YapDeviceSupportedFileTypes.PLU:
                    {
                        // The PLU record goes first, then each linked type is deleted by its own
                        // nested call whose failure is swallowed. The nested calls replace
                        // EncodeJob and FtpFileName, which no longer matters once the PLU upload
                        // is done.
                        this.EncodeJob.ProcessJob(supportedFile, memoryStream);
                        this.FtpClient.SendData(memoryStream, this.FtpFileName);

                        try
                        {
                            this.DeleteRecord(recordNumber, YapDeviceSupportedFileTypes.Ingredient);
                        }
                        catch { }
                        try
                        {
                            this.DeleteRecord(recordNumber, YapDeviceSupportedFileTypes.SpecialMessage);
                        }
                        catch { }
                        try
                        {
                            this.DeleteRecord(recordNumber, YapDeviceSupportedFileTypes.StorageTemperature);
                        }
                        catch { }
                        try
                        {
                            this.DeleteRecord(recordNumber, YapDeviceSupportedFileTypes.Nutrition);
                        }
                        catch { }

                        break;
                    }
                    default:
                    {
                        this.EncodeJob.ProcessJob(supportedFile, memoryStream);
                        this.FtpClient.SendData(memoryStream, this.FtpFileName);
                        break;
                    }
                }
            }
            catch (YapFtpClientConnectionFailedException e1)
            {
                // A lost connection maps to its own type. Any other failure becomes a delete error
                // carrying the generic type name and record number; failures inside the swallowed
                // cascade never reach these handlers.
                throw new YapDigiDPS5600ConnectionFailedException(this.DeviceName,e1);
            }
            catch (Exception e)
            {
                throw new YapDigiDPS5600DeleteErrorException(this.DeviceName, supportedFileType.ToString(), recordNumber, e);
            }
        }

        /// <summary>
        /// Clears every record of a type. Most types delete the whole file named by the delete
        /// prefix. Barcode clears both of its files, password goes through DeleteRecord with number
        /// 0, images are removed slot by slot, PLU cascades to its linked types, and preset keys
        /// are overwritten record by record instead of deleting a file.
        /// </summary>
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            // The name is built for a delete: CSV types get the D suffix and ALL, so PLU becomes
            // PLU0DALL.CSV and ingredients become ING0DALL.CSV. For images the name still holds
            // the YYYYYYYY placeholder, which is filled per slot below.
            this.SetFtpFileName(this.GetNativeFileType(supportedFileType), YapDigiDPSCommandFtpTypes.DeleteRecord);

            try
            {
                switch (supportedFileType)
                {
                    case YapDeviceSupportedFileTypes.Barcode:
                    {
                        // Barcode formats span two files. The AI file named above is removed
                        // first, then the non-AI file is cleared.
                        this.FtpClient.DeleteFile(this.FtpFileName);
                        this.DeleteAllRecords(YapDeviceSupportedFileTypes.BarcodeNonAI);
                        break;
                    }
                    case YapDeviceSupportedFileTypes.Password:
                    {
                        // Password is cleared by uploading an encoded record numbered 0 through
                        // DeleteRecord, not by deleting a file. A delete error from that call is
                        // wrapped once more by the outer handler.
                        this.DeleteRecord(0, supportedFileType);
                        break;
                    }
                    case YapDeviceSupportedFileTypes.Image:
                    {
                        // Walks slots 0 to 99, the same range GetAllRecords reads. Example: slot
                        // 42 deletes IMG3 + DeviceNumber + _00000042.BMP. A slot whose delete
                        // fails is skipped, and the loop continues.
                        int i = 0;

                        while (i < 100)
                        {
                            try
                            {
                                this.FtpClient.DeleteFile(this.FtpFileName.Replace("YYYYYYYY", i.ToString("00000000")));
                            }
                            catch (YapFtpClientConnectionFailedException)
                            {
                                // Rethrown so that a lost connection ends the loop at once; the
                                // outer handler then turns it into
                                // YapDigiDPS5600ConnectionFailedException.
                                throw;
                            }
                            catch { }

                            i++;
                        }

                        break;
                    }
                    case YapDeviceSupportedFileTypes.PLU:
                    {
                        // The PLU file goes first. Each linked type is then cleared in its own
                        // try, so one failing type does not stop the others.
                        this.FtpClient.DeleteFile(this.FtpFileName);

                        try
                        {
                            this.DeleteAllRecords(YapDeviceSupportedFileTypes.Ingredient);
                        }
                        catch { }
                        try
                        {
                            this.DeleteAllRecords(YapDeviceSupportedFileTypes.SpecialMessage);
                        }
                        catch { }
                        try
                        {
                            this.DeleteAllRecords(YapDeviceSupportedFileTypes.StorageTemperature);
                        }
                        catch { }
                        try
                        {
                            this.DeleteAllRecords(YapDeviceSupportedFileTypes.Nutrition);
                        }
                        catch { }

                        break;
                    }

                    // Preset keys are not cleared by deleting a file. Instead, 500 records
                    // numbered 1 to 500 are built with the same true flag CreateSupportedFile uses
                    // and sent as one batch on the shared-stream path of SendAllRecords. Keys
                    // numbered above 500 are not touched.
                    case YapDeviceSupportedFileTypes.PresetKey:
                    {
                        List<YapDigiAbstractFile> supportedFileList = new List<YapDigiAbstractFile>();

                        for (int i = 0; i < 500; i++)
                        {
                            supportedFileList.Add(new YapDigiPresetKeyFile(i + 1, true));
                        }

                        this.SendAllRecords(supportedFileList);

                        break;
                    }

                    default:
                    {
                        // Deletes the whole CSV file named above in one FTP call.
                        this.FtpClient.DeleteFile(this.FtpFileName);
                        break;
                    }
                }

            }
            catch (YapFtpClientConnectionFailedException e1)
            {
                // Nested errors are wrapped again: a delete error from a nested call comes out as
                // a delete error whose inner exception is the nested one.
                throw new YapDigiDPS5600ConnectionFailedException(this.DeviceName,e1);
            }
            catch (Exception e)
            {
                throw new YapDigiDPS5600DeleteErrorException(this.DeviceName, supportedFileType.ToString(), e);
            }
        }
        #endregion

        #region Get Methods

        /// <summary>
        /// Reads one record. Images are fetched directly from their numbered file. Every other type
        /// downloads all records of that type through GetAllRecords and picks the one whose
        /// RecordNumber matches, so a single read costs a full download.
        /// </summary>
        public override YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            // Only images take the direct path. Print formats, though also stored one per file,
            // still go through the 100-slot probe in GetAllRecords.
            if (supportedFileType == YapDeviceSupportedFileTypes.Image)
            {
                this.SetDecodeJob(this.GetNativeFileType(supportedFileType));

                this.SetFtpFileName(this.GetNativeFileType(supportedFileType), YapDigiDPSCommandFtpTypes.GetData);
                // SetFtpFileName leaves the placeholder in the name, and it is replaced here by
                // the eight-digit zero-padded record number. Example: record 7 reads IMG3 +
                // DeviceNumber + _00000007.BMP.
                this.FtpFileName = this.FtpFileName.Replace("YYYYYYYY", recordNumber.ToString("00000000"));

                MemoryStream memoryStream = new MemoryStream();

                YapDigiAbstractFile supportedFile;

                try
                {
                    // Any download failure other than a lost connection becomes a read error
                    // without a record number.
                    this.FtpClient.GetData(memoryStream, this.FtpFileName);
                }
                catch (YapFtpClientConnectionFailedException e1)
                {
                    throw new YapDigiDPS5600ConnectionFailedException(this.DeviceName,e1);
                }
                catch (Exception e)
                {
                    throw new YapDigiDPS5600ReadErrorException(this.DeviceName, supportedFileType.ToString(), e);
                }

                // Decoding runs outside the try, so decoder failures reach the caller unwrapped.
                // The decoded image then gets the requested number as ImageNumber, as
                // GetAllRecords does for each slot.
                supportedFile = this.DecodeJob.ProcessJob(memoryStream);

                (supportedFile as YapDigiImageFile).ImageNumber = recordNumber;

                return supportedFile;
            }
            else
            {
                List<YapDigiAbstractFile> records;

                try
                {
                    // Not-supported and raw FTP connection errors pass through unchanged; anything
                    // else is turned into a read error carrying the requested record number.
                    records = this.GetAllRecords(supportedFileType);
                }
                catch (YapDigiDPS5600FileNotSupportedException)
                {
                    throw;
                }
                catch (YapFtpClientConnectionFailedException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw new YapDigiDPS5600ReadErrorException(this.DeviceName, supportedFileType.ToString(), recordNumber, e);
                }

                var result = records.Where(x => x.RecordNumber == recordNumber);

                // Exactly one match is required: no match and duplicate numbers both raise the
                // no-data exception. Example: two records numbered 15 in the file make a read of
                // 15 fail even though data exists.
                if (result.Count() != 1)
                {
                    throw new YapDigiDPS5600NoDataException(this.DeviceName, supportedFileType.ToString(), recordNumber);
                }

                YapDigiAbstractFile supportedFile = result.First();

                // A PLU is completed from its linked files. Its ingredients and messages were
                // attached by GetAllRecords above. Each lookup below that finds nothing is
                // ignored, so a PLU with no temperature or nutrition is still returned. Other
                // errors from these lookups propagate.
                if (supportedFileType == YapDeviceSupportedFileTypes.PLU)
                {
                    try
                    {
                        // The nested GetRecord downloads the whole temperature file again for this
                        // one PLU; its type is not PLU, so it does not recurse further.
                        YapDigiStorageTemperatureFile storageTemperatureFile = (YapDigiStorageTemperatureFile)this.GetRecord(supportedFile.RecordNumber, YapDeviceSupportedFileTypes.StorageTemperature);

                        if (storageTemperatureFile != null)
                        {
                            (supportedFile as YapDigiPLUFile).StorageTemperatureTexts = storageTemperatureFile.TemperatureNames;
                        }
                    }
                    catch (YapDigiDPS5600NoDataException) { }

                    try
                    {
                        // Same for nutrition: a full reread of the nutrition file, whose match
                        // replaces whatever GetAllRecords had already attached.
                        YapDigiNutritionFile nutritionFile = (YapDigiNutritionFile)this.GetRecord(supportedFile.RecordNumber, YapDeviceSupportedFileTypes.Nutrition);

                        if (nutritionFile != null)
                        {
                            (supportedFile as YapDigiPLUFile).Nutritions = nutritionFile;
                        }
                    }
                    catch (YapDigiDPS5600NoDataException) { }
                }

                return supportedFile;
            }
        }

        /// <summary>
        /// Downloads and decodes every record of a type. Numbered-file types are probed slot by
        /// slot; the rest come from one CSV download decoded line by line with the device encoding.
        /// PLUs are then completed with their linked records, each type read by a recursive call,
        /// and barcode reads append the non-AI file after the AI one.
        /// </summary>
        public override List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            List<YapDigiAbstractFile> records = new List<YapDigiAbstractFile>();

            // The decoder is picked once, before any transfer, and an unsupported type throws
            // here. The recursive calls further down replace it only after this type's decoding is
            // finished.
            this.SetDecodeJob(this.GetNativeFileType(supportedFileType));

            // Images and print formats are stored one per file. Slots 0 to 99 are probed in turn. A slot that fails
            // to download or decode is skipped silently, and only a lost connection stops the
            // loop.
            if (supportedFileType == YapDeviceSupportedFileTypes.Image || supportedFileType == YapDeviceSupportedFileTypes.PrintFormat)
            {
                for (int i = 0; i < 100; i++)
                {
                    this.SetFtpFileName(this.GetNativeFileType(supportedFileType), YapDigiDPSCommandFtpTypes.GetData);
                    // The name is rebuilt for each slot because Replace consumes the placeholder.
                    // Example: slot 3 of print formats reads FMT7 + DeviceNumber + _00000003.BIN.
                    this.FtpFileName = this.FtpFileName.Replace("YYYYYYYY", i.ToString("00000000"));

                    MemoryStream stream = new MemoryStream();

                    try
                    {
                        this.FtpClient.GetData(stream, this.FtpFileName);

                        YapDigiAbstractFile supportedFile = this.DecodeJob.ProcessJob(stream);
                        // Images get their slot index as ImageNumber; print formats keep whatever
                        // number their decoder set.
                        if (supportedFile is YapDigiImageFile) (supportedFile as YapDigiImageFile).ImageNumber = i;

                        records.Add(supportedFile);
                    }
                    catch (YapFtpClientConnectionFailedException e1)
                    {
                        throw new YapDigiDPS5600ConnectionFailedException(this.DeviceName,e1);
                    }
                    catch { }
                }
            }
            else
            {
                // One download for the whole type under the GetData name, for example ING0UALL.CSV
                // for ingredients.
                this.SetFtpFileName(this.GetNativeFileType(supportedFileType), YapDigiDPSCommandFtpTypes.GetData);
                MemoryStream memoryStream = new MemoryStream();

                try
                {
                    this.FtpClient.GetData(memoryStream, this.FtpFileName);
                }
                catch (YapFtpClientConnectionFailedException e1)
                {
                    throw new YapDigiDPS5600ConnectionFailedException(this.DeviceName,e1);
                }
                catch (Exception e)
                {
                    // Unlike the slot loop, a failed single download is fatal and becomes a read
                    // error naming the type.
                    throw new YapDigiDPS5600ReadErrorException(this.DeviceName, supportedFileType.ToString(), e);
                }

                if (supportedFileType == YapDeviceSupportedFileTypes.PrintFormat)
                {
                    // The stream is cut into consecutive chunks of tempvar.Length bytes, and each
                    // chunk is decoded as one record; the same buffer is reused for every chunk.
                    byte[] tempvar = new byte[36320];
                    while (memoryStream.Read(tempvar, 0, tempvar.Length) > 0)
                    {
                        records.Add(this.DecodeJob.ProcessJob(tempvar));
                    }
                }
                else
                {
                    // The integer value of EncodingCharacters is passed to Encoding.GetEncoding as
                    // a code page. ReadLine splits on any line break, each line becomes one
                    // record, and an empty download yields no records.
                    StreamReader streamReader = new StreamReader(memoryStream, Encoding.GetEncoding((int)this.EncodingCharacters));
                    string line;
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        records.Add(this.DecodeJob.ProcessJob(line));
                    }
                }
            }

            // PLU completion reads the linked types in a fixed order: ingredients, special
            // messages, storage temperatures, then nutrition, each as a full recursive
            // GetAllRecords.
            if (supportedFileType == YapDeviceSupportedFileTypes.PLU)
            {
                List<YapDigiAbstractFile> ingredientFileList = this.GetAllRecords(YapDeviceSupportedFileTypes.Ingredient);

                // GroupJoin acts as a left outer join here: every PLU survives, and one with no
                // ingredient record of its number gets an empty list. Example: PLU 8 with
                // ingredient records 8 holding A, B and another 8 holding C gets Ingredients A, B,
                // C in file order.
                records = records.GroupJoin(ingredientFileList, plu => plu.RecordNumber, ingredient => ingredient.RecordNumber, (plu, pluIngredients) =>
                {
                    (plu as YapDigiPLUFile).Ingredients = pluIngredients.Cast<YapDigiIngredientFile>().SelectMany(x => x.IngredientNames).ToList();
                    return plu;
                }).Cast<YapDigiAbstractFile>().ToList();

                List<YapDigiAbstractFile> specialMessageFileList = this.GetAllRecords(YapDeviceSupportedFileTypes.SpecialMessage);

                // Same join for special messages; the joined list replaces any list the PLU
                // decoder filled.
                records = records.GroupJoin(specialMessageFileList, plu => plu.RecordNumber, specialMessage => specialMessage.RecordNumber, (plu, pluSpecialMessages) =>
                {
                    (plu as YapDigiPLUFile).SpecialMessages = pluSpecialMessages.Cast<YapDigiSpecialMessageFile>().SelectMany(x => x.SpecialMessageNames).ToList();
                    return plu;
                }).Cast<YapDigiAbstractFile>().ToList();

                List<YapDigiAbstractFile> storageTemperatureFileList = this.GetAllRecords(YapDeviceSupportedFileTypes.StorageTemperature);
                foreach (YapDigiPLUFile plu in records)
                {
                    // Temperatures take the first record with the PLU's number; a PLU without one
                    // keeps whatever texts its decoder gave it.
                    YapDigiAbstractFile storageTemperatureFile = storageTemperatureFileList.Where(x => x.RecordNumber == plu.RecordNumber).FirstOrDefault();
                    if (storageTemperatureFile != null)
                    {
                        plu.StorageTemperatureTexts = (storageTemperatureFile as YapDigiStorageTemperatureFile).TemperatureNames;
                    }
                }

                List<YapDigiAbstractFile> nutritionFileList = this.GetAllRecords(YapDeviceSupportedFileTypes.Nutrition);
                // Nutrition takes the first joined record whose NutritionNumber also equals the
                // PLU number. With none, Nutritions is set to null, unlike the temperature step,
                // which leaves the field alone.
                records = records.GroupJoin(nutritionFileList, plu => plu.RecordNumber, nutrition => nutrition.RecordNumber, (plu, pluNutritions) =>
                {
                    (plu as YapDigiPLUFile).Nutritions = pluNutritions.Cast<YapDigiNutritionFile>().Where(x => x.NutritionNumber == plu.RecordNumber).FirstOrDefault();
                    return plu;
                }).Cast<YapDigiAbstractFile>().ToList();
            }
            else if (supportedFileType == YapDeviceSupportedFileTypes.Barcode)
            {
                // The generic Barcode type maps to the AI file, so the non-AI records are fetched
                // by a recursive call and appended after the AI ones.
                records.AddRange(this.GetAllRecords(YapDeviceSupportedFileTypes.BarcodeNonAI));
            }

            return records;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Turns a device file type and a transfer direction into the FTP name stored in
        /// FtpFileName. CSV names are prefix + suffix + ALL + .CSV, where the suffix is U for
        /// downloads and D for both sends and deletes, so a send and a delete of one type target
        /// the same name. Examples: PLU with GetData gives PLU0UALL.CSV, and an ingredient with
        /// SendData gives ING0DALL.CSV.
        /// </summary>
        private void SetFtpFileName(YapDigiDPS5600SupportedFileTypes supportedFileType, YapDigiDPSCommandFtpTypes commandType)
        {
            string suffix = string.Empty;
            string commandFtpType = string.Empty;

            // commandFtpType is ALL for every handled direction, so the direction shows only in
            // the suffix.
            switch (commandType)
            {
                case YapDigiDPSCommandFtpTypes.DeleteRecord:
                    {
                        suffix = "D";
                        commandFtpType = "ALL";

                        break;
                    }
                case YapDigiDPSCommandFtpTypes.GetData:
                    {
                        suffix = "U";
                        commandFtpType = "ALL";

                        break;
                    }
                case YapDigiDPSCommandFtpTypes.SendData:
                    {
                        suffix = "D";
                        commandFtpType = "ALL";

                        break;
                    }
            }

            switch (supportedFileType)
            {
                // Image and print format names ignore the direction. They carry the device number
                // and an eight-character YYYYYYYY placeholder that callers replace with the
                // zero-padded record number.
                case YapDigiDPS5600SupportedFileTypes.ImageFile:
                    {
                        this.FtpFileName = "IMG3" + this.DeviceNumber + "_YYYYYYYY.BMP";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.PrintFormatFile:
                    {
                        this.FtpFileName = "FMT7" + this.DeviceNumber + "_YYYYYYYY.BIN";
                        break;
                    }
                // Barcode
                case YapDigiDPS5600SupportedFileTypes.BarcodeNonAIFormatFile:
                    {
                        // Barcode formats use two files, CFP0 for non-AI and F128 for AI formats,
                        // matching the split in SendAllRecords, DeleteAllRecords and
                        // GetAllRecords.
                        this.FtpFileName = "CFP0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile:
                    {
                        this.FtpFileName = "F128" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.AdvertisementFile:
                    {
                        this.FtpFileName = "CMM0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.AICodeFile:
                    {
                        this.FtpFileName = "I128" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.AllergenFile:
                    {
                        this.FtpFileName = "ALG0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.ClerkFile:
                    {
                        this.FtpFileName = "OPE0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.CountryFile:
                    {
                        this.FtpFileName = "CNT0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.CuttingHallFile:
                    {
                        this.FtpFileName = "CUT0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.DepartmentFile:
                    {
                        this.FtpFileName = "CLS2" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.EECFile:
                    {
                        this.FtpFileName = "EEC0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.FishingAreaFile:
                    {
                        this.FtpFileName = "FSA0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.FishingGearTypeFile:
                    {
                        this.FtpFileName = "FGT0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.FishingSpeciesFile:
                    {
                        this.FtpFileName = "FSP0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.IngredientFile:
                    {
                        this.FtpFileName = "ING0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.MainGroupFile:
                    {
                        this.FtpFileName = "CLS1" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.NutritionFile:
                    {
                        this.FtpFileName = "NUT1" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.NutritionFieldFile:
                    {
                        this.FtpFileName = "NUT2" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.NutritionStructureFile:
                    {
                        this.FtpFileName = "NUT4" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.PasswordFile:
                    {
                        this.FtpFileName = "PAS0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.PLUFile:
                    {
                        this.FtpFileName = "PLU0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.PresetKeyFile:
                    {
                        this.FtpFileName = "PPS0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.PrintFormatListFile:
                    {
                        this.FtpFileName = "FML6" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile:
                    {
                        this.FtpFileName = "PLS0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.ProductionMethodFile:
                    {
                        this.FtpFileName = "FPM0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.SearchingWordFile:
                    {
                        this.FtpFileName = "SNA0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.SecondNameFile:
                    {
                        this.FtpFileName = "CMN2" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.SecondTextFile:
                    {
                        this.FtpFileName = "URL0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.ThirdTextFile:
                    {
                        this.FtpFileName = "CMT3" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.ShopNameFile:
                    {
                        this.FtpFileName = "SHP0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile:
                    {
                        this.FtpFileName = "SLA0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.SpecialMessageFile:
                    {
                        this.FtpFileName = "SPM0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile:
                    {
                        this.FtpFileName = "TMP0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.SystemFile:
                    {
                        this.FtpFileName = "DAT0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.TextFile:
                    {
                        this.FtpFileName = "CMT2" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile:
                    {
                        this.FtpFileName = "KND3" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile:
                    {
                        this.FtpFileName = "KND1" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.TraceabilityFile:
                    {
                        this.FtpFileName = "TRC2" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile:
                    {
                        this.FtpFileName = "KND0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.TraceabilitySupplierFile:
                    {
                        this.FtpFileName = "SUP0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile:
                    {
                        this.FtpFileName = "KND2" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.TrayFile:
                    {
                        this.FtpFileName = "TRY0" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                case YapDigiDPS5600SupportedFileTypes.ImageInfoFile:
                    {
                        this.FtpFileName = "IML3" + suffix + commandFtpType + ".CSV";
                        break;
                    }
                // Any device type not listed throws before a name is set, so no transfer starts
                // with it.
                default:
                    throw new YapDigiDPS5600FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Picks the file name and a new encoder from the record's runtime type. Both go into
        /// shared fields, so this must run right before the matching ProcessJob and SendData.
        /// Branches are tried top to bottom with is-checks, and the first match wins, so a subtype
        /// is handled by the first branch that names it or one of its base types.
        /// </summary>
        protected override void SetEncodeJob(YapDigiAbstractFile supportedFile)
        {
            if (supportedFile is YapDigiAdvertisementFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.AdvertisementFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new AdvertisementEncodeJob(this);
            }
            else if (supportedFile is YapDigiSecondNameFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.SecondNameFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new SecondNameFileSerializer(this);
            }
            else if (supportedFile is YapDigiAICodeFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.AICodeFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new AICodeEncodeJob(this);
            }
            else if (supportedFile is YapDigiAllergenFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.AllergenFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new AllergenEncodeJob(this);
            }
            else if (supportedFile is YapDigiBarcodeFormatFile)
            {
                YapDigiBarcodeFormatFile barcodeFile = supportedFile as YapDigiBarcodeFormatFile;

                // The barcode type decides the file: NonAI uses the CFP0 name and the non-AI
                // exporter, and every other value goes to the F128 file.
                if (barcodeFile.BarcodeType == YapBarcodeTypes.NonAI)
                {
                    this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.BarcodeNonAIFormatFile, YapDigiDPSCommandFtpTypes.SendData);
                    this.EncodeJob = new global::BarcodeFormatExport.BarcodeFormatExporter(this);
                }
                else
                {
                    this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile, YapDigiDPSCommandFtpTypes.SendData);
                    this.EncodeJob = new global::BarcodeEncoding.BarcodeEncodeJob(this);
                }
            }
            else if (supportedFile is YapDigiCountryFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.CountryFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new CountryFileExporter(this);
            }
            else if (supportedFile is YapDigiCuttingHallFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.CuttingHallFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new CuttingHallFileExporter(this);
            }
            else if (supportedFile is YapDigiDepartmentFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.DepartmentFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new DepartmentFileExporter(this);
            }
            else if (supportedFile is YapDigiEECFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.EECFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new EecFileExporter(this);
            }
            else if (supportedFile is YapDigiFishingAreaFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.FishingAreaFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new FishingAreaFileExporter(this);
            }
            else if (supportedFile is YapDigiFishingGearTypeFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.FishingGearTypeFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new FishingGearTypeExportJob(this);
            }
            else if (supportedFile is YapDigiFishingSpeciesFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.FishingSpeciesFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new FishingSpeciesExportJob(this);
            }
            else if (supportedFile is YapDigiImageFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.ImageFile, YapDigiDPSCommandFtpTypes.SendData);
                // Numbered-file types get their record number written into the name now, so the
                // caller's SendData or DeleteFile hits that one slot. Example: image 12 is sent as
                // IMG3 + DeviceNumber + _00000012.BMP.
                this.FtpFileName = this.FtpFileName.Replace("YYYYYYYY", supportedFile.RecordNumber.ToString("00000000"));
                this.EncodeJob = new ImageExportJob(this);
            }
            else if (supportedFile is YapDigiIngredientFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.IngredientFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new IngredientExportJob(this);
            }
            else if (supportedFile is YapDigiMainGroupFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.MainGroupFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new MainGroupExportJob(this);
            }
            else if (supportedFile is YapDigiNutritionFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.NutritionFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new NutritionRecordWriter(this);
            }
            else if (supportedFile is YapDigiNutritionField)
            {
                // Nutrition fields encode to their own NUT2 file, separate from the NUT1 nutrition
                // file, so the nutrition paths of both send methods upload them as one NUT2 batch.
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.NutritionFieldFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new NutritionFieldExportJob(this);
            }
            else if (supportedFile is YapDigiNutritionStructure)
            {
                // The structure record has its own NUT4 file and is sent after the fields by both
                // send paths.
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.NutritionStructureFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new StructureRecordWriter(this);
            }
            else if (supportedFile is YapDigiPasswordFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.PasswordFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new PasswordFileWriter(this);
            }
            else if (supportedFile is YapDigiPLUFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.PLUFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new PluExportJob(this);
            }
            else if (supportedFile is YapDigiPresetKeyFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.PresetKeyFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new PresetKeyExportJob(this);
            }
            else if (supportedFile is YapDigiPrintFormatFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.PrintFormatFile, YapDigiDPSCommandFtpTypes.SendData);
                // Print format record 5, for example, goes to FMT7 + DeviceNumber + _00000005.BIN.
                this.FtpFileName = this.FtpFileName.Replace("YYYYYYYY", supportedFile.RecordNumber.ToString("00000000"));
                this.EncodeJob = new PrintFormatXmlEncodeJob(this);
            }
            else if (supportedFile is YapDigiPrintFormatListFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.PrintFormatListFile, YapDigiDPSCommandFtpTypes.SendData);
                this.FtpFileName = this.FtpFileName.Replace("YYYYYYYY", supportedFile.RecordNumber.ToString("00000000"));
                this.EncodeJob = new PrintFormatListEncodeJob(this);
            }
            else if (supportedFile is YapDigiProductionPlaceFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new ProductionPlaceEncodeJob(this);
            }
            else if (supportedFile is YapDigiProductionMethodFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.ProductionMethodFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new ProductionMethodEncodeJob(this);
            }
            else if (supportedFile is YapDigiSearchingWordFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.SearchingWordFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new SearchingWordFileSerializer(this);
            }
            else if (supportedFile is YapDigiSecondNameFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.SecondNameFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new SecondNameFileSerializer(this);
            }
            else if (supportedFile is YapDigiSecondTextFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.SecondTextFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new SecondTextFileSerializer(this);
            }
            else if (supportedFile is YapDigiThirdTextFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.ThirdTextFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new ThirdTextWriter(this);
            }
            else if (supportedFile is YapDigiShopNameFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.ShopNameFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new ShopNameFileSerializer(this);
            }
            else if (supportedFile is YapDigiSlaughterhouseFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new SlaughterhouseFileSerializer(this);
            }
            else if (supportedFile is YapDigiSpecialMessageFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.SpecialMessageFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new SpecialMessageFileSerializer(this);
            }
            else if (supportedFile is YapDigiStorageTemperatureFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new StorageTemperatureWriter(this);
            }
            else if (supportedFile is YapDigiSystemFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.SystemFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new SystemFileWriter(this);
            }
            else if (supportedFile is YapDigiTextFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.TextFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new global::TextEncoding.TextWriter(this);
            }
            else if (supportedFile is YapDigiTraceabilityBreedFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new TraceabilityBreedWriter(this);
            }
            else if (supportedFile is YapDigiTraceabilityCategoryFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new TraceabilityCategoryWriter(this);
            }
            else if (supportedFile is YapDigiTraceabilityFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.TraceabilityFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new TraceabilityCsvExporter(this);
            }
            else if (supportedFile is YapDigiTraceabilityKindFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new KindCsvExporter(this);
            }
            else if (supportedFile is YapDigiTraceabilitySupplierFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.TraceabilitySupplierFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new SupplierCsvExporter(this);
            }
            else if (supportedFile is YapDigiTraceabilityTypeFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new TypeCsvExporter(this);
            }
            else if (supportedFile is YapDigiTrayFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.TrayFile, YapDigiDPSCommandFtpTypes.SendData);
                this.EncodeJob = new TrayCsvExporter(this);
            }
            else if (supportedFile is YapDigiImageInfoFile)
            {
                this.SetFtpFileName(YapDigiDPS5600SupportedFileTypes.ImageInfoFile, YapDigiDPSCommandFtpTypes.SendData);
                this.FtpFileName = this.FtpFileName.Replace("YYYYYYYY", supportedFile.RecordNumber.ToString("00000000"));
                this.EncodeJob = new YapDigiDPS5600EncodeImageInfoCsvJob(this);
            }
            else
            {
                // Unmatched types throw before anything is assigned, so FtpFileName and EncodeJob
                // keep the values of the previous call.
                throw new YapDigiDPS5600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
            }
        }
        #endregion

        #region Override Methods

        /// <summary>
        /// Sets DecodeJob to a fresh decoder for a device file type. It does not touch FtpFileName,
        /// so callers set the name separately with SetFtpFileName, and types without a case fall to
        /// the default and throw.
        /// </summary>
        private void SetDecodeJob(YapDigiDPS5600SupportedFileTypes supportedFileType)
        {
            switch (supportedFileType)
            {
                case YapDigiDPS5600SupportedFileTypes.AdvertisementFile:
                    this.DecodeJob = new AdvertisementDecodeJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.AICodeFile:
                    this.DecodeJob = new AICodeDecodeJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.AllergenFile:
                    this.DecodeJob = new AllergenDecodeJob(this);
                    break;
                // Each barcode file has its own decoder, matching its own file name; GetAllRecords
                // for Barcode decodes the AI file and then recurses for the non-AI one.
                case YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile:
                    this.DecodeJob = new BarcodeDecodeJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.BarcodeNonAIFormatFile:
                    this.DecodeJob = new YapDigiDPS5600DecodeBarcodeNonAiFormatCsvJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.CountryFile:
                    this.DecodeJob = new CountryFileImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.CuttingHallFile:
                    this.DecodeJob = new CuttingHallFileImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.DepartmentFile:
                    this.DecodeJob = new DepartmentFileImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.EECFile:
                    this.DecodeJob = new EecFileImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.FishingAreaFile:
                    this.DecodeJob = new FishingAreaFileImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.FishingGearTypeFile:
                    this.DecodeJob = new FishingGearTypeFileImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.FishingSpeciesFile:
                    this.DecodeJob = new FishingGearTypeImportJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.ImageFile:
                    this.DecodeJob = new ImageImportJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.IngredientFile:
                    this.DecodeJob = new IngredientImportJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.MainGroupFile:
                    this.DecodeJob = new MainGroupImportJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.NutritionFile:
                    this.DecodeJob = new NutritionImportJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.NutritionFieldFile:
                    break;
                case YapDigiDPS5600SupportedFileTypes.NutritionStructureFile:
                    break;
                case YapDigiDPS5600SupportedFileTypes.PasswordFile:
                    this.DecodeJob = new PasswordFileReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.PLUFile:
                    this.DecodeJob = new PluFileReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.PresetKeyFile:
                    this.DecodeJob = new PresetKeyImportJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.PrintFormatFile:
                    this.DecodeJob = new YapDigiDPS5600DecodePrintFormatCsvJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.PrintFormatListFile:
                    this.DecodeJob = new PrintFormatHeaderDecodeJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile:
                    this.DecodeJob = new ProductionPlaceDecodeJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.ProductionMethodFile:
                    this.DecodeJob = new ProductionMethodDecodeJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.SearchingWordFile:
                    this.DecodeJob = new SearchingWordDecodeJob(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.SecondNameFile:
                    this.DecodeJob = new SecondNameFileReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.SecondTextFile:
                    this.DecodeJob = new SecondTextFileReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.ThirdTextFile:
                    this.DecodeJob = new ThirdTextReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.ShopNameFile:
                    this.DecodeJob = new ShopNameFileReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile:
                    this.DecodeJob = new SlaughterhouseFileReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.SpecialMessageFile:
                    this.DecodeJob = new SpecialMessageFileReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile:
                    this.DecodeJob = new StorageTemperatureReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.TextFile:
                    this.DecodeJob = new global::TextDecoding.TextReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile:
                    this.DecodeJob = new TraceabilityBreedReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile:
                    this.DecodeJob = new TraceabilityCategoryReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.TraceabilityFile:
                    this.DecodeJob = new TraceabilityCsvImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile:
                    this.DecodeJob = new TraceabilityKindReader(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.TraceabilitySupplierFile:
                    this.DecodeJob = new SupplierCsvImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile:
                    this.DecodeJob = new TypeCsvImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.TrayFile:
                    this.DecodeJob = new TrayCsvImporter(this);
                    break;
                case YapDigiDPS5600SupportedFileTypes.ImageInfoFile:
                    this.DecodeJob = new YapDigiDPS5600DecodeImageInfoCsvJob(this);
                    break;
                default:
                    throw new YapDigiDPS5600FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the FontSizes table on every call and returns the entry for the requested size.
        /// Both handled priorities load the same ten sizes. For any other priority the table stays
        /// empty, and since a Hashtable returns null for a missing key, the method then returns
        /// null, as it also does for a size missing from the table.
        /// </summary>
        protected override YapDigiFontSize CalculateFontSize(YapDigiPrintFormatField field, YapFontSizeTypes fontSize)
        {
            // Replaced on each call, so after it returns, FontSizes reflects the priority of the
            // field last passed in.
            this.FontSizes = new Hashtable();

            switch (field.FontPriority)
            {
                case YapFieldFontPriority.FontPriority4testLow:
                    this.FontSizes.Add(YapFontSizeTypes.Normal4testLow, new YapDigiFontSize(YapFontSizeTypes.Normal4testLow, 5, 11, 4, 2, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Normal4, new YapDigiFontSize(YapFontSizeTypes.Normal4, 6, 13, 1, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Normal3, new YapDigiFontSize(YapFontSizeTypes.Normal3, 7, 19, 1, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Wide3, new YapDigiFontSize(YapFontSizeTypes.Wide3, 8, 19, 1, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Wide2, new YapDigiFontSize(YapFontSizeTypes.Wide2, 8, 19, 1, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Normal2, new YapDigiFontSize(YapFontSizeTypes.Normal2, 11, 21, 5, 4, 0));
                    this.FontSizes.Add(YapFontSizeTypes.High2, new YapDigiFontSize(YapFontSizeTypes.High2, 12, 27, 2, 2, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Wide1, new YapDigiFontSize(YapFontSizeTypes.Wide1, 13, 27, 2, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Normal1, new YapDigiFontSize(YapFontSizeTypes.Normal1, 14, 34, 3, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Big1, new YapDigiFontSize(YapFontSizeTypes.Big1, 21, 51, 15, 10, 0));
                    break;
                case YapFieldFontPriority.FontPriority4Low:
                    this.FontSizes.Add(YapFontSizeTypes.Normal4testLow, new YapDigiFontSize(YapFontSizeTypes.Normal4testLow, 5, 11, 4, 2, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Normal4, new YapDigiFontSize(YapFontSizeTypes.Normal4, 6, 13, 1, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Normal3, new YapDigiFontSize(YapFontSizeTypes.Normal3, 7, 19, 1, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Wide3, new YapDigiFontSize(YapFontSizeTypes.Wide3, 8, 19, 1, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Wide2, new YapDigiFontSize(YapFontSizeTypes.Wide2, 8, 19, 1, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Normal2, new YapDigiFontSize(YapFontSizeTypes.Normal2, 11, 21, 5, 4, 0));
                    this.FontSizes.Add(YapFontSizeTypes.High2, new YapDigiFontSize(YapFontSizeTypes.High2, 12, 27, 2, 2, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Wide1, new YapDigiFontSize(YapFontSizeTypes.Wide1, 13, 27, 2, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Normal1, new YapDigiFontSize(YapFontSizeTypes.Normal1, 14, 34, 3, 0, 0));
                    this.FontSizes.Add(YapFontSizeTypes.Big1, new YapDigiFontSize(YapFontSizeTypes.Big1, 21, 51, 15, 10, 0));
                    break;
            }

            // The as-cast yields null instead of throwing when the entry is missing.
            return this.FontSizes[fontSize] as YapDigiFontSize;
        }

        /// <summary>
        /// Builds a bare record of the given device type for a number, passing true as the second
        /// constructor argument. The delete paths encode and send these records. Unlisted types
        /// throw YapDigiDPSFileNotSupportedException, the base family's exception, not the DPS5600
        /// one that the other mapping methods throw.
        /// </summary>
        private YapDigiAbstractFile CreateSupportedFile(int recordNumber, YapDigiDPS5600SupportedFileTypes supportedFileType)
        {
            switch (supportedFileType)
            {
                case YapDigiDPS5600SupportedFileTypes.AdvertisementFile:
                    return new YapDigiAdvertisementFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.AICodeFile:
                    return new YapDigiAICodeFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.AllergenFile:
                    return new YapDigiAllergenFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile:
                    return new YapDigiBarcodeFormatFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ClerkFile:
                    return new YapDigiClerkFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.CountryFile:
                    return new YapDigiCountryFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.CuttingHallFile:
                    return new YapDigiCuttingHallFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.DepartmentFile:
                    return new YapDigiDepartmentFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.EECFile:
                    return new YapDigiEECFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ImageFile:
                    return new YapDigiImageFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.IngredientFile:
                    return new YapDigiIngredientFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.MainGroupFile:
                    return new YapDigiMainGroupFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.NutritionFile:
                    return new YapDigiNutritionFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PasswordFile:
                    return new YapDigiPasswordFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PLUFile:
                    return new YapDigiPLUFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PresetKeyFile:
                    return new YapDigiPresetKeyFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PrintFormatFile:
                    return new YapDigiPrintFormatFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.PrintFormatListFile:
                    return new YapDigiPrintFormatListFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiProductionPlaceFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SearchingWordFile:
                    return new YapDigiSearchingWordFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SecondNameFile:
                    return new YapDigiSecondNameFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SecondTextFile:
                    return new YapDigiSecondTextFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ThirdTextFile:
                    return new YapDigiThirdTextFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ShopNameFile:
                    return new YapDigiShopNameFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiSlaughterhouseFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SpecialMessageFile:
                    return new YapDigiSpecialMessageFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiStorageTemperatureFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.SystemFile:
                    return new YapDigiSystemFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TextFile:
                    return new YapDigiTextFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiTraceabilityBreedFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiTraceabilityCategoryFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityFile:
                    return new YapDigiTraceabilityFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiTraceabilityKindFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile:
                    return new YapDigiTraceabilityTypeFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.TrayFile:
                    return new YapDigiTrayFile(recordNumber, true);
                case YapDigiDPS5600SupportedFileTypes.ImageInfoFile:
                    return new YapDigiImageInfoFile(recordNumber, true);
                default:
                    throw new YapDigiDPSFileNotSupportedException(this.DeviceName, supportedFileType.ToString());
            }
        }

        /// <summary>
        /// Maps the generic file type used by the public methods to this device's own type, which
        /// then drives naming, encoder and decoder choice and record creation. Unmapped types throw
        /// the DPS5600 not-supported exception.
        /// </summary>
        private YapDigiDPS5600SupportedFileTypes GetNativeFileType(YapDeviceSupportedFileTypes supportedFileType)
        {
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Advertisement:
                    return YapDigiDPS5600SupportedFileTypes.AdvertisementFile;
                case YapDeviceSupportedFileTypes.AiCode:
                    return YapDigiDPS5600SupportedFileTypes.AICodeFile;
                case YapDeviceSupportedFileTypes.Allergen:
                    return YapDigiDPS5600SupportedFileTypes.AllergenFile;
                case YapDeviceSupportedFileTypes.Barcode:
                    return YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile;
                // Barcode means the AI file, and the non-AI file has its own generic type;
                // DeleteAllRecords and GetAllRecords reach it by recursion.
                case YapDeviceSupportedFileTypes.BarcodeNonAI:
                    return YapDigiDPS5600SupportedFileTypes.BarcodeNonAIFormatFile;
                case YapDeviceSupportedFileTypes.Country:
                    return YapDigiDPS5600SupportedFileTypes.CountryFile;
                case YapDeviceSupportedFileTypes.CuttingHall:
                    return YapDigiDPS5600SupportedFileTypes.CuttingHallFile;
                case YapDeviceSupportedFileTypes.Department:
                    return YapDigiDPS5600SupportedFileTypes.DepartmentFile;
                case YapDeviceSupportedFileTypes.Eec:
                    return YapDigiDPS5600SupportedFileTypes.EECFile;
                case YapDeviceSupportedFileTypes.FishingArea:
                    return YapDigiDPS5600SupportedFileTypes.FishingAreaFile;
                case YapDeviceSupportedFileTypes.FishingGearType:
                    return YapDigiDPS5600SupportedFileTypes.FishingGearTypeFile;
                case YapDeviceSupportedFileTypes.FishingSpecies:
                    return YapDigiDPS5600SupportedFileTypes.FishingSpeciesFile;
                case YapDeviceSupportedFileTypes.Image:
                    return YapDigiDPS5600SupportedFileTypes.ImageFile;
                case YapDeviceSupportedFileTypes.Ingredient:
                    return YapDigiDPS5600SupportedFileTypes.IngredientFile;
                case YapDeviceSupportedFileTypes.MainGroup:
                    return YapDigiDPS5600SupportedFileTypes.MainGroupFile;
                case YapDeviceSupportedFileTypes.Nutrition:
                    return YapDigiDPS5600SupportedFileTypes.NutritionFile;
                // NutritionField maps to the nutrition file, not the field file, so generic
                // requests for fields read and clear nutrition records.
                case YapDeviceSupportedFileTypes.NutritionField:
                    return YapDigiDPS5600SupportedFileTypes.NutritionFile;
                case YapDeviceSupportedFileTypes.NutritionStructure:
                    return YapDigiDPS5600SupportedFileTypes.NutritionStructureFile;
                case YapDeviceSupportedFileTypes.Password:
                    return YapDigiDPS5600SupportedFileTypes.PasswordFile;
                case YapDeviceSupportedFileTypes.PLU:
                    return YapDigiDPS5600SupportedFileTypes.PLUFile;
                case YapDeviceSupportedFileTypes.PresetKey:
                    return YapDigiDPS5600SupportedFileTypes.PresetKeyFile;
                case YapDeviceSupportedFileTypes.PrintFormat:
                    return YapDigiDPS5600SupportedFileTypes.PrintFormatFile;
                case YapDeviceSupportedFileTypes.PrintFormatList:
                    return YapDigiDPS5600SupportedFileTypes.PrintFormatListFile;
                case YapDeviceSupportedFileTypes.ProductionMethod:
                    return YapDigiDPS5600SupportedFileTypes.ProductionMethodFile;
                case YapDeviceSupportedFileTypes.ProductionPlace:
                    return YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile;
                case YapDeviceSupportedFileTypes.SearchingWord:
                    return YapDigiDPS5600SupportedFileTypes.SearchingWordFile;
                case YapDeviceSupportedFileTypes.SecondName:
                    return YapDigiDPS5600SupportedFileTypes.SecondNameFile;
                case YapDeviceSupportedFileTypes.SecondText:
                    return YapDigiDPS5600SupportedFileTypes.SecondTextFile;
                case YapDeviceSupportedFileTypes.ShopName:
                    return YapDigiDPS5600SupportedFileTypes.ShopNameFile;
                case YapDeviceSupportedFileTypes.Slaughterhouse:
                    return YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile;
                case YapDeviceSupportedFileTypes.SpecialMessage:
                    return YapDigiDPS5600SupportedFileTypes.SpecialMessageFile;
                case YapDeviceSupportedFileTypes.StorageTemperature:
                    return YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile;
                case YapDeviceSupportedFileTypes.System:
                    return YapDigiDPS5600SupportedFileTypes.SystemFile;
                case YapDeviceSupportedFileTypes.TextFile:
                    return YapDigiDPS5600SupportedFileTypes.TextFile;
                case YapDeviceSupportedFileTypes.ThirdTextFile:
                    return YapDigiDPS5600SupportedFileTypes.ThirdTextFile;
                case YapDeviceSupportedFileTypes.TraceabilityBreed:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile;
                case YapDeviceSupportedFileTypes.TraceabilityCategory:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile;
                case YapDeviceSupportedFileTypes.Traceability:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityFile;
                case YapDeviceSupportedFileTypes.TraceabilityKind:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile;
                case YapDeviceSupportedFileTypes.TraceabilitySupplier:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilitySupplierFile;
                case YapDeviceSupportedFileTypes.TraceabilityType:
                    return YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile;
                case YapDeviceSupportedFileTypes.Tray:
                    return YapDigiDPS5600SupportedFileTypes.TrayFile;
                case YapDeviceSupportedFileTypes.ImageInfo:
                    return YapDigiDPS5600SupportedFileTypes.ImageInfoFile;
                default:
                    throw new YapDigiDPS5600FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
            }
        }
        #endregion
    }
}
