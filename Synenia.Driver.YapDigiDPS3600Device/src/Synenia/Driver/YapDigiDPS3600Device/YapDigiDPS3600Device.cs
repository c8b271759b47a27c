/*
 * Drives a DPS-3600 scale over FTP, building on the generic DPS device class. The constructors fix
 * an 8-by-8 dot grid, PC852 encoding and zero offsets, and Connect installs an active-mode FTP
 * client before the base connection runs. SendRecord and SendAllRecords reject a fixed set of
 * record types outright. They encode PLU and print-format records themselves into an in-memory
 * stream, upload it, then forward split-off ingredient and special-message records and all other
 * records to the base class. SetEncodeJob picks the encoder and, through _SetFtpFileName, the
 * remote name held in the shared FtpFileName, so it must run before each upload that uses that
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDPS3600Device.Enums;
using Synenia.Driver.YapDigiDPS3600Device.Exceptions;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapFtpClient;
using Synenia.Driver.YapFtpClient.Enums;
using Synenia.Driver.YapDigiDPSDevice.Exceptions;
using Synenia.Driver.YapFtpClient.Exceptions;
using System.Runtime.CompilerServices;
using PrintFormatDrivers;
namespace Synenia.Driver.YapDigiDPS3600Device {
  /// <summary>
  /// Device-specific subclass; FtpClient, EncodeJob, FtpFileName and DeviceNumber belong to the
  /// base class and are read and overwritten here.
  /// </summary>
  public class YapDigiDPS3600Device : Synenia.Driver.YapDigiDPSDevice.YapDigiDPSDevice {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public YapDigiDPS3600Device(string ipAddress, YapDeviceConnectionTypes connectionType) : base(ipAddress, connectionType) {
      // Each constructor sets the same dot grid, PC852 character encoding and zero offsets after
      // the base constructor has run; this one fixes FtpPort at 21, the standard FTP control port.
      this.DotsHorizontal = 8;
      this.DotsVertical = 8;
      this.EncodingCharacters = YapEncodingTypes.PC852_EasternEurope_Latin2;
      this.FtpPort = 21;
      this.OffsetDotsHorizontal = 0;
      this.OffsetDotsVertical = 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public YapDigiDPS3600Device(string ipAddress, int port, YapDeviceConnectionTypes connectionType) : base(ipAddress, port, connectionType) {
      this.DotsHorizontal = 8;
      this.DotsVertical = 8;
      this.EncodingCharacters = YapEncodingTypes.PC852_EasternEurope_Latin2;
      // The single port argument is also used as the FTP port; the overloads taking a separate
      // ftpPort pass it to the base constructor instead.
      this.FtpPort = port;
      this.OffsetDotsHorizontal = 0;
      this.OffsetDotsVertical = 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public YapDigiDPS3600Device(string ipAddress, int port, int ftpPort, YapDeviceConnectionTypes connectionType) : base(ipAddress, port, ftpPort, connectionType) {
      // FtpPort is not assigned here; ftpPort is handed to the base constructor.
      this.DotsHorizontal = 8;
      this.DotsVertical = 8;
      this.EncodingCharacters = YapEncodingTypes.PC852_EasternEurope_Latin2;
      this.OffsetDotsHorizontal = 0;
      this.OffsetDotsVertical = 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public YapDigiDPS3600Device(string ipAddress, YapDeviceConnectionTypes connectionType, int ftpPort) : base(ipAddress, connectionType, ftpPort) {
      this.DotsHorizontal = 8;
      this.DotsVertical = 8;
      this.EncodingCharacters = YapEncodingTypes.PC852_EasternEurope_Latin2;
      this.OffsetDotsHorizontal = 0;
      this.OffsetDotsVertical = 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Connect() {
      try {
        // WaitForMutex is called first, so the client replacement below happens only after that
        // wait returns.
        this.WaitForMutex();
        // Logs in anonymously with an empty password; a new client is built on every Connect and
        // replaces any earlier one once assigned to FtpClient.
        YapNetFtpClient yapDigiFtpClient = new YapNetFtpClient(this.DeviceIPAddress, this.FtpPort, "anonymous", string.Empty);
        // Active-mode transfers with a random data port; the port range, address and
        // address-lookup settings are copied unchanged from the device properties.
        yapDigiFtpClient.FtpMode = YapFtpModes.YapFTPModeActive;
        yapDigiFtpClient.AllowRandomDataPort = true;
        yapDigiFtpClient.ActiveModeMinPort = this.FtpActiveModeMinPort;
        yapDigiFtpClient.ActiveModeMaxPort = this.FtpActiveModeMaxPort;
        yapDigiFtpClient.ActiveModeIPAddress = this.FtpActiveModeIPAddress;
        yapDigiFtpClient.ActiveModeIPAddressAutoMode = this.FtpActiveModeIPAddressAutoMode;
        yapDigiFtpClient.ActiveModeGetExternalIPAddressUrl = this.FtpActiveModeGetExternalIPAddressUrl;
        // Timeouts are likewise taken from the device.
        yapDigiFtpClient.ReadTimeOut = this.ReadTimeOut;
        yapDigiFtpClient.WriteTimeOut = this.WriteTimeOut;
        yapDigiFtpClient.ConnectionTimeOut = this.ConnectionTimeOut;
        // FtpClient is set before base.Connect runs, so anything the base connection does with it
        // sees this configured client.
        this.FtpClient = yapDigiFtpClient;
        base.Connect();
      }
      catch (YapDigiDPSConnectionFailedException exception) {
        // Only the base connection failure is translated, and its inner exception, not the caught
        // exception itself, becomes the cause; any other exception passes through unchanged.
        throw new YapDigiDPS3600ConnectionFailedException(this.DeviceName, exception.InnerException);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SendRecord(YapDigiAbstractFile supportedFile) {
      // Buffer for an encoded PLU or print format; it is created even when the record ends up with
      // the base class.
      MemoryStream memoryStream = new MemoryStream();
      List<YapDigiAbstractFile> ingredientsList = new List<YapDigiAbstractFile>();
      List<YapDigiAbstractFile> specialMessagesList = new List<YapDigiAbstractFile>();
      // sendData stays true only for records this method does not encode itself; false means the
      // stream holds data to upload here.
      bool sendData = true;
      // Types the DPS-3600 path refuses before any deletion or encoding takes place; each raises
      // the 3600 not-supported exception carrying the record's class name.
      if (supportedFile is YapDigiAICodeFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiAllergenFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiBarcodeFormatFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiClerkFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiDepartmentFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiEECFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiImageFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiMainGroupFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiPasswordFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiPLUTransactionFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiPresetKeyFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiProductionPlaceFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiScaleDataFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiScrollingMessageFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiScrollSequenceFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiSearchingWordFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiSpecificationFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiStorageTemperatureFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiTaxFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiTraceabilityBreedFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiTraceabilityCategoryFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiTraceabilityKindFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiTraceabilityTypeFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiTrayFile) {
        throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
      if (supportedFile is YapDigiPLUFile) {
        YapDigiPLUFile currentPLU = supportedFile as YapDigiPLUFile;
        try {
          // Clears the ingredient and special-message records stored under this PLU number; any
          // exception from either delete is discarded, so the upload goes ahead whether or not
          // they succeed.
          this.DeleteRecord(currentPLU.PLUNumber, YapDeviceSupportedFileTypes.Ingredient);
        }
        catch {
        }
        try {
          this.DeleteRecord(currentPLU.PLUNumber, YapDeviceSupportedFileTypes.SpecialMessage);
        }
        catch {
        }
        // Non-empty ingredients become a separate ingredient record numbered like the PLU, and the
        // PLU is linked to it before ProcessJob so the encoded PLU carries the link. Example: PLU
        // 125 with two ingredients yields ingredient record 125 holding both names, and
        // LinkedIngredientNumber becomes 125.
        if (currentPLU.Ingredients.Count > 0) {
          YapDigiIngredientFile ingredientFile = new YapDigiIngredientFile(currentPLU.PLUNumber, false);
          ingredientFile.IngredientNames.AddRange(currentPLU.Ingredients);
          ingredientsList.Add(ingredientFile);
          currentPLU.LinkedIngredientNumber = currentPLU.PLUNumber;
        }
        // Special messages are split off the same way and linked through
        // LinkedSpecialMessageNumber.
        if (currentPLU.SpecialMessages.Count > 0) {
          YapDigiSpecialMessageFile specialMessageFile = new YapDigiSpecialMessageFile(currentPLU.PLUNumber, false);
          specialMessageFile.SpecialMessageNames.AddRange(currentPLU.SpecialMessages);
          specialMessagesList.Add(specialMessageFile);
          currentPLU.LinkedSpecialMessageNumber = currentPLU.PLUNumber;
        }
        // SetEncodeJob chooses the encoder and sets FtpFileName to the PLU file name before the
        // record is written into the stream.
        this.SetEncodeJob(supportedFile);
        this.EncodeJob.ProcessJob(supportedFile, memoryStream);
        sendData = false;
      }
      else if (supportedFile is YapDigiPrintFormatFile) {
        // Print formats take the same route, with SetEncodeJob installing a PrintFormatWriter.
        this.SetEncodeJob(supportedFile);
        this.EncodeJob.ProcessJob(supportedFile, memoryStream);
        sendData = false;
      }
      if (!sendData) {
        try {
          // The PLU goes up first, while FtpFileName still holds its name; its ingredient and
          // special-message records are sent through SendAllRecords only after that upload
          // succeeds.
          this.FtpClient.SendData(memoryStream, base.FtpFileName);
          if (ingredientsList.Count > 0) {
            this.SendAllRecords(ingredientsList);
          }
          if (specialMessagesList.Count > 0) {
            this.SendAllRecords(specialMessagesList);
          }
        }
        catch (YapFtpClientConnectionFailedException exception) {
          // FTP connection failures become the 3600 connection exception; anything else, including
          // failures while sending the linked records, is wrapped as a write error naming the
          // original record's type.
          throw new YapDigiDPS3600ConnectionFailedException(this.DeviceName, exception);
        }
        catch (Exception exception) {
          throw new YapDigiDPS3600WriteErrorException(this.DeviceName, supportedFile.GetType().Name, exception);
        }
      }
      else {
        try {
          // Records neither refused nor encoded here, such as advertisement or country files, are
          // handled entirely by the base class; its not-supported exception is reissued as the
          // 3600 variant without the original as cause.
          base.SendRecord(supportedFile);
        }
        catch (YapDigiDPSFileNotSupportedException) {
          throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
        }
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SendAllRecords(List<YapDigiAbstractFile> supportedFileList) {
      // One stream collects every PLU and print format in the list so they leave in a single
      // upload; the remaining records are gathered in otherRecordsList.
      MemoryStream memoryStream = new MemoryStream();
      List<YapDigiAbstractFile> ingredientsList = new List<YapDigiAbstractFile>();
      List<YapDigiAbstractFile> specialMessagesList = new List<YapDigiAbstractFile>();
      bool sendData = true;
      List<YapDigiAbstractFile> otherRecordsList = new List<YapDigiAbstractFile>();
      // The loop throws at the first refused type; records before it may already be encoded and
      // PLUs already given link numbers, but nothing has been uploaded at that point.
      supportedFileList.ForEach(
        delegate(YapDigiAbstractFile supportedFile) {
          if (supportedFile is YapDigiAICodeFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiAllergenFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiBarcodeFormatFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiClerkFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiDepartmentFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiEECFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiImageFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiMainGroupFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiPasswordFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiPLUTransactionFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiPresetKeyFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiProductionPlaceFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiScaleDataFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiScrollingMessageFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiScrollSequenceFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiSearchingWordFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiSpecificationFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiStorageTemperatureFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiTaxFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiTraceabilityBreedFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiTraceabilityCategoryFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiTraceabilityKindFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiTraceabilityTypeFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiTrayFile) {
            throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
          }
          if (supportedFile is YapDigiPLUFile) {
            YapDigiPLUFile currentPLU = supportedFile as YapDigiPLUFile;
            // Unlike SendRecord, no existing ingredient or special-message records are deleted on
            // this path.
            if (currentPLU.Ingredients.Count > 0) {
              YapDigiIngredientFile ingredientFile = new YapDigiIngredientFile(currentPLU.PLUNumber, false);
              ingredientFile.IngredientNames.AddRange(currentPLU.Ingredients);
              ingredientsList.Add(ingredientFile);
              currentPLU.LinkedIngredientNumber = currentPLU.PLUNumber;
            }
            if (currentPLU.SpecialMessages.Count > 0) {
              YapDigiSpecialMessageFile specialMessageFile = new YapDigiSpecialMessageFile(currentPLU.PLUNumber, false);
              specialMessageFile.SpecialMessageNames.AddRange(currentPLU.SpecialMessages);
              specialMessagesList.Add(specialMessageFile);
              currentPLU.LinkedSpecialMessageNumber = currentPLU.PLUNumber;
            }
            // Each call overwrites FtpFileName, so the combined upload below uses the name set for
            // whichever PLU or print format was encoded last.
            this.SetEncodeJob(supportedFile);
            this.EncodeJob.ProcessJob(supportedFile, memoryStream);
            sendData = false;
          }
          else if (supportedFile is YapDigiPrintFormatFile) {
            this.SetEncodeJob(supportedFile);
            this.EncodeJob.ProcessJob(supportedFile, memoryStream);
            sendData = false;
          }
          else {
            // Kept aside and passed to the base class after the combined upload.
            otherRecordsList.Add(supportedFile);
          }
        }
      );
      // Taken only when at least one PLU or print format was encoded; otherwise the whole list
      // goes to the base class unchanged.
      if (!sendData) {
        try {
          // Order is the combined upload, then the other records, then the split-off lists; those
          // recursive calls contain only ingredient or special-message records, so they take the
          // base-class branch.
          this.FtpClient.SendData(memoryStream, base.FtpFileName);
          if (otherRecordsList.Count > 0) {
            base.SendAllRecords(otherRecordsList);
          }
          if (ingredientsList.Count > 0) {
            this.SendAllRecords(ingredientsList);
          }
          if (specialMessagesList.Count > 0) {
            this.SendAllRecords(specialMessagesList);
          }
        }
        catch (YapFtpClientConnectionFailedException exception) {
          throw new YapDigiDPS3600ConnectionFailedException(this.DeviceName, exception);
        }
        catch (Exception exception) {
          // The reported type name is that of the first list element, whichever record actually
          // failed.
          throw new YapDigiDPS3600WriteErrorException(this.DeviceName, supportedFileList[0].GetType().Name, exception);
        }
      }
      else {
        try {
          // Here the base not-supported exception is kept as the cause, unlike in SendRecord.
          base.SendAllRecords(supportedFileList);
        }
        catch (YapDigiDPSFileNotSupportedException exception) {
          throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFileList[0].GetType().Name, exception);
        }
      }
    }
    /// <summary>
    /// Builds the remote name in base.FtpFileName from a three-letter prefix, a zero, a command
    /// letter, the device number and an extension; every caller in this class passes Delete.
    /// Example: PLUFile with Delete and DeviceNumber "05" gives PLU0D05.CSV.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _SetFtpFileName(YapDigiDPS3600SupportedFileTypes supportedFileType, YapDigiDPSCommandFtpTypes ftpCommand) {
      string deviceString = string.Empty;
      string deviceNumber = string.Empty;
      // Delete and NoManipulation both map to D and Upload to U; any other command leaves letter
      // and number empty, giving names such as PLU0.CSV.
      switch (ftpCommand) {
        case YapDigiDPSCommandFtpTypes.Delete: {
          deviceString = "D";
          deviceNumber = base.DeviceNumber;
          break;
        }
        case YapDigiDPSCommandFtpTypes.Upload: {
          deviceString = "U";
          deviceNumber = base.DeviceNumber;
          break;
        }
        case YapDigiDPSCommandFtpTypes.NoManipulation: {
          deviceString = "D";
          deviceNumber = base.DeviceNumber;
          break;
        }
      }
      switch (supportedFileType) {
        case YapDigiDPS3600SupportedFileTypes.AdvertisementFile: {
          base.FtpFileName = "CMM0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.CountryFile: {
          base.FtpFileName = "CNT0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.CuttingHallFile: {
          base.FtpFileName = "CUT0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.ImageFile: {
          // Image names skip the zero and command letter; SetEncodeJob adds the record number in
          // front.
          base.FtpFileName = "PP1" + base.DeviceNumber + ".BMP";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.IngredientFile: {
          base.FtpFileName = "ING0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.PLUFile: {
          base.FtpFileName = "PLU0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.PrintFormatFile: {
          // Print formats alone use a .BIN extension.
          base.FtpFileName = "FMT0" + deviceString + deviceNumber + ".BIN";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.ShopNameFile: {
          base.FtpFileName = "SHP0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.SlaughterhouseFile: {
          base.FtpFileName = "SLA0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.SpecialMessageFile: {
          base.FtpFileName = "SPM0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.TextFile: {
          base.FtpFileName = "CMT0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        case YapDigiDPS3600SupportedFileTypes.TraceabilityFile: {
          base.FtpFileName = "TRC0" + deviceString + deviceNumber + ".CSV";
          break;
        }
        // Unknown, and any value without a case, is refused with the enum value's name in the 3600
        // not-supported exception.
        case YapDigiDPS3600SupportedFileTypes.Unknown:
        default: {
          throw new YapDigiDPS3600FileNotSupportedException(this.DeviceName, supportedFileType.ToString());
        }
      }
    }
    /// <summary>
    /// Lets the base class set up the job first, then sets this model's file name, and for print
    /// formats its encoder; the first matching type in the chain wins.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetEncodeJob(YapDigiAbstractFile supportedFile) {
      base.SetEncodeJob(supportedFile);
      if (supportedFile is YapDigiAdvertisementFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.AdvertisementFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiCountryFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.CountryFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiCuttingHallFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.CuttingHallFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiImageFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.ImageFile, YapDigiDPSCommandFtpTypes.Delete);
        // Prepends the record number padded to two digits: with DeviceNumber "05", record 7 gives
        // 07PP105.BMP and record 12 gives 12PP105.BMP, while numbers of 100 or more keep all their
        // digits.
        base.FtpFileName = (supportedFile.RecordNumber > 9 ? supportedFile.RecordNumber.ToString() : "0" + supportedFile.RecordNumber.ToString()) + base.FtpFileName;
      }
      else if (supportedFile is YapDigiIngredientFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.IngredientFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiPLUFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.PLUFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiPrintFormatFile) {
        // Replaces whatever encoder the base call chose with a PrintFormatWriter bound to this
        // device.
        this.EncodeJob = new PrintFormatWriter(this);
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.PrintFormatFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiShopNameFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.ShopNameFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiSlaughterhouseFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.SlaughterhouseFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiSpecialMessageFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.SpecialMessageFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiTextFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.TextFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else if (supportedFile is YapDigiTraceabilityFile) {
        this._SetFtpFileName(YapDigiDPS3600SupportedFileTypes.TraceabilityFile, YapDigiDPSCommandFtpTypes.Delete);
      }
      else {
        // Other types raise the base DPS not-supported exception rather than the 3600 variant.
        throw new YapDigiDPSFileNotSupportedException(this.DeviceName, supportedFile.GetType().Name);
      }
    }
  }
}
