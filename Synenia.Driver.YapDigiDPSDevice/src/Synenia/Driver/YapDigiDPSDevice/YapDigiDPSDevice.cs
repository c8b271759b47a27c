/*
 * Reads and writes scale data over FTP. Records are turned into CSV, BIN or BMP payloads by
 * per-type encode jobs and uploaded under per-type file names. Reads download a whole type file
 * and decode it line by line, in byte blocks or image by image. SetEncodeJob, SetDecodeJob and
 * GetTransmissionFileName overwrite shared instance state (EncodeJob, DecodeJob, FtpFileName), so
 * each operation picks its job and file name just before the FTP call that uses them. A PLU's
 * ingredient, special-message and storage-temperature texts are split into side records numbered
 * like the PLU on write and joined back on read. Deleting either uploads flagged deletion records
 * or removes device files.
 */
using System;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapFtpClient.Exceptions;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiDevice.Jobs;
using System.IO;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapFtpClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using App.Jobs.AdvertisementDecode;
using App.Jobs.AdvertisementEncode;
using App.Jobs.AllergenDecode;
using App.Jobs.AllergenEncode;
using App.Jobs.BreedDecode;
using App.Jobs.BreedEncode;
using App.Jobs.CategoryDecode;
using App.Jobs.CategoryEncode;
using App.Jobs.CountryDecode;
using App.Jobs.KindDecode;
using App.Jobs.KindEncode;
using AICodeDecoding;
using AICodeEncoding;
using BarcodeDecoding;
using BarcodeEncoding;
using ClerkDecoding;
using ClerkEncoding;
using CountryEncoding;
using CuttingHallDecoding;
using CuttingHallEncoding;
using DepartmentFileDecoding;
using DepartmentFileEncoding;
using EecDecoding;
using EecEncoding;
using ImageFileDecoding;
using ImageFileEncoding;
using IngredientDecoding;
using IngredientEncoding;
using MainGroupFileDecoding;
using MainGroupFileEncoding;
using PasswordDecoding;
using PasswordFileEncoding;
using PluDecoding;
using PluFileEncoding;
using PresetKeyFileDecoding;
using PresetKeyJobs;
using YapDigiPrintFormatDecoding;
using YapDigiPrintFormatEncoding;
using ProductionPlaceDecoding;
using ProductionPlaceEncoding;
using SearchingWordDecoding;
using SearchingWordEncoding;
using ShopNameDecoding;
using ShopNameEncoding;
using SlaughterhouseDecoding;
using SlaughterhouseEncoding;
using SpecialMessageDecoding;
using SpecialMessageEncoding;
using StorageTemperatureDecoding;
using StorageTemperatureEncoding;
using SystemFileEncoding;
using TextDecoding;
using TextEncoding;
using TraceabilityDecoding;
using TraceabilityEncoding;
using TraceabilityTypeDecoding;
using TraceabilityTypeEncoding;
using TrayDecoding;
using TrayEncoding;

