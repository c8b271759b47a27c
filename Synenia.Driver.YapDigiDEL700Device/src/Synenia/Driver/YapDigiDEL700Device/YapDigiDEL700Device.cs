#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiDEL700Device.Exceptions;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapFtpClient;
using Synenia.Driver.YapFtpClient.Enums;
using Synenia.Driver.YapFtpClient.Exceptions;
using System.Xml;
using System.Threading;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using PluDecodeJobs;
using App.TextRead;
using App.ShopNameRead;
using ImageLabelJobs;
using App.YapDigiDEL700.Xml;
using PluExport;
using App.TextEdit;
using IngredientDecodeJobs;
using IngredientWriteJobs;
using ImageBitmapJobs;
using App.ShopNameEdit;
using App.PluEdit;
using App.ShopNameWrite;

#endregion

namespace Synenia.Driver.YapDigiDEL700Device
{
    /// <summary>
    /// Base class for all DEL700 based devices
    /// </summary>
    public class YapDigiDEL700Device : YapDigiAbstractDevice
    {
        /// <summary>
        /// Create an instance of an Digi DEL700 Device with an ipAddress and connectionType e.g. neighbour or routed
        /// When used in a Windows Forms application, make sure to use the 'actual' objects when creating instances and not
        /// the caching objects created by the designer, since these objects will respond faster every time you use them.	
        /// </summary>
        /// <param name="ipAddress">Ip adress of the device</param>
        /// <param name="connectionType">Connection type of the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDEL700Device(string ipAddress, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, connectionType)
        {
            // Only this constructor sets the ports itself. The others take the ports from their
            // arguments or from the base class. 11001 is the XML socket port and 21 the standard
            // FTP port.
            this.Port = 11001;
            // For this model one bitmap unit is 8 dots in both directions, with no offset.
            this.DotsHorizontal = 8.0;
            this.DotsVertical = 8.0;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
            // Outgoing XML is encoded with this code page, even though the declaration names
            // utf-8.
            this.EncodingCharacters = YapEncodingTypes.WindowsLatin2;
            // Replies are XML of variable length, so record sizes are not checked against a fixed
            // length.
            this.VerifyReceivedRecordSize = false;
            this.FtpPort = 21;
        }

        /// <summary>
        /// Create an instance of an Digi DEL700 Device with an ipAddress and connectionType e.g. neighbour or routed
        /// When used in a Windows Forms application, make sure to use the 'actual' objects when creating instances and not
        /// the caching objects created by the designer, since these objects will respond faster every time you use them.	
        /// </summary>
        /// <param name="ipAddress">Ip adress of the device</param>
        /// <param name="port">Port of the device</param>
        /// <param name="connectionType">Connection type of the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDEL700Device(string ipAddress, int port, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, port, connectionType)
        {
            this.DotsHorizontal = 8.0;
            this.DotsVertical = 8.0;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
            this.EncodingCharacters = YapEncodingTypes.WindowsLatin2;
            this.VerifyReceivedRecordSize = false;
            this.FtpPort = 21;
        }

        /// <summary>
        /// Create an instance of an Digi DEL700 Device with an ipAddress and connectionType e.g. neighbour or routed
        /// When used in a Windows Forms application, make sure to use the 'actual' objects when creating instances and not
        /// the caching objects created by the designer, since these objects will respond faster every time you use them.	
        /// </summary>
        /// <param name="ipAddress">Ip adress of the device</param>
        /// <param name="port">Port of the device</param>
        /// <param name="ftpPort">FTP port of the device</param>
        /// <param name="connectionType">Connection type of the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDEL700Device(string ipAddress, int port, int ftpPort, YapDeviceConnectionTypes connectionType)
            : base(ipAddress, port, ftpPort, connectionType)
        {
            this.DotsHorizontal = 8.0;
            this.DotsVertical = 8.0;
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
            this.EncodingCharacters = YapEncodingTypes.WindowsLatin2;
            this.VerifyReceivedRecordSize = false;
        }