namespace Synenia.Driver.YapDigiDPSDevice
{
    /// <summary>
    ///     Contains possible functions set for YapDigiDPSDevice.
    /// </summary>
    public class YapDigiDPSDevice : YapDigiAbstractDevice
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="YapDigiDPSDevice" /> class with connection data and
        ///     connection type.
        /// </summary>
        /// <param name="ipAddress">The IP address of device</param>
        /// <param name="connectionType">The YapDigiDPSDevice connection type (TcpIp or FTPClient)</param>
        public YapDigiDPSDevice(string ipAddress, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, connectionType)
        {
            // Every constructor sets the same 8 by 8 dot values, zero offsets and IBM852 encoding.
            // GetAllRecords passes the integer value of EncodingCharacters to Encoding.GetEncoding
            // when reading text files, so that value must be a code page number.
            this.DotsHorizontal = 8;
            this.DotsVertical = 8;
            this.EncodingCharacters = YapEncodingTypes.IBM852;
            // Only this overload fixes the FTP port at 21.
            this.FtpPort = 21;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="YapDigiDPSDevice" /> class with connection data and
        ///     connection type.
        /// </summary>
        /// <param name="ipAddress">The IP address of device</param>
        /// <param name="port">The port number for tcp/ip device</param>
        /// <param name="connectionType">The YapDigiDPSDevice connection type (TcpIp or FTPClient)</param>
        public YapDigiDPSDevice(string ipAddress, int port, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, port, connectionType)
        {
            this.DotsHorizontal = 8;
            this.DotsVertical = 8;
            this.EncodingCharacters = YapEncodingTypes.IBM852;
            // With a single port argument, the same number serves as the TCP port handed to the
            // base and as FtpPort; for example, port 2121 gives FtpPort 2121.
            this.FtpPort = port;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="YapDigiDPSDevice" /> class with connection data and
        ///     connection type.
        /// </summary>
        /// <param name="ipAddress">The IP address of device</param>
        /// <param name="port">The port number for tcp/ip device</param>
        /// <param name="ftpPort">The port number for ftp device</param>
        /// <param name="connectionType">The YapDigiDPSDevice connection type (TcpIp or FTPClient)</param>
        public YapDigiDPSDevice(string ipAddress, int port, int ftpPort, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, port, ftpPort, connectionType)
        {
            // FtpPort is not assigned in this constructor; ftpPort is only handed to the base
            // constructor.
            this.DotsHorizontal = 8;
            this.DotsVertical = 8;
            this.EncodingCharacters = YapEncodingTypes.IBM852;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="YapDigiDPSDevice" /> class with connection data and
        ///     connection type.
        /// </summary>
        /// <param name="ipAddress">The IP address of device</param>
        /// <param name="connectionType">The YapDigiDPSDevice connection type (TcpIp or FTPClient)</param>
        /// <param name="ftpPort">The port number for ftp</param>
        public YapDigiDPSDevice(string ipAddress, YapDeviceConnectionTypes connectionType, int ftpPort)
            : base(ipAddress, connectionType, ftpPort)
        {
            // As in the previous overload, ftpPort goes only to the base constructor, and FtpPort
            // is left alone here.
            this.DotsHorizontal = 8;
            this.DotsVertical = 8;
            this.EncodingCharacters = YapEncodingTypes.IBM852;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Connects to digital scale.
        /// </summary>
        /// <exception cref="YapDigiDPSConnectionFailedException">Thrown when connection to device fails</exception>
        public override void Connect()
        {
            // The exact runtime type is compared rather than tested with 'is'. A subclass
            // therefore skips both the FTP client setup below and the exception translation in the
            // catch, and keeps whatever FtpClient it has set.
            Type t = this.GetType();
            try
            {
                if (t == typeof(YapDigiDPSDevice))
                {
                    this.WaitForMutex();

                    // A new client is built on every Connect. It logs in as anonymous with an
                    // empty password, uses extended passive mode, and copies the device's
                    // active-mode port range, address options and timeouts.
                    YapNetFtpClient ftpclient = new YapNetFtpClient(this.DeviceIPAddress, this.FtpPort, "anonymous", string.Empty);
                    ftpclient.FtpMode = Synenia.Driver.YapFtpClient.Enums.YapFtpModes.EPSV;
                    ftpclient.AllowRandomDataPort = true;
                    ftpclient.ActiveModeMinPort = this.FtpActiveModeMinPort;
                    ftpclient.ActiveModeMaxPort = this.FtpActiveModeMaxPort;
                    ftpclient.ActiveModeIPAddress = this.FtpActiveModeIPAddress;
                    ftpclient.ActiveModeIPAddressAutoMode = this.FtpActiveModeIPAddressAutoMode;
                    ftpclient.ActiveModeGetExternalIPAddressUrl = this.FtpActiveModeGetExternalIPAddressUrl;
                    ftpclient.ReadTimeOut = this.ReadTimeOut;
                    ftpclient.WriteTimeOut = this.WriteTimeOut;
                    ftpclient.ConnectionTimeOut = this.ConnectionTimeOut;

                    // The new client replaces any earlier FtpClient; every send, read and delete
                    // in this class goes through this field.
                    this.FtpClient = ftpclient;
                }

                // base.Connect runs for every type, and for the exact type only after the new
                // client is in place.
                base.Connect();
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                // Only the exact type turns the base connection failure into the DPS-specific
                // exception carrying DeviceName; subclasses receive the original exception
                // unchanged.
                if (t == typeof(YapDigiDPSDevice))
                {
                    throw new YapDigiDPSConnectionFailedException(this.DeviceName);
                }
                throw;
            }
        }

        /// <summary>
        ///     Sends YapDigiAbstractFile as a record to device.
        /// </summary>
        /// <param name="supportedFile">The supported file</param>
        /// <exception cref="YapDigiDPSConnectionFailedException">Thrown when connection to device fails</exception>
        /// <exception cref="YapDigiDPSWriteErrorException">Thrown when writing record to digital scale fails</exception>
        public override void SendRecord(YapDigiAbstractFile supportedFile)
        {
            // One stream holds the encoded main record. The three lists hold side records, which
            // are uploaded only after the main upload has succeeded.
            var memoryStream = new MemoryStream();
            List<YapDigiAbstractFile> ingredients = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> specialMessages = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> storageTemperatures = new List<YapDigiAbstractFile>();
            // For a PLU, its ingredient, special-message and storage-temperature texts become
            // separate records numbered like the PLU, and the PLU's Linked numbers are pointed at
            // them.
            if (supportedFile is YapDigiPLUFile)
            {
                var plu = supportedFile as YapDigiPLUFile;
                //clear old names for ingredient, special message and storage temperature
                try
                {
                    // Old side records under this PLU number are removed first. Each DeleteRecord
                    // is its own FTP upload, and any failure there, a lost connection included, is
                    // swallowed so the PLU upload still proceeds.
                    this.DeleteRecord(plu.PLUNumber, YapDeviceSupportedFileTypes.Ingredient);
                }
                catch
                {
                }
                try
                {
                    this.DeleteRecord(plu.PLUNumber, YapDeviceSupportedFileTypes.SpecialMessage);
                }
                catch
                {
                }
                try
                {
                    this.DeleteRecord(plu.PLUNumber, YapDeviceSupportedFileTypes.StorageTemperature);
                }
                catch
                {
                }

                // Ingredient and special-message records are created only when there is text; with
                // none, the PLU's Linked number keeps its old value. Example: PLU 42 with two
                // ingredients gets ingredient record 42 holding both names and
                // LinkedIngredientNumber 42.
                if (plu.Ingredients.Count > 0)
                {
                    YapDigiIngredientFile ingredient = new YapDigiIngredientFile(plu.PLUNumber, false);
                    ingredient.IngredientNames.AddRange(plu.Ingredients);
                    ingredients.Add(ingredient);
                    // The link is written onto the caller's own PLU object, so the caller sees the
                    // changed number after the call.
                    plu.LinkedIngredientNumber = plu.PLUNumber;
                }
                if (plu.SpecialMessages.Count > 0)
                {
                    YapDigiSpecialMessageFile specialMessage = new YapDigiSpecialMessageFile(plu.PLUNumber, false);
                    specialMessage.SpecialMessageNames.AddRange(plu.SpecialMessages);
                    specialMessages.Add(specialMessage);
                    plu.LinkedSpecialMessageNumber = plu.PLUNumber;
                }

                // A storage-temperature record is built for every PLU, even one with no texts, and
                // the PLU is linked to it in every case.
                YapDigiStorageTemperatureFile storedTemperature = new YapDigiStorageTemperatureFile
                {
                    TemperatureNumber = plu.PLUNumber,
                    TemperatureNames = plu.StorageTemperatureTexts
                };
                storageTemperatures.Add(storedTemperature);
                plu.LinkedStorageTemperatureNumber = plu.PLUNumber;
            }

            // SetEncodeJob picks the encoder and sets FtpFileName, so it must run before
            // ProcessJob and SendData. The Linked numbers set above are already on the PLU when it
            // is encoded.
            SetEncodeJob(supportedFile);
            this.EncodeJob.ProcessJob(supportedFile, memoryStream);
            try
            {
                // The main record goes first, then each side list through SendAllRecords, which
                // uploads it as a separate file. If the main upload throws, no side records are
                // sent.
                this.FtpClient.SendData(memoryStream, this.FtpFileName);
                if (ingredients.Count > 0)
                {
                    SendAllRecords(ingredients);
                }
                if (specialMessages.Count > 0)
                {
                    SendAllRecords(specialMessages);
                }
                if (storageTemperatures.Count > 0)
                {
                    SendAllRecords(storageTemperatures);
                }
            }
            catch (YapFtpClientConnectionFailedException e)
            {
                // Raw FTP connection failures become the DPS connection exception. Any other
                // failure, including a DPS exception raised by a nested SendAllRecords, is wrapped
                // as a write error naming the record's type and number.
                throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
            }
            catch (Exception e)
            {
                throw new YapDigiDPSWriteErrorException(this.DeviceName,
                    supportedFile.GetType().Name, supportedFile.RecordNumber, e);
            }
        }

        /// <summary>
        ///     Sends all YapDigiAbstractFile records to digital scale.
        /// </summary>
        /// <param name="supportedFileList">The supported file list</param>
        /// <exception cref="YapDigiDPSConnectionFailedException">Thrown when connection to device fails</exception>
        /// <exception cref="YapDigiDPSWriteErrorException">Thrown when writing data to digital scale fails</exception>
        public override void SendAllRecords(List<YapDigiAbstractFile> supportedFileList)
        {
            // All non-image records in the list are encoded into this one stream and sent in a
            // single upload; sendData turns false once an image is met. The forDelete lists gather
            // deletion records for each PLU's old side records.
            var memoryStream = new MemoryStream();
            var sendData = true;
            var ingredientsList = new List<YapDigiAbstractFile>();
            var specialMessagesList = new List<YapDigiAbstractFile>();
            var storageTemperaturesList = new List<YapDigiAbstractFile>();
            var forDeleteIngredients = new List<YapDigiAbstractFile>();
            var forDeleteSpecialMessages = new List<YapDigiAbstractFile>();
            var forDeleteStorageTemperatures = new List<YapDigiAbstractFile>();
            // The first pass only gathers data. For each PLU it collects one deletion record per
            // side type and the new side records, all numbered like the PLU; entries that are not
            // PLUs are left alone here.
            supportedFileList.ForEach((supportedFile) =>
            {
                if (supportedFile is YapDigiPLUFile)
                {
                    // Deletion records come from GetFileForConversion: an otherwise empty record
                    // of the side type, with the PLU number and a true second argument. It is the
                    // same kind of record that DeleteRecord uploads.
                    var plu = supportedFile as YapDigiPLUFile;
                    //clear old names for ingredient, special message and storage temperature
                    forDeleteIngredients.Add(this.GetFileForConversion(plu.PLUNumber, this.GetFileForSelectingEncodeJob(YapDeviceSupportedFileTypes.Ingredient)));
                    forDeleteSpecialMessages.Add(this.GetFileForConversion(plu.PLUNumber, this.GetFileForSelectingEncodeJob(YapDeviceSupportedFileTypes.SpecialMessage)));
                    forDeleteStorageTemperatures.Add(this.GetFileForConversion(plu.PLUNumber, this.GetFileForSelectingEncodeJob(YapDeviceSupportedFileTypes.StorageTemperature)));

                    // Side records follow the same rules as in SendRecord: ingredients and special
                    // messages only when non-empty, a storage temperature for every PLU. The
                    // Linked numbers are set on the PLU before the second pass encodes it.
                    if (plu.Ingredients.Count > 0)
                    {
                        YapDigiIngredientFile ingredient =
                            new YapDigiIngredientFile(plu.PLUNumber, false);
                        ingredient.IngredientNames.AddRange(plu.Ingredients);
                        ingredientsList.Add(ingredient);
                        // As in SendRecord, the link is written onto the caller's PLU object in
                        // the list.
                        plu.LinkedIngredientNumber = plu.PLUNumber;
                    }
                    if (plu.SpecialMessages.Count > 0)
                    {
                        YapDigiSpecialMessageFile specialMessage =
                            new YapDigiSpecialMessageFile(plu.PLUNumber, false);
                        specialMessage.SpecialMessageNames.AddRange(plu.SpecialMessages);
                        specialMessagesList.Add(specialMessage);
                        plu.LinkedSpecialMessageNumber = plu.PLUNumber;
                    }

                    YapDigiStorageTemperatureFile storedTemperature =
                        new YapDigiStorageTemperatureFile
                        {
                            TemperatureNumber = plu.PLUNumber,
                            TemperatureNames = plu.StorageTemperatureTexts
                        };

                    storageTemperaturesList.Add(storedTemperature);
                    plu.LinkedStorageTemperatureNumber = plu.PLUNumber;
                }
            });

            // Deletions go out before the PLUs, each side type as its own recursive SendAllRecords
            // upload. These lists hold no PLUs, so the recursion adds no further side records.
            // Example: PLUs 1 and 2 produce three uploads, each with deletion records 1 and 2.
            if (forDeleteIngredients.Count > 0)
            {
                this.SendAllRecords(forDeleteIngredients);
            }
            if (forDeleteSpecialMessages.Count > 0)
            {
                this.SendAllRecords(forDeleteSpecialMessages);
            }
            if (forDeleteStorageTemperatures.Count > 0)
            {
                this.SendAllRecords(forDeleteStorageTemperatures);
            }

            // In the second pass, encoding reads the Linked numbers set in the first pass. Each
            // SetEncodeJob overwrites FtpFileName, so the single upload below uses the name from
            // the last encoded record, and records of different types share one file under that
            // name.
            supportedFileList.ForEach((supportedFile) =>
            {
                // Images cannot go into the shared CSV stream, so each is uploaded at once through
                // SendRecord as its own numbered BMP. Clearing sendData skips the batch upload
                // below, and its side lists, for this call.
                if (supportedFile is YapDigiImageFile)
                {
                    //can not be saved in csv
                    sendData = false;
                    this.SendRecord(supportedFile);
                }
                else
                {
                    this.SetEncodeJob(supportedFile);
                    // ProcessJob appends this record's encoding to the shared stream, after
                    // whatever earlier records wrote.
                    this.EncodeJob.ProcessJob(supportedFile, memoryStream);
                }
            });

            // When no image was met, the batch goes up in one SendData, followed by the new side
            // records, each list through its own recursive call.
            if (sendData)
            {
                try
                {

                    this.FtpClient.SendData(memoryStream, this.FtpFileName);
                    if (ingredientsList.Count > 0)
                    {
                        this.SendAllRecords(ingredientsList);
                    }
                    if (specialMessagesList.Count > 0)
                    {
                        this.SendAllRecords(specialMessagesList);
                    }
                    if (storageTemperaturesList.Count > 0)
                    {
                        this.SendAllRecords(storageTemperaturesList);
                    }
                }
                catch (YapFtpClientConnectionFailedException e)
                {
                    // Error handling matches SendRecord, except that the write error names only
                    // the type of the list's first entry and carries no record number.
                    throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
                }
                catch (Exception e)
                {
                    throw new YapDigiDPSWriteErrorException(this.DeviceName,
                        supportedFileList[0].GetType().Name, e);
                }
            }
        }

        /// <summary>
        ///     Deletes the record.
        /// </summary>
        /// <param name="recordNumber">The record number</param>
        /// <param name="supportedFileType">Type of the file.</param>
        /// <exception cref="YapDigiDPSConnectionFailedException">Thrown when connection to device fails</exception>
        /// <exception cref="YapDigiDPSDeleteErrorException">Thrown when deleting record to digital scale fails</exception>
        public override void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            // A deletion is expressed as a record. GetFileForConversion builds an empty record of
            // the requested type, carrying the number and a true second argument. SetEncodeJob
            // then sets the encoder and the upload file name from that record's runtime type.
            var memoryStream = new MemoryStream();
            YapDigiAbstractFile deleteFile = GetFileForConversion(recordNumber, this.GetFileForSelectingEncodeJob(supportedFileType));
            this.SetEncodeJob(deleteFile);

            // Only an image flagged for deletion is removed by deleting its device file.
            // SetEncodeJob has already given FtpFileName its two-digit prefix; record 3, for
            // example, gets "03" before the bitmap name.
            if (deleteFile is YapDigiImageFile && deleteFile.FlagForDeleting)
            {
                try
                {
                    this.FtpClient.DeleteFile(this.FtpFileName);
                }
                catch (YapFtpClientConnectionFailedException e)
                {
                    throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
                }
                catch (Exception e)
                {
                    throw new YapDigiDPSDeleteErrorException(this.DeviceName,
                        YapDeviceSupportedFileTypes.Image.ToString(), e);
                }
            }
            else
            {
                // Every other case encodes the deletion record and uploads it under the normal
                // send name, the same path SendRecord takes.
                this.EncodeJob.ProcessJob(deleteFile, memoryStream);
                try
                {
                    this.FtpClient.SendData(memoryStream, this.FtpFileName);
                }
                catch (YapFtpClientConnectionFailedException e)
                {
                    // Connection failures are translated; any other failure becomes a delete error
                    // carrying the type and record number.
                    throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
                }
                catch (Exception e)
                {
                    throw new YapDigiDPSDeleteErrorException(this.DeviceName, supportedFileType.ToString(),
                        recordNumber, e);
                }
            }
        }

        /// <summary>
        ///     Deletes all records.
        /// </summary>
        /// <param name="supportedFileType">Type of the file.</param>
        /// <exception cref="YapDigiDPSConnectionFailedException">Thrown when connection to device fails</exception>
        /// <exception cref="YapDigiDPSDeleteErrorException">Thrown when deleting record to digital scale fails</exception>
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            // Sets FtpFileName to the type's 'D' plus 'ALL' name, for example PLU0DALL.CSV for
            // PLU, which the default branch deletes. It also throws for unsupported types before
            // any FTP call. For images the name ignores both the command and the device part.
            this.GetTransmissionFileName(this.GetFileForSelectingEncodeJob(supportedFileType), YapDigiDPSCommandFtpTypes.DeleteDataFromDevice);

            switch (supportedFileType)
            {
                // Password records are cleared by uploading a single deletion record numbered 0.
                // DeleteRecord replaces FtpFileName with the send name for that upload.
                case YapDeviceSupportedFileTypes.Password:
                    this.DeleteRecord(0, supportedFileType);
                    break;
                case YapDeviceSupportedFileTypes.Image:
                    // Images live in up to 100 files numbered 00 to 99, deleted in turn. Missing
                    // files and other errors are ignored; only a lost FTP connection stops the
                    // loop.
                    for (int i = 0; i < 100; i++)
                    {
                        try
                        {
                            // FtpFileName is not changed inside the loop, so each prefix is
                            // applied to the same base name: 5 gives "05" in front of the bitmap
                            // name, and 42 gives "42".
                            this.FtpClient.DeleteFile((i > 9 ? i.ToString() : "0" + i.ToString()) + this.FtpFileName);
                        }
                        catch (YapFtpClientConnectionFailedException e)
                        {
                            throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
                        }
                        catch
                        {
                        }
                    }
                    break;
                case YapDeviceSupportedFileTypes.PresetKey:
                    var presetList = new List<YapDigiAbstractFile>();
                    // Preset keys are cleared by uploading 500 deletion records, numbered 1 to
                    // 500, in one SendAllRecords batch.
                    for (int i = 0; i < 500; i++)
                    {
                        presetList.Add(new YapDigiPresetKeyFile(i + 1, true));
                    }
                    try
                    {
                        // Failures from SendAllRecords arrive as DPS exceptions and are wrapped
                        // again here as a delete error for the whole type.
                        this.SendAllRecords(presetList);
                    }
                    catch (YapFtpClientConnectionFailedException e)
                    {
                        throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
                    }
                    catch (Exception e)
                    {
                        throw new YapDigiDPSDeleteErrorException(this.DeviceName,
                            supportedFileType.ToString(), e);
                    }
                    break;
                default:
                    try
                    {
                        // Every other type is held in one shared device file, deleted outright
                        // under the name set at the top.
                        this.FtpClient.DeleteFile(this.FtpFileName);
                    }
                    catch (YapFtpClientConnectionFailedException e)
                    {
                        throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
                    }
                    catch (Exception e)
                    {
                        throw new YapDigiDPSDeleteErrorException(this.DeviceName,
                            supportedFileType.ToString(), e);
                    }
                    break;
            }
        }

        /// <summary>
        ///     Returns YapDigiAbstractFile record from digital scale.
        /// </summary>
        /// <param name="recordNumber">The record number</param>
        /// <param name="supportedFileType">Type of the file.</param>
        /// <returns>YapDigiAbstractFile</returns>
        /// <exception cref="YapDigiDPSFileNotSupportedException">The requested file is not supported by driver</exception>
        /// <exception cref="YapDigiDPSConnectionFailedException">Thrown when connection to device fails</exception>
        /// <exception cref="YapDigiDPSNoDataException">Thrown when no records or file not found on digital scale</exception>
        /// <exception cref="YapDigiDPSReadErrorException"> Thrown when reading record to digital scale fails</exception>
        public override YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            // Images are fetched one file at a time. Every other type downloads its whole type
            // file through GetAllRecords and selects the record from it.
            if (supportedFileType == YapDeviceSupportedFileTypes.Image)
            {
                this.SetDecodeJob(this.GetFileForSelectingEncodeJob(supportedFileType));
                // The decoder and the base name are set before the download. FtpFileName then gets
                // the two-digit record number in front: 7 becomes "07", while 12 stays "12".
                this.GetTransmissionFileName(this.GetFileForSelectingEncodeJob(supportedFileType), YapDigiDPSCommandFtpTypes.GetDataFromDevice);

                this.FtpFileName = (recordNumber > 9 ? recordNumber.ToString() : "0" + recordNumber.ToString()) +
                                   this.FtpFileName;

                var memoryStream = new MemoryStream();
                YapDigiAbstractFile deleteFile;
                try
                {
                    // Raw FTP connection failures are translated; any other download error becomes
                    // a read error for the type.
                    this.FtpClient.GetData(memoryStream, this.FtpFileName);
                }
                catch (YapFtpClientConnectionFailedException e)
                {
                    throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
                }
                catch (Exception e)
                {
                    throw new YapDigiDPSReadErrorException(this.DeviceName, supportedFileType.ToString(), e);
                }

                // ImageNumber is set from the requested number after decoding. The cast relies on
                // ImageDecodeJob returning a YapDigiImageFile.
                deleteFile = this.DecodeJob.ProcessJob(memoryStream);
                (deleteFile as YapDigiImageFile).ImageNumber = recordNumber;

                return deleteFile;
            }

            List<YapDigiAbstractFile> files;
            try
            {
                // The whole file is downloaded even for one record. For a PLU this also pulls the
                // three side files that GetAllRecords joins in.
                files = this.GetAllRecords(supportedFileType);
            }
            catch (YapDigiDPSFileNotSupportedException)
            {
                throw;
            }
            catch (YapFtpClientConnectionFailedException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Unsupported-type and raw FTP connection exceptions pass through unchanged;
                // anything else becomes a read error that includes the record number.
                throw new YapDigiDPSReadErrorException(this.DeviceName, supportedFileType.ToString(),
                    recordNumber, e);
            }

            var recordFiles = files.Where(x => x.RecordNumber == recordNumber);

            // Both no match and more than one match count as no data, so duplicate numbers in the
            // device file make that record unreadable here.
            if (recordFiles.Count() != 1)
            {
                throw new YapDigiDPSNoDataException(this.DeviceName, supportedFileType.ToString(), recordNumber);
            }

            var returnFile = recordFiles.First();

            // A PLU is filled with its side records, which have the same record number as the PLU.
            // Its ingredients and special messages were attached by GetAllRecords.
            if (supportedFileType == YapDeviceSupportedFileTypes.PLU)
            {
                // The side lookup is a recursive GetRecord that downloads that whole side file.
                // Missing data is ignored, but other errors propagate.
                try
                {
                    var storageTemperature =
                        (YapDigiStorageTemperatureFile)this.GetRecord(returnFile.RecordNumber,
                            YapDeviceSupportedFileTypes.StorageTemperature);

                    if (storageTemperature != null)
                    {
                        (returnFile as YapDigiPLUFile).StorageTemperatureTexts = storageTemperature.TemperatureNames;
                    }
                }
                catch (YapDigiDPSNoDataException)
                {
                }
            }

            // The returned object is the element from the downloaded list itself, so the
            // storage-temperature texts set above are on it.
            return returnFile;
        }

        /// <summary>
        ///     Returns a YapDigiAbstractFile record list from digital scale.
        /// </summary>
        /// <param name="supportedFileType">Type of the file.</param>
        /// <returns>List of YapDigiAbstractFile</returns>
        /// <exception cref="YapDigiDPSFileNotSupportedException">The requested file is not supported by driver</exception>
        /// <exception cref="YapDigiDPSConnectionFailedException">Thrown when connection to device fails</exception>
        /// <exception cref="YapDigiDPSReadErrorException"> Thrown when reading record to digital scale fails</exception>
        public override List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            // Results collect here; for a PLU they are then merged with three more downloads
            // before being returned.
            var records = new List<YapDigiAbstractFile>();

            // Choosing the decoder first means an unsupported type throws before any FTP traffic.
            // SystemFile has a file name but no decode job, so a read of it fails here.
            this.SetDecodeJob(this.GetFileForSelectingEncodeJob(supportedFileType));

            if (supportedFileType == YapDeviceSupportedFileTypes.Image)
            {
                // Images are probed in slots 00 to 99. Absent or undecodable slots are skipped, so
                // the list may hold fewer than 100 images, with gaps in the numbers.
                for (int i = 0; i < 100; i++)
                {
                    // The base name is rebuilt on every pass because the prefix below is written
                    // back into FtpFileName. Without the rebuild the prefixes would pile up, for
                    // example "01" in front of the name already prefixed with "00".
                    this.GetTransmissionFileName(this.GetFileForSelectingEncodeJob(supportedFileType), YapDigiDPSCommandFtpTypes.GetDataFromDevice);

                    this.FtpFileName = (i > 9 ? i.ToString() : "0" + i.ToString()) + this.FtpFileName;
                    var memoryStream = new MemoryStream();
                    try
                    {
                        this.FtpClient.GetData(memoryStream, this.FtpFileName);
                        // Decoding happens inside the try, so a bitmap that fails to decode is
                        // skipped like a missing one. The slot index becomes ImageNumber.
                        var image = this.DecodeJob.ProcessJob(memoryStream);
                        (image as YapDigiImageFile).ImageNumber = i;
                        records.Add(image);
                    }
                    catch (YapFtpClientConnectionFailedException e)
                    {
                        throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // Other types are read from one file whose name uses 'U' and 'ALL', for example
                // PLU0UALL.CSV.
                this.GetTransmissionFileName(this.GetFileForSelectingEncodeJob(supportedFileType), YapDigiDPSCommandFtpTypes.GetDataFromDevice);
                

                var memoryStream = new MemoryStream();
                try
                {
                    this.FtpClient.GetData(memoryStream, this.FtpFileName);
                }
                catch (YapFtpClientConnectionFailedException e)
                {
                    throw new YapDigiDPSConnectionFailedException(this.DeviceName, e);
                }
                catch (Exception e)
                {
                    throw new YapDigiDPSReadErrorException(this.DeviceName, supportedFileType.ToString(), e);
                }

                // Print formats are binary. The stream is read in blocks of up to 36320 bytes into
                // one reused buffer, and each block is decoded as one record.
                if (supportedFileType == YapDeviceSupportedFileTypes.PrintFormat)
                {
                    byte[] result = new byte[36320];
                    while (memoryStream.Read(result, 0, result.Length) > 0)
                    {
                        records.Add(this.DecodeJob.ProcessJob(result));
                    }
                }
                else
                {
                    // Other types are text, read in the code page given by EncodingCharacters.
                    // Each line is decoded as one record, blank lines included.
                    var streamreader = new StreamReader(memoryStream, Encoding.GetEncoding((int)this.EncodingCharacters));
                    string line;

                    while ((line = streamreader.ReadLine()) != null)
                    {
                        records.Add(this.DecodeJob.ProcessJob(line));
                    }
                }
            }

            // PLUs are completed from three further full downloads. Those recursive calls are for
            // non-PLU types, so they do not recurse again. They do replace DecodeJob and
            // FtpFileName, which no longer refer to PLUs afterwards.
            if (supportedFileType == YapDeviceSupportedFileTypes.PLU)
            {
                var ingredients = this.GetAllRecords(YapDeviceSupportedFileTypes.Ingredient);

                // GroupJoin keeps every PLU in its original order, even one with no matching
                // records, which then gets an empty Ingredients list. Several ingredient records
                // with the same number are flattened in order: records 5 holding a, b and 5
                // holding c give PLU 5 the list a, b, c.
                records = records
                    .GroupJoin(ingredients,
                        plu => plu.RecordNumber,
                        ingredient => ingredient.RecordNumber,
                        (plu, pluIngredients) =>
                        {
                            (plu as YapDigiPLUFile).Ingredients = pluIngredients.Cast<YapDigiIngredientFile>()
                                .SelectMany(x => x.IngredientNames).ToList();
                            return plu;
                        }).ToList();

                var specialMessages = this.GetAllRecords(YapDeviceSupportedFileTypes.SpecialMessage);

                // Special messages are joined the same way, replacing SpecialMessages on each PLU.
                records = records
                    .GroupJoin(specialMessages,
                        plu => plu.RecordNumber,
                        specialMessage => specialMessage.RecordNumber,
                        (plu, pluSpecialMessages) =>
                        {
                            (plu as YapDigiPLUFile).SpecialMessages =
                                pluSpecialMessages.Cast<YapDigiSpecialMessageFile>()
                                    .SelectMany(x => x.SpecialMessageNames)
                                    .ToList();
                            return plu;
                        }).ToList();

                var temperatures = this.GetAllRecords(YapDeviceSupportedFileTypes.StorageTemperature);

                // Only the first storage-temperature record with the PLU's number is used. A PLU
                // with none keeps the texts it was decoded with.
                foreach (var plu in records)
                {
                    var storageTemperature =
                        temperatures.Where(x => x.RecordNumber == plu.RecordNumber).FirstOrDefault();
                    if (storageTemperature != null)
                    {
                        (plu as YapDigiPLUFile).StorageTemperatureTexts =
                            (storageTemperature as YapDigiStorageTemperatureFile).TemperatureNames;
                    }
                }
            }
            return records;
        }

        /// <summary>
        ///     Sets the YapDigiDPSDecodeJob.
        /// </summary>
        /// <param name="fileType">The YapDigiDPSSupportedFileTypes</param>
        /// <exception cref="YapDigiDPSFileNotSupportedException">Thrown when YapDigiDPSDecodeJob and YapDigiDPSSupportedFileTypes doesn't exists</exception>
        private void SetDecodeJob(YapDigiDPSSupportedFileTypes fileType)
        {
            // Chooses the decoder that GetRecord and GetAllRecords run on downloaded data. Every
            // job receives this device, and the choice stays in DecodeJob until the next call
            // replaces it. SystemFile, Unknown and any unlisted value have no decoder and throw.
            switch (fileType)
            {
                case YapDigiDPSSupportedFileTypes.AdvertisementFile:
                    this.DecodeJob = new AdvertisementDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.AICodeFile:
                    this.DecodeJob = new AICodeDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.AllergenFile:
                    this.DecodeJob = new AllergenDecodeJob(this);
                    break;
                case YapDigiDPSSupportedFileTypes.BarcodeFormatFile:
                    this.DecodeJob = new BarcodeDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.ClerkFile:
                    this.DecodeJob = new ClerkDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.CountryFile:
                    this.DecodeJob = new CountryDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.CuttingHallFile:
                    this.DecodeJob = new CuttingHallDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.DepartmentFile:
                    this.DecodeJob = new DepartmentDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.EECFile:
                    this.DecodeJob = new EecDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.ImageFile:
                    this.DecodeJob = new ImageDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.IngredientFile:
                    this.DecodeJob = new IngredientDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.MainGroupFile:
                    this.DecodeJob = new MainGroupDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.PasswordFile:
                    this.DecodeJob = new PasswordDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.PLUFile:
                    this.DecodeJob = new PluDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.PresetKeyFile:
                    this.DecodeJob = new PresetKeyDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.PrintFormatFile:
                    // This decoder is fed fixed-size byte blocks rather than text lines, as
                    // GetAllRecords shows.
                    this.DecodeJob = new PrintFormatDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.ProductionPlaceFile:
                    this.DecodeJob = new ProductionPlaceDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.SearchingWordFile:
                    this.DecodeJob = new SearchingWordDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.ShopNameFile:
                    this.DecodeJob = new ShopNameDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.SlaughterhouseFile:
                    this.DecodeJob = new SlaughterhouseDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.SpecialMessageFile:
                    this.DecodeJob = new SpecialMessageDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.StorageTemperatureFile:
                    this.DecodeJob = new StorageTemperatureDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.TextFile:
                    this.DecodeJob = new TextDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityBreedFile:
                    this.DecodeJob = new TraceabilityBreedDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile:
                    this.DecodeJob = new TraceabilityCategoryDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityFile:
                    this.DecodeJob = new TraceabilityDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityKindFile:
                    this.DecodeJob = new TraceabilityKindDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityTypeFile:
                    this.DecodeJob = new TraceabilityTypeDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.TrayFile:
                    this.DecodeJob = new TrayDecodeJob(this);
                    break;

                case YapDigiDPSSupportedFileTypes.Unknown:
                default:
                    throw new YapDigiDPSFileNotSupportedException(this.DeviceName, fileType.ToString());
            }
        }

        /// <summary>
        ///     Gets the FTP file name.
        /// </summary>
        /// <param name="fileType">The YapDigiDPSSupportedFileTypes</param>
        /// <param name="commandType">The YapDigiDPSCommandFtpTypes</param>
        /// <exception cref="YapDigiDPSFileNotSupportedException">Thrown when YapDigiDPSEncodeJob and YapDigiDPSSupportedFileTypes doesn't exists</exception>
        private void GetTransmissionFileName(YapDigiDPSSupportedFileTypes fileType, YapDigiDPSCommandFtpTypes commandType)
        {
            // Writes the device file name into FtpFileName instead of returning it, so callers
            // read FtpFileName afterwards. A name is a type code, the command letter, the device
            // part and the extension.
            string command = string.Empty;
            string deviceNumber = string.Empty;

            // Sending targets this device's number, while reads and whole-type deletes use 'ALL'.
            // With a DeviceNumber of 3, a PLU send is PLU0D3.CSV, a read PLU0UALL.CSV and a
            // delete-all PLU0DALL.CSV. Any other command leaves both parts empty, giving for
            // example PLU0.CSV.
            switch (commandType)
            {
                case YapDigiDPSCommandFtpTypes.SendDataToDevice:
                    command = "D";
                    deviceNumber = this.DeviceNumber;
                    break;

                case YapDigiDPSCommandFtpTypes.GetDataFromDevice:
                    command = "U";
                    deviceNumber = "ALL";
                    break;

                case YapDigiDPSCommandFtpTypes.DeleteDataFromDevice:
                    command = "D";
                    deviceNumber = "ALL";
                    break;
            }

            switch (fileType)
            {
                case YapDigiDPSSupportedFileTypes.AdvertisementFile:
                    this.FtpFileName = "CMM0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.AICodeFile:
                    this.FtpFileName = "I128" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.AllergenFile:
                    this.FtpFileName = "ALG0" + command + deviceNumber + ".CSV";
                    break;
                case YapDigiDPSSupportedFileTypes.BarcodeFormatFile:
                    this.FtpFileName = "F128" + command + deviceNumber + ".CSV";
                    break;
                case YapDigiDPSSupportedFileTypes.ClerkFile:
                    this.FtpFileName = "OPE0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.CountryFile:
                    this.FtpFileName = "CNT0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.CuttingHallFile:
                    this.FtpFileName = "CUT0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.DepartmentFile:
                    this.FtpFileName = "CLS2" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.EECFile:
                    this.FtpFileName = "EEC0" + command + deviceNumber + ".CSV";
                    break;

                // Image names ignore the command and device part and use this.DeviceNumber in
                // every case. Callers put the two-digit image number in front.
                case YapDigiDPSSupportedFileTypes.ImageFile:
                    this.FtpFileName = "PP1" + this.DeviceNumber + ".BMP";
                    break;

                case YapDigiDPSSupportedFileTypes.IngredientFile:
                    this.FtpFileName = "ING0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.MainGroupFile:
                    this.FtpFileName = "CLS1" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.PasswordFile:
                    this.FtpFileName = "PAS0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.PLUFile:
                    this.FtpFileName = "PLU0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.PresetKeyFile:
                    this.FtpFileName = "PPS0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.PrintFormatFile:
                    // Print formats use a .BIN extension, matching the block-wise binary decoding
                    // in GetAllRecords.
                    this.FtpFileName = "FMT1" + command + deviceNumber + ".BIN";
                    break;

                case YapDigiDPSSupportedFileTypes.ProductionPlaceFile:
                    this.FtpFileName = "PLS0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.SearchingWordFile:
                    this.FtpFileName = "SNA0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.ShopNameFile:
                    this.FtpFileName = "SHP0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.SlaughterhouseFile:
                    this.FtpFileName = "SLA0" + command + deviceNumber + ".CSV";

                    break;

                case YapDigiDPSSupportedFileTypes.SpecialMessageFile:
                    this.FtpFileName = "SPM0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.StorageTemperatureFile:
                    this.FtpFileName = "TMP0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.SystemFile:
                    // SystemFile has a name here, so it can be sent; GetAllRecords rejects it
                    // because SetDecodeJob has no case for it.
                    this.FtpFileName = "DAT0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.TextFile:
                    this.FtpFileName = "CMT0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityBreedFile:
                    this.FtpFileName = "KND3" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile:
                    this.FtpFileName = "KND1" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityFile:
                    this.FtpFileName = "TRC2" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityKindFile:
                    this.FtpFileName = "KND0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.TraceabilityTypeFile:
                    this.FtpFileName = "KND2" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.TrayFile:
                    this.FtpFileName = "TRY0" + command + deviceNumber + ".CSV";
                    break;

                case YapDigiDPSSupportedFileTypes.Unknown:
                // Unknown and any unlisted value throw before FtpFileName is touched.
                default:
                    throw new YapDigiDPSFileNotSupportedException(this.DeviceName, fileType.ToString());
            }
        }

        /// <summary>
        ///     Sets the YapDigiDPSEncodeJob.
        /// </summary>
        /// <param name="supportedFile">The YapDigiAbstractFile</param>
        /// <exception cref="YapDigiDPSFileNotSupportedException">Thrown when YapDigiDPSEncodeJob and YapDigiDPSSupportedFileTypes doesn't exists</exception>
        protected virtual void SetEncodeJob(YapDigiAbstractFile supportedFile)
        {
            // Each branch sets FtpFileName for a send and installs the matching encoder; the first
            // matching type test wins and returns. Subclasses can replace this mapping through the
            // virtual method. Every send and delete path here calls it just before encoding.
            if (supportedFile is YapDigiAdvertisementFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.AdvertisementFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new AdvertisementEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiAICodeFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.AICodeFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new AICodeEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiAllergenFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.AllergenFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new AllergenEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiBarcodeFormatFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.BarcodeFormatFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new BarcodeEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiClerkFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.ClerkFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new ClerkEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiCountryFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.CountryFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new CountryEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiCuttingHallFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.CuttingHallFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new CuttingHallEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiDepartmentFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.DepartmentFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new DepartmentEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiEECFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.EECFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new EecEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiImageFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.ImageFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                // Image uploads are one file per image: the record number becomes a two-digit
                // prefix, so 4 gives "04" in front of the bitmap name and 15 gives "15".
                this.FtpFileName = (supportedFile.RecordNumber > 9 ? supportedFile.RecordNumber.ToString() : "0" + supportedFile.RecordNumber.ToString()) +
                                   this.FtpFileName;
                this.EncodeJob = new ImageEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiIngredientFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.IngredientFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new IngredientEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiMainGroupFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.MainGroupFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new MainGroupEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiPasswordFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.PasswordFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new PasswordEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiPLUFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.PLUFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new PluEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiPresetKeyFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.PresetKeyFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new PresetKeyEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiPrintFormatFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.PrintFormatFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                // Print formats are encoded by TscSpecialJob rather than by a job named after the
                // type.
                this.EncodeJob = new TscSpecialJob(this);
                return;
            }

            if (supportedFile is YapDigiProductionPlaceFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.ProductionPlaceFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new ProductionPlaceEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiSearchingWordFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.SearchingWordFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new SearchingWordEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiShopNameFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.ShopNameFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new ShopNameEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiSlaughterhouseFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.SlaughterhouseFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new SlaughterhouseEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiSpecialMessageFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.SpecialMessageFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new SpecialMessageEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiStorageTemperatureFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.StorageTemperatureFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new StorageTemperatureEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiSystemFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.SystemFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new SystemFileEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiTextFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.TextFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new TextEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiTraceabilityBreedFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.TraceabilityBreedFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new TraceabilityBreedEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiTraceabilityCategoryFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new TraceabilityCategoryEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiTraceabilityFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.TraceabilityFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new TraceabilityEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiTraceabilityKindFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.TraceabilityKindFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new TraceabilityKindEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiTraceabilityTypeFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.TraceabilityTypeFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new TraceabilityTypeEncodeJob(this);
                return;
            }

            if (supportedFile is YapDigiTrayFile)
            {
                this.GetTransmissionFileName(YapDigiDPSSupportedFileTypes.TrayFile, YapDigiDPSCommandFtpTypes.SendDataToDevice);
                this.EncodeJob = new TrayEncodeJob(this);
                return;
            }

            // Any other runtime type throws with its class name, leaving EncodeJob and FtpFileName
            // unchanged.
            throw new YapDigiDPSFileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
        }

        /// <summary>
        ///     Gets the YapDigiAbstractFile for conversion.
        /// </summary>
        /// <param name="recordNumber">The record number</param>
        /// <param name="fileType">The supported file type</param>
        /// <returns>
        ///     YapDigiAbstractFile for Encoding or Decoding
        /// </returns>
        /// <exception cref="YapDigiDPSFileNotSupportedException">Thrown when YapDigiDPSEncodeJob and YapDigiDPSSupportedFileTypes doesn't exists</exception>
        private YapDigiAbstractFile GetFileForConversion(int recordNumber, YapDigiDPSSupportedFileTypes fileType)
        {
            // Builds an otherwise empty record of the given type, with the number and a true
            // second argument. DeleteRecord and SendAllRecords use these as deletion records.
            // SystemFile is covered here; Unknown and unlisted values throw.
            switch (fileType)
            {
                case YapDigiDPSSupportedFileTypes.AdvertisementFile:
                    return new YapDigiAdvertisementFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.AICodeFile:
                    return new YapDigiAICodeFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.AllergenFile:
                    return new YapDigiAllergenFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.BarcodeFormatFile:
                    return new YapDigiBarcodeFormatFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.ClerkFile:
                    return new YapDigiClerkFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.CountryFile:
                    return new YapDigiCountryFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.CuttingHallFile:
                    return new YapDigiCuttingHallFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.DepartmentFile:
                    return new YapDigiDepartmentFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.EECFile:
                    return new YapDigiEECFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.ImageFile:
                    return new YapDigiImageFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.IngredientFile:
                    return new YapDigiIngredientFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.MainGroupFile:
                    return new YapDigiMainGroupFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.PasswordFile:
                    return new YapDigiPasswordFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.PLUFile:
                    return new YapDigiPLUFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.PresetKeyFile:
                    return new YapDigiPresetKeyFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.PrintFormatFile:
                    return new YapDigiPrintFormatFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.ProductionPlaceFile:
                    return new YapDigiProductionPlaceFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.SearchingWordFile:
                    return new YapDigiSearchingWordFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.ShopNameFile:
                    return new YapDigiShopNameFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.SlaughterhouseFile:
                    return new YapDigiSlaughterhouseFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.SpecialMessageFile:
                    return new YapDigiSpecialMessageFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.StorageTemperatureFile:
                    return new YapDigiStorageTemperatureFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.SystemFile:
                    return new YapDigiSystemFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TextFile:
                    return new YapDigiTextFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityBreedFile:
                    return new YapDigiTraceabilityBreedFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile:
                    return new YapDigiTraceabilityCategoryFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityFile:
                    return new YapDigiTraceabilityFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityKindFile:
                    return new YapDigiTraceabilityKindFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TraceabilityTypeFile:
                    return new YapDigiTraceabilityTypeFile(recordNumber, true);
                case YapDigiDPSSupportedFileTypes.TrayFile:
                    return new YapDigiTrayFile(recordNumber, true);

                case YapDigiDPSSupportedFileTypes.Unknown:
                default:
                    throw new YapDigiDPSFileNotSupportedException(this.DeviceName, fileType.ToString());
            }
        }

        /// <summary>
        ///     Gets the file type for encode job selecting.
        /// </summary>
        /// <param name="fileType">The supported file type.</param>
        /// <returns>
        ///     YapDigiDPSSupportedFileTypes
        /// </returns>
        /// <exception cref="YapDigiDPSFileNotSupportedException">Thrown when YapDigiDPSEncodeJob and YapDigiDPSSupportedFileTypes doesn't exists</exception>
        private YapDigiDPSSupportedFileTypes GetFileForSelectingEncodeJob(YapDeviceSupportedFileTypes fileType)
        {
            // Translates the generic file-type enum into this driver's own enum; despite its name,
            // it also feeds decoding, file naming and deletion. Unknown and unlisted values throw
            // the not-supported exception, so every read and delete rejects an unsupported type
            // here, before any FTP traffic.
            switch (fileType)
            {
                case YapDeviceSupportedFileTypes.Advertisement:
                    return YapDigiDPSSupportedFileTypes.AdvertisementFile;
                case YapDeviceSupportedFileTypes.AICode:
                    return YapDigiDPSSupportedFileTypes.AICodeFile;
                case YapDeviceSupportedFileTypes.Allergen:
                    return YapDigiDPSSupportedFileTypes.AllergenFile;
                case YapDeviceSupportedFileTypes.BarcodeFormat:
                    return YapDigiDPSSupportedFileTypes.BarcodeFormatFile;
                case YapDeviceSupportedFileTypes.Clerk:
                    return YapDigiDPSSupportedFileTypes.ClerkFile;
                case YapDeviceSupportedFileTypes.Country:
                    return YapDigiDPSSupportedFileTypes.CountryFile;
                case YapDeviceSupportedFileTypes.CuttingHall:
                    return YapDigiDPSSupportedFileTypes.CuttingHallFile;
                case YapDeviceSupportedFileTypes.Department:
                    return YapDigiDPSSupportedFileTypes.DepartmentFile;
                case YapDeviceSupportedFileTypes.EEC:
                    return YapDigiDPSSupportedFileTypes.EECFile;
                case YapDeviceSupportedFileTypes.Image:
                    return YapDigiDPSSupportedFileTypes.ImageFile;
                case YapDeviceSupportedFileTypes.Ingredient:
                    return YapDigiDPSSupportedFileTypes.IngredientFile;
                case YapDeviceSupportedFileTypes.MainGroup:
                    return YapDigiDPSSupportedFileTypes.MainGroupFile;
                case YapDeviceSupportedFileTypes.Password:
                    return YapDigiDPSSupportedFileTypes.PasswordFile;
                case YapDeviceSupportedFileTypes.PLU:
                    return YapDigiDPSSupportedFileTypes.PLUFile;
                case YapDeviceSupportedFileTypes.PresetKey:
                    return YapDigiDPSSupportedFileTypes.PresetKeyFile;
                case YapDeviceSupportedFileTypes.PrintFormat:
                    return YapDigiDPSSupportedFileTypes.PrintFormatFile;
                case YapDeviceSupportedFileTypes.ProductionPlace:
                    return YapDigiDPSSupportedFileTypes.ProductionPlaceFile;
                case YapDeviceSupportedFileTypes.SearchingWord:
                    return YapDigiDPSSupportedFileTypes.SearchingWordFile;
                case YapDeviceSupportedFileTypes.ShopName:
                    return YapDigiDPSSupportedFileTypes.ShopNameFile;
                case YapDeviceSupportedFileTypes.Slaughterhouse:
                    return YapDigiDPSSupportedFileTypes.SlaughterhouseFile;
                case YapDeviceSupportedFileTypes.SpecialMessage:
                    return YapDigiDPSSupportedFileTypes.SpecialMessageFile;
                case YapDeviceSupportedFileTypes.StorageTemperature:
                    return YapDigiDPSSupportedFileTypes.StorageTemperatureFile;
                case YapDeviceSupportedFileTypes.SystemFile:
                    return YapDigiDPSSupportedFileTypes.SystemFile;
                case YapDeviceSupportedFileTypes.Text:
                    return YapDigiDPSSupportedFileTypes.TextFile;
                case YapDeviceSupportedFileTypes.TraceabilityBreed:
                    return YapDigiDPSSupportedFileTypes.TraceabilityBreedFile;
                case YapDeviceSupportedFileTypes.TraceabilityCategory:
                    return YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile;
                case YapDeviceSupportedFileTypes.Traceability:
                    return YapDigiDPSSupportedFileTypes.TraceabilityFile;
                case YapDeviceSupportedFileTypes.TraceabilityKind:
                    return YapDigiDPSSupportedFileTypes.TraceabilityKindFile;
                case YapDeviceSupportedFileTypes.TraceabilityType:
                    return YapDigiDPSSupportedFileTypes.TraceabilityTypeFile;
                case YapDeviceSupportedFileTypes.Tray:
                    return YapDigiDPSSupportedFileTypes.TrayFile;

                case YapDeviceSupportedFileTypes.Unknown:
                default:
                    throw new YapDigiDPSFileNotSupportedException(this.DeviceName, fileType.ToString());
            }
        }

        #endregion
    }
}