        /// <summary>
        /// Create an instance of an Digi DEL700 Brazil Device with an ipAddress and connectionType e.g. neighbour or routed
        /// When used in a Windows Forms application, make sure to use the 'actual' objects when creating instances and not
        /// the caching objects created by the designer, since these objects will respond faster every time you use them.	
        /// </summary>
        /// <param name="ipAddress">Ip adress of the device</param>
        /// <param name="connectionType">Connection type of the device</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDEL700Device(string ipAddress, YapDeviceConnectionTypes connectionType, int ftpPort)
            : base(ipAddress, connectionType, ftpPort)
        {
            // The scale factors used here are not 8 and differ slightly between the axes. They
            // were tuned by hand against the printed image, as the notes on these lines describe.
            this.DotsHorizontal = 7.416666666666667; //We know the width of the device, which is 175, and the device always has 236 dots horizontal. 175 / 236 = 0.741666666666667. So far so good, but the image still has slight offset at the right side. 
            this.DotsVertical = 7.408333333333333;  //We know the width of the device, which is 89, and the device always has 120 dots vertical. 89 / 120 = 0.741666666666667. This is close, but the image is max. 2 dots higher than it should be. 
            this.OffsetDotsHorizontal = 0;
            this.OffsetDotsVertical = 0;
            this.EncodingCharacters = YapEncodingTypes.WindowsLatin2;
            this.VerifyReceivedRecordSize = false;
        }

        /// <summary>
        /// Connect to the device
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Connect()
        {
            try
            {
                // The mutex is only taken when the runtime type is exactly this class. Derived
                // device classes are expected to handle it themselves.
                if (this.GetType() == typeof(YapDigiDEL700Device))
                    this.WaitForMutex();

                // FTP is configured before the socket connection is made, so the FTP client exists
                // by the time ConnectFtp runs after base.Connect. The FTP credentials are fixed
                // for this device family.
                this.FtpClient = new YapNetFtpClient(this.DeviceIPAddress, this.FtpPort, "Del700", "Del700");
                // Active mode is used. The scale opens the data connection back to this host,
                // using the port range and address settings copied below.
                this.FtpClient.FtpMode = YapFtpModes.Active;
                // A fixed delay of 300 is given to the FTP client.
                this.FtpClient.Delay = 300;
                this.FtpClient.AllowRandomDataPort = this.ForceRandomFtpActiveModePort;
                this.FtpClient.ActiveModeMinPort = this.FtpActiveModeMinPort;
                this.FtpClient.ActiveModeMaxPort = this.FtpActiveModeMaxPort;
                this.FtpClient.ActiveModeIPAddress = this.FtpActiveModeIPAddress;
                this.FtpClient.ActiveModeIPAddressAutoMode = this.FtpActiveModeIPAddressAutoMode;
                this.FtpClient.ActiveModeGetExternalIPAddressUrl = this.FtpActiveModeGetExternalIPAddressUrl;
                base.Connect();
                this.ConnectFtp();
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                // On a connection failure, a partial connection is torn down first. Errors from
                // that cleanup are ignored, so the device-specific exception is the one the caller
                // sees.
                try { Disconnect(); }
                catch { }
                throw new YapDigiDEL700ConnectionFailedException(base.DeviceName);
            }
        }

        /// <summary>
        /// Disconnect from the device
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Disconnect()
        {
            // FTP is disconnected before the socket connection, the reverse of the order used in
            // Connect.
            DisconnectFtp();
            base.Disconnect();
        }

        /// <summary>
        /// Creates or Edit a record file on the device. This will create a new file if it does not exist or edit an existing.
        /// </summary>
        /// <param name="supportedFile">The file to add</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SendRecord(YapDigiAbstractFile supportedFile)
        {
            bool send = true;
            var memoryStream = new MemoryStream();
            var supportedFileType = YapDeviceSupportedFileTypes.NotSupported;

            if (supportedFile is YapDigiCustomerFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Customer;
                //We don't know if the record already exists. Try and get the record, before adding it as new.
                try
                {
                    // The lookup only tests whether the record exists and its result is discarded.
                    // If it returns without throwing, the record is edited. Any exception, not
                    // only a not-found reply, sends the record down the add path.
                    GetRecord(supportedFile.RecordNumber, supportedFileType);
                    send = false; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                    EditRecord(supportedFile);
                }
                catch
                {
                    if (!send)
                        throw;
                    EncodeJob = new CustomerWriting.CustomerWriteJob(this);
                }
            }
            else if (supportedFile is YapDigiDepartmentFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Department;
                //We don't know if the record already exists. Try and get the record, before adding it as new.
                try
                {
                    GetRecord(supportedFile.RecordNumber, supportedFileType);
                    send = false; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                    EditRecord(supportedFile);
                }
                catch
                {
                    if (!send)
                        throw;
                    EncodeJob = new DepartmentWriting.DepartmentWriteJob(this);
                }
            }
            else if (supportedFile is YapDigiImageFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Image;
                //We don't know if the record already exists. Try and get the record, before adding it as new.
                try
                {
                    GetRecord(supportedFile.RecordNumber, supportedFileType);
                    send = false; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                    EditRecord(supportedFile);
                }
                catch
                {
                    if (!send)
                        throw;
                    EncodeJob = new ImageLabelXmlEncodeJob(this);
                }
            }
            else if (supportedFile is YapDigiIngredientFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Ingredients;
                try
                {
                    GetRecord(supportedFile.RecordNumber, supportedFileType);
                    send = false; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                    EditRecord(supportedFile);
                }
                catch
                {
                    if (!send)
                        throw;
                    EncodeJob = new IngredientWriteXmlEncodeJob(this);
                }
            }
            else if (supportedFile is YapDigiShopNameFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Shopname;
                //We don't know if the record already exists. Try and get the record, before adding it as new.
                try
                {
                    GetRecord(supportedFile.RecordNumber, supportedFileType);
                    send = false; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                    EditRecord(supportedFile);
                }
                catch
                {
                    if (!send)
                        throw;
                    EncodeJob = new ShopNameDataPacketEncodeJob(this);
                }
            }
            else if (supportedFile is YapDigiTextFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.TextFile;
                //We don't know if the record already exists. Try and get the record, before adding it as new.
                try
                {
                    GetRecord(supportedFile.RecordNumber, supportedFileType);
                    send = false; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                    EditRecord(supportedFile);
                }
                catch
                {
                    if (!send)
                        throw;
                    EncodeJob = new XmlDataPacketJob(this);
                }
            }
            else if (supportedFile is YapDigiPLUFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.NewPlu;
                //We don't know if the record already exists. Try and get the record, before adding it as new.
                try
                {
                    GetRecord(supportedFile.RecordNumber, supportedFileType);
                    send = false; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                    EditRecord(supportedFile);
                }
                catch
                {
                    if (!send)
                        throw;
                    // Before the PLU itself is written, its ingredients go out as a separate
                    // ingredient record numbered like the PLU. The PLU is then linked to that
                    // number, so the ingredient record exists on the device before the PLU refers
                    // to it.
                    var fileList = new List<YapDigiAbstractFile>();
                    var pluFile = supportedFile as YapDigiPLUFile;
                    if (pluFile.Ingredients.Count > 0)
                    {
                        var ingredientFile = new YapDigiIngredientFile(pluFile.PLUNumber, false);
                        ingredientFile.IngredientNames.AddRange(pluFile.Ingredients);
                        fileList.Add(ingredientFile);
                        // The link has to be set before the PLU is encoded below, or the encoded
                        // PLU would not carry the ingredient number.
                        pluFile.LinkedIngredientNumber = pluFile.PLUNumber;
                        // This is a recursive call. An ingredient file takes its own
                        // exists-then-edit-or-add path, so an existing ingredient record with this
                        // number is edited rather than duplicated.
                        SendRecord(ingredientFile);
                    }
                    EncodeJob = new PluXmlExportJob(this);
                }
            }
            else
                throw new YapDigiDEL700FileNotSupportedException(base.DeviceName, supportedFileType.ToString());

            // Only the add path reaches this block. When the lookup found the record, EditRecord
            // has already sent it and read the reply, so nothing more is sent here.
            if (send)
            {
                try
                {
                    EncodeJob.ProcessJob(supportedFile, memoryStream);
                    SendBytes(memoryStream);
                    // The fixed pause gives the device time to answer before ReceiveBytes reads
                    // the socket. Lowering it can make the read come back with an incomplete
                    // reply.
                    Thread.Sleep(200);
                    ReceiveBytes();
                    // The reply is parsed from a copy of ReceivedBuffer, and the stream that was
                    // sent is not reused. The reply must be one well-formed XML document, or Load
                    // throws.
                    memoryStream = new MemoryStream(this.ReceivedBuffer.ToArray());
                    var reader = new XmlTextReader(memoryStream);
                    // With the resolver cleared, the device reply is parsed without fetching
                    // external entities or DTDs.
                    reader.XmlResolver = null;
                    var document = System.Xml.Linq.XDocument.Load(reader);
                    var write = document.Descendants("Write").Select(element => element);
                    // The reply must contain a Write element with a status attribute. If either is
                    // missing, First or Value throws instead of a write error being raised. The
                    // status is upper-cased, so "ok" counts as success.
                    var status = write.First().Attribute("status").Value.ToUpper();
                    if (status != "OK")
                        throw new YapDigiDEL700WriteErrorException(base.DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber);
                    // An image needs two steps. The XML record is written first, and the bitmap
                    // follows over FTP only after the device confirms it with OK, so a rejected
                    // record never gets a bitmap file.
                    if (supportedFile is YapDigiImageFile)
                        SendRecordFtp(supportedFile);
                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    // Only connection failures are mapped to the device-specific exception. Parse
                    // and write errors propagate unchanged.
                    throw new YapDigiDEL700ConnectionFailedException(base.DeviceName);
                }
            }
        }

        /// <summary>
        /// Send all the records of a given type at once. This is faster then adding single records, but will replace ALL records of that type
        /// with the records in the list. 
        /// </summary>
        /// <param name="supportedFileList">The list of records to send</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SendAllRecords(List<YapDigiAbstractFile> supportedFileList)
        {
            var added = new List<YapDigiAbstractFile>();
            var memoryStream = new MemoryStream();
            var supportedFileType = YapDeviceSupportedFileTypes.NotSupported;

            // Every record that needs adding is encoded into one shared stream and sent as a
            // single message after the loop. Records that already exist are edited and sent one at
            // a time while the loop is still running.
            supportedFileList.ForEach(supportedFile =>
            {
                var exists = false;
                if (supportedFile is YapDigiCustomerFile)
                {
                    supportedFileType = YapDeviceSupportedFileTypes.Customer;
                    //We don't know if the record already exists. Try and get the record, before adding it as new.
                    try
                    {
                        GetRecord(supportedFile.RecordNumber, supportedFileType);
                        // The flag belongs to this record only, so later records in the list that
                        // would be added are still encoded and sent in the batch message.
                        exists = true; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                        EditRecord(supportedFile);
                    }
                    catch
                    {
                        if (exists)
                            throw;
                        EncodeJob = new CustomerWriting.CustomerWriteJob(this);
                    }
                }
                else if (supportedFile is YapDigiDepartmentFile)
                {
                    supportedFileType = YapDeviceSupportedFileTypes.Department;
                    //We don't know if the record already exists. Try and get the record, before adding it as new.
                    try
                    {
                        GetRecord(supportedFile.RecordNumber, supportedFileType);
                        exists = true; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                        EditRecord(supportedFile);
                    }
                    catch
                    {
                        if (exists)
                            throw;
                        EncodeJob = new DepartmentWriting.DepartmentWriteJob(this);
                    }
                }
                else if (supportedFile is YapDigiImageFile)
                {
                    supportedFileType = YapDeviceSupportedFileTypes.Image;
                    //We don't know if the record already exists. Try and get the record, before adding it as new.
                    try
                    {
                        GetRecord(supportedFile.RecordNumber, supportedFileType);
                        exists = true; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                        EditRecord(supportedFile);
                    }
                    catch
                    {
                        if (exists)
                            throw;
                        EncodeJob = new ImageLabelXmlEncodeJob(this);
                    }
                }
                else if (supportedFile is YapDigiIngredientFile)
                {
                    supportedFileType = YapDeviceSupportedFileTypes.Ingredients;
                    try
                    {
                        GetRecord(supportedFile.RecordNumber, supportedFileType);
                        exists = true; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                        EditRecord(supportedFile);
                    }
                    catch
                    {
                        if (exists)
                            throw;
                        EncodeJob = new IngredientWriteXmlEncodeJob(this);
                    }
                }
                else if (supportedFile is YapDigiShopNameFile)
                {
                    supportedFileType = YapDeviceSupportedFileTypes.Shopname;
                    //We don't know if the record already exists. Try and get the record, before adding it as new.
                    try
                    {
                        GetRecord(supportedFile.RecordNumber, supportedFileType);
                        exists = true; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                        EditRecord(supportedFile);
                    }
                    catch
                    {
                        if (exists)
                            throw;
                        EncodeJob = new ShopNameDataPacketEncodeJob(this);
                    }
                }
                else if (supportedFile is YapDigiTextFile)
                {
                    supportedFileType = YapDeviceSupportedFileTypes.TextFile;
                    //We don't know if the record already exists. Try and get the record, before adding it as new.
                    try
                    {
                        GetRecord(supportedFile.RecordNumber, supportedFileType);
                        exists = true; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                        EditRecord(supportedFile);
                    }
                    catch
                    {
                        if (exists)
                            throw;
                        EncodeJob = new XmlDataPacketJob(this);
                    }
                }
                else if (supportedFile is YapDigiPLUFile)
                {
                    supportedFileType = YapDeviceSupportedFileTypes.NewPlu;
                    //We don't know if the record already exists. Try and get the record, before adding it as new.
                    try
                    {
                        GetRecord(supportedFile.RecordNumber, supportedFileType);
                        exists = true; //If no exception is thrown, the record already exists. In that case don't encode again, since we will edit it instead.
                        EditRecord(supportedFile);
                    }
                    catch
                    {
                        if (exists)
                            throw;
                        var pluFile = supportedFile as YapDigiPLUFile;
                        var fileList = new List<YapDigiAbstractFile>();
                        if (pluFile.Ingredients.Count > 0)
                        {
                            var ingredientFile = new YapDigiIngredientFile(pluFile.PLUNumber, false);
                            ingredientFile.IngredientNames.AddRange(pluFile.Ingredients);
                            fileList.Add(ingredientFile);
                            pluFile.LinkedIngredientNumber = pluFile.PLUNumber;
                            SendRecord(ingredientFile);
                        }
                        EncodeJob = new PluXmlExportJob(this);
                    }
                }
                else
                    throw new YapDigiDEL700FileNotSupportedException(this.DeviceName, supportedFileType.ToString());

                // Encoding appends to the same stream, so the batch message is the concatenation
                // of the encoded records in list order.
                if (!exists)
                {
                    EncodeJob.ProcessJob(supportedFile, memoryStream);
                    added.Add(supportedFile);
                }
            });

            // The device answers the whole batch with one reply and one status. A failure cannot
            // be traced to a single record, so the error names only the type of the first file.
            if (added.Count > 0)
            {
                try
                {
                    SendBytes(memoryStream);
                    Thread.Sleep(200);
                    ReceiveBytes();
                    memoryStream = new MemoryStream(this.ReceivedBuffer.ToArray());
                    var reader = new XmlTextReader(memoryStream);
                    reader.XmlResolver = null;
                    var document = System.Xml.Linq.XDocument.Load(reader);
                    var write = document.Descendants("Write").Select(element => element);
                    var status = write.First().Attribute("status").Value.ToUpper();
                    if (status != "OK")
                        throw new YapDigiDEL700WriteErrorException(this.DeviceName, supportedFileList[0].GetType().Name, new Exception("FatalError"));
                    // Bitmaps for the added image records go out over FTP only after the device has
                    // accepted the whole batch; edited ones were sent by EditRecord.
                    added.ForEach(supportedFile =>
                    {
                        if (supportedFile is YapDigiImageFile)
                            SendRecordFtp(supportedFile);
                    });

                }
                catch (YapDigiDeviceConnectionFailedException)
                {
                    throw new YapDigiDEL700ConnectionFailedException(base.DeviceName);
                }
            }
        }

        /// <summary>
        /// Deletes a specific record on the device
        /// </summary>
        /// <param name="recordNumber">The record number to remove</param>
        /// <param name="supportedFileType">FIle type to remove</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeleteRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            string fileType = string.Empty;
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Customer: fileType = "Customer"; break;
                case YapDeviceSupportedFileTypes.Department: fileType = "Department"; break;
                case YapDeviceSupportedFileTypes.Image: fileType = "Image"; break;
                case YapDeviceSupportedFileTypes.Ingredients: fileType = "Ingredients"; break;
                case YapDeviceSupportedFileTypes.NewPlu: fileType = "NewPlu"; break;
                case YapDeviceSupportedFileTypes.Shopname: fileType = "Shopname"; break;
                // The device calls text records "TxtData". The other set names match the enum
                // names.
                case YapDeviceSupportedFileTypes.TextFile: fileType = "TxtData"; break;
                default:
                    throw new YapDigiDEL700FileNotSupportedException(base.DeviceName, supportedFileType.ToString());
            }
            var itemList = new List<YapDigiAbstractFile>();
            try
            {
                var document = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("Delete",
                        new XAttribute("set", fileType),
                        new XAttribute("key", recordNumber)
                        )
                    );
                // The declaration is added by hand because XDocument.ToString leaves it out. The
                // bytes use the device code page, not the utf-8 that the declaration names.
                var bytes = System.Text.Encoding.GetEncoding((int)this.EncodingCharacters).GetBytes(document.Declaration.ToString() + document.ToString());
                SendBytes(bytes, bytes.Length);
                Thread.Sleep(200);
                ReceiveBytes();
                var memoryStream = new MemoryStream(this.ReceivedBuffer.ToArray());
                var reader = new XmlTextReader(memoryStream);
                reader.XmlResolver = null;
                document = System.Xml.Linq.XDocument.Load(reader);
                var delete = document.Descendants("Delete").Select(element => element);
                // The reply must contain a Delete element with a status attribute. Anything other
                // than OK, in any case, counts as a failed delete.
                var status = delete.First().Attribute("status").Value.ToUpper();
                if (status != "OK")
                    throw new YapDigiDEL700DeleteErrorException(base.DeviceName, supportedFileType.ToString());
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                throw new YapDigiDEL700ConnectionFailedException(base.DeviceName);
            }
        }

        /// <summary>
        /// Deletes all records of a given type
        /// </summary>
        /// <param name="supportedFileType">File type to remove</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeleteAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            string fileType = string.Empty;
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Customer: fileType = "Customer"; break;
                case YapDeviceSupportedFileTypes.Department: fileType = "Department"; break;
                case YapDeviceSupportedFileTypes.Image: fileType = "Image"; break;
                case YapDeviceSupportedFileTypes.Ingredients: fileType = "Ingredients"; break;
                case YapDeviceSupportedFileTypes.NewPlu: fileType = "NewPlu"; break;
                case YapDeviceSupportedFileTypes.Shopname: fileType = "Shopname"; break;
                case YapDeviceSupportedFileTypes.TextFile: fileType = "TxtData"; break;
                default:
                    throw new YapDigiDEL700FileNotSupportedException(base.DeviceName, supportedFileType.ToString());
            }
            var itemList = new List<YapDigiAbstractFile>();
            try
            {
                var document = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("Delete",
                        new XAttribute("set", fileType),
                        new XAttribute("key", "*")
                        )
                    );
                var bytes = System.Text.Encoding.GetEncoding((int)this.EncodingCharacters).GetBytes(document.Declaration.ToString() + document.ToString());
                SendBytes(bytes, bytes.Length);
                Thread.Sleep(200);
                ReceiveBytes();
                var memoryStream = new MemoryStream(this.ReceivedBuffer.ToArray());
                var reader = new XmlTextReader(memoryStream);
                reader.XmlResolver = null;
                document = System.Xml.Linq.XDocument.Load(reader);
                var delete = document.Descendants("Delete").Select(element => element);
                var status = delete.First().Attribute("status").Value.ToUpper();
                if (status != "OK")
                    throw new YapDigiDEL700DeleteErrorException();
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                throw new YapDigiDEL700ConnectionFailedException(base.DeviceName);
            }
        }

        /// <summary>
        /// Gets an existing record on the device
        /// </summary>
        /// <param name="recordNumber">The record number to get</param>
        /// <param name="supportedFileType">The type of record to get</param>
        /// <returns>The file specified</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile GetRecord(int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
        {
            string fileType = string.Empty;
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Customer:
                    fileType = "Customer";
                    DecodeJob = new CustomerDecoding.CustomerDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.Department:
                    fileType = "Department";
                    DecodeJob = new DepartmentDecoding.DepartmentDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.Image:
                    fileType = "Image";
                    DecodeJob = new Del700ImageDecoding.ImageDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.Ingredients:
                    fileType = "Ingredients";
                    DecodeJob = new IngredientDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.NewPlu:
                    fileType = "NewPlu";
                    DecodeJob = new PluDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.Shopname:
                    fileType = "Shopname";
                    DecodeJob = new ShopNameDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.TextFile:
                    fileType = "TxtData";
                    DecodeJob = new TextDecodeJob(this);
                    break;
                default:
                    throw new YapDigiDEL700FileNotSupportedException(base.DeviceName, supportedFileType.ToString());
            }
            var itemList = new List<YapDigiAbstractFile>();
            try
            {
                var document = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("RequestOne",
                        new XAttribute("set", fileType),
                        new XAttribute("key", recordNumber)
                        )
                    );
                var bytes = System.Text.Encoding.GetEncoding((int)this.EncodingCharacters).GetBytes(document.Declaration.ToString() + document.ToString());
                SendBytes(bytes, bytes.Length);
                // Single reads wait 600, longer than writes and deletes, to give the device time
                // to assemble the record before the socket is read.
                Thread.Sleep(600);
                ReceiveBytes();
                var memoryStream = new MemoryStream(this.ReceivedBuffer.ToArray());
                var reader = new XmlTextReader(memoryStream);
                reader.XmlResolver = null;
                document = System.Xml.Linq.XDocument.Load(reader);
                var request = document.Descendants("Request").Select(element => element);
                // Only three outcomes exist. OK decodes the first ROW, NOTFOUND raises a no-data
                // exception, and any other status raises a read error. SendRecord relies on the
                // exception to decide between adding and editing.
                var status = request.First().Attribute("status").Value.ToUpper();
                if (status == "OK")
                {
                    var records = document.Descendants("ROW").Select(element => element);
                    // Only the first ROW is decoded, so if the device returns more than one row
                    // for the key, the rest are ignored.
                    return DecodeJob.ProcessJob(records.First().ToString());
                }
                if (status == "NOTFOUND")
                    throw new YapDigiDEL700NoDataException();
                throw new YapDigiDEL700ReadErrorException();
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                throw new YapDigiDEL700ConnectionFailedException(base.DeviceName);
            }
        }

        /// <summary>
        /// Gets all record of a given type.
        /// </summary>
        /// <param name="supportedFileType">Type of records to get</param>
        /// <returns>A list of all the records.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<YapDigiAbstractFile> GetAllRecords(YapDeviceSupportedFileTypes supportedFileType)
        {
            string fileType = string.Empty;
            switch (supportedFileType)
            {
                case YapDeviceSupportedFileTypes.Customer:
                    fileType = "Customer";
                    DecodeJob = new CustomerDecoding.CustomerDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.Department:
                    fileType = "Department";
                    DecodeJob = new DepartmentDecoding.DepartmentDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.Image:
                    fileType = "Image";
                    DecodeJob = new Del700ImageDecoding.ImageDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.Ingredients:
                    fileType = "Ingredients";
                    DecodeJob = new IngredientDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.NewPlu:
                    fileType = "NewPlu";
                    DecodeJob = new PluDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.Shopname:
                    fileType = "Shopname";
                    DecodeJob = new ShopNameDecodeJob(this);
                    break;
                case YapDeviceSupportedFileTypes.TextFile:
                    fileType = "TxtData";
                    DecodeJob = new TextDecodeJob(this);
                    break;
                default:
                    throw new YapDigiDEL700FileNotSupportedException(base.DeviceName, supportedFileType.ToString());
            }
            var listToReturn = new List<YapDigiAbstractFile>();
            try
            {
                var document = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("Request",
                        new XAttribute("set", fileType))
                    );
                var bytes = System.Text.Encoding.GetEncoding((int)this.EncodingCharacters).GetBytes(document.Declaration.ToString() + document.ToString());
                SendBytes(bytes, bytes.Length);
                // The request has no key, so the device returns every record of the set.
                Thread.Sleep(500);
                ReceiveBytes();
                var memoryStream = new MemoryStream(this.ReceivedBuffer.ToArray());
                var reader = new XmlTextReader(memoryStream);
                reader.XmlResolver = null;
                document = System.Xml.Linq.XDocument.Load(reader);
                var request = document.Descendants("Request").Select(element => element);
                var status = request.First().Attribute("status").Value.ToUpper();
                if (status == "OK")
                {
                    var records = document.Descendants("ROW").Select(element => element);
                    // Every ROW is decoded with the same job. An OK reply with no rows yields an
                    // empty list, not an exception.
                    foreach (var record in records)
                        listToReturn.Add(DecodeJob.ProcessJob(record.ToString()));
                    return listToReturn;
                }
                // NOTFOUND for the whole set is reported as an exception, not as an empty list.
                if (status == "NOTFOUND")
                    throw new YapDigiDEL700NoDataException();
                throw new YapDigiDEL700ReadErrorException();
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                throw new YapDigiDEL700ConnectionFailedException(base.DeviceName);
            }
        }

        /// <summary>
        /// Edits an existing record on the device.
        /// </summary>
        /// <param name="supportedFile">The record to edit</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void EditRecord(YapDigiAbstractFile supportedFile)
        {
            var memoryStream = new MemoryStream();
            var supportedFileType = YapDeviceSupportedFileTypes.NotSupported;

            if (supportedFile is YapDigiCustomerFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Customer;
                EncodeJob = new CustomerEditing.CustomerEditJob(this);
            }
            else if (supportedFile is YapDigiDepartmentFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Department;
                EncodeJob = new DepartmentEditing.DepartmentEditJob(this);
            }
            else if (supportedFile is YapDigiImageFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Image;
                EncodeJob = new ImageEditing.ImageEditJob(this);
            }
            else if (supportedFile is YapDigiIngredientFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Ingredients;
                EncodeJob = new IngredientEditJobs.IngredientEditEncodeJob(this);
            }
            else if (supportedFile is YapDigiShopNameFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.Shopname;
                EncodeJob = new ShopNameEncodeJob(this);
            }
            else if (supportedFile is YapDigiTextFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.TextFile;
                EncodeJob = new TextEncodeJob(this);
            }
            else if (supportedFile is YapDigiPLUFile)
            {
                supportedFileType = YapDeviceSupportedFileTypes.NewPlu;
                var pluFile = supportedFile as YapDigiPLUFile;
                var fileList = new List<YapDigiAbstractFile>();
                // As when adding, the ingredients are written first as a record numbered like the
                // PLU, and the PLU is linked to it before it is encoded.
                if (pluFile.Ingredients.Count > 0)
                {
                    var ingredientFile = new YapDigiIngredientFile(pluFile.PLUNumber, false);
                    ingredientFile.IngredientNames.AddRange(pluFile.Ingredients);
                    fileList.Add(ingredientFile);
                    pluFile.LinkedIngredientNumber = pluFile.PLUNumber;
                    SendRecord(ingredientFile);
                }
                EncodeJob = new PluEncodeJob(this);
            }
            else
                throw new YapDigiDEL700FileNotSupportedException(base.DeviceName, supportedFileType.ToString());

            try
            {
                EncodeJob.ProcessJob(supportedFile, memoryStream);
                SendBytes(memoryStream);
                Thread.Sleep(200);
                ReceiveBytes();
                memoryStream = new MemoryStream(this.ReceivedBuffer.ToArray());
                var reader = new XmlTextReader(memoryStream);
                reader.XmlResolver = null;
                var document = System.Xml.Linq.XDocument.Load(reader);
                var edit = document.Descendants("Edit").Select(element => element);
                var status = edit.First().Attribute("status").Value.ToUpper();
                // A rejected edit raises the same write error as a rejected add.
                if (status != "OK")
                    throw new YapDigiDEL700WriteErrorException(base.DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber);
                // The bitmap is uploaded again on every edit of an image, and only after the
                // device accepts the XML.
                if (supportedFile is YapDigiImageFile)
                    SendRecordFtp(supportedFile);
            }
            catch (YapDigiDeviceConnectionFailedException)
            {
                throw new YapDigiDEL700ConnectionFailedException(base.DeviceName);
            }
        }

        /// <summary>
        /// Send an image file to the FTP server
        /// </summary>
        /// <param name="supportedFile">The file to send</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SendRecordFtp(YapDigiAbstractFile supportedFile)
        {
            if (supportedFile is YapDigiImageFile)
            {
                MemoryStream memoryStream = new MemoryStream();
                // This overwrites EncodeJob, so callers must not expect the XML encoder to still
                // be set afterwards.
                EncodeJob = new ImageBitmapEncodeJob(this);
                this.FtpFileName = supportedFile.RecordNumber.ToString() + ".bmp";
                EncodeJob.ProcessJob(supportedFile, memoryStream);
                try
                {
                    // FTP connection failures map to the device connection exception. Any other
                    // failure, including one from the upload, becomes a write error that keeps the
                    // cause as the inner exception.
                    this.FtpClient.SendData(memoryStream, this.FtpFileName);
                }
                catch (YapFtpClientConnectionFailedException ex)
                {
                    throw new YapDigiDEL700ConnectionFailedException(base.DeviceName, ex);
                }
                catch (Exception ex)
                {
                    throw new YapDigiDEL700WriteErrorException(base.DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber, ex);
                }
            }
        }
    }
}
