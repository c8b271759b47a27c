/*
 * Converts flexi-barcode definitions held in device data files into YapDigiFlexiBarcodeFile
 * objects, with the path chosen by the file type fixed at construction. Write switches on that
 * type, casts the file to its format-specific interface and passes its FlexiBarcodeList to
 * _WriteProcedure_Write, which maps each entry and appends it to the caller's list. Read uses a
 * similar switch, but every branch ends in an exception. Conversion errors do not reach the
 * caller; they go into the error list passed to the constructor, and progress is logged through
 * the verbose logger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapLog;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapFlexiBarcode;
using TextListExport;

namespace FlexiBarcodeDriver
{
	class FlexiBarcodeController : IYapFlexiBarcodeController
	{
            /// <summary>
            /// Set once in the constructor and never changed; it decides which branch Read and
            /// Write take.
            /// </summary>
            private YapDataFileTypes _YapDataFileType;
            /// <summary>
            /// This is the caller's own list object, so messages added by _WriteProcedure_Write are
            /// visible to whoever passed it in.
            /// </summary>
            private List<string> _ErrorList;
            private string _DeviceUUID;

            private YapLogController _DriverVerbose;
            private YapArgs _BaseArgs;
            private IYapDataInterfaceController _YapDataInterfaceController;
            private TextListProcessor _TextListProcessor;
            
            /// <summary>
            /// Stores the collaborators as given and builds the TextListProcessor from the same
            /// logger, device id, file type, error list and arguments, so both objects share one
            /// error list.
            /// </summary>
            public FlexiBarcodeController(YapLogController driverVerbose, string deviceUUID, YapDataFileTypes ydot, List<string> errorList, YapArgs baseArgs) 
            {
                _YapDataInterfaceController = null;
                _TextListProcessor = null;
                _DriverVerbose = driverVerbose;
                _DeviceUUID = deviceUUID;
                _YapDataFileType = ydot;
                _ErrorList = errorList;
                _BaseArgs = baseArgs;
                _TextListProcessor = new TextListProcessor(_DriverVerbose, _DeviceUUID, _YapDataFileType, _ErrorList, _BaseArgs);
            }
            
            /// <summary>
            /// Creates the data interface controller lazily from the base arguments, and only while
            /// the field is null, so repeated calls keep the first instance.
            /// </summary>
            private void _CreateDataInterface()
            {
                if (_YapDataInterfaceController == null)
                    _YapDataInterfaceController = new YapDataInterfaceController(_BaseArgs);
            }
            
            public void Read(Hashtable settings, IYapDataObjectFile file)
            {
                // Each listed type leads to a method that throws "not supported", and any other
                // type throws the unknown-type exception, so this switch never completes normally.
                switch (_YapDataFileType)
                {
                    case YapDataFileTypes.SM_ETH: _Read_ETH(settings, file); break;
                    case YapDataFileTypes.YapNET: _Read_SM(settings, file); break;
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_DigiScales_V2:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1: _Read_TCP(settings, file); break;
                    default: throw new Exception("Nieznany typ obiektu: " + _YapDataFileType.ToString() + ".");
                }
                _DriverVerbose.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DeviceUUID, "", "", "Lista flexibarcode odczytana.");
            }
            
            /// <summary>
            /// Appends to yDigiObjectList rather than replacing it, so entries already in the list
            /// are kept.
            /// </summary>
            public void Write(List<YapDigiAbstractFile> yDigiObjectList, IYapDataObjectFile file)
            {
                _DriverVerbose.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DeviceUUID, "", "", "Generowanie flexibarcode.");

                // There is no default branch, so a type outside these groups adds nothing and
                // still logs success.
                switch (_YapDataFileType)
                {
                    case YapDataFileTypes.SM_ETH: _Write_ETH(yDigiObjectList, file); break;
                    case YapDataFileTypes.PelroRo_V1: _Write_PelroRo(yDigiObjectList, file); break;
                    case YapDataFileTypes.YapNET: _Write_SM(yDigiObjectList, file); break;
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_DigiScales_V2:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1: _Write_TCP(yDigiObjectList, file); break;
                }

                // Counts the whole list, including entries that were present before this call, not
                // only those added now.
                _DriverVerbose.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DeviceUUID, "", "", "Odczytano " + yDigiObjectList.Count + " pozycji.");
                _DriverVerbose.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DeviceUUID, "", "", "Lista flexibarcode wygenerowana.");
            }
            
            private void _Read_TCP(Hashtable settings, IYapDataObjectFile file)
            {
                throw new Exception("Odczyt flexibarcode nie jest obługiwany.");
            }
            
            private void _Read_ETH(Hashtable settings, IYapDataObjectFile file)
            {
                throw new Exception("Odczyt flexibarcode nie jest obługiwany.");
            }
            
            private void _Read_SM(Hashtable settings, IYapDataObjectFile file)
            {
                throw new Exception("Odczyt flexibarcode nie jest obsługiwany.");
            }
            
            /// <summary>
            /// Maps each flexi-barcode entry field by field: digit counts are copied as they are,
            /// while the string fields are parsed into enums by member name.
            /// </summary>
            private void _WriteProcedure_Write(List<YapDigiAbstractFile> yDigiObjectList, List<IYapNETFlexiBarcode> flexiBarcodeList)
            {
                string msg = string.Empty;
                IYapNETFlexiBarcode item = null;
                YapDigiFlexiBarcodeFile yDigiFile = null;

                // A failure stops the loop at that entry. Earlier entries stay in yDigiObjectList,
                // later ones are skipped, and one message is added to _ErrorList.
                try
                {
                    foreach (IYapNETFlexiBarcode fb in flexiBarcodeList)
                    {
                        // Held in a variable declared before the try so the catch block can name
                        // the entry that failed.
                        item = fb;
                        yDigiFile = new YapDigiFlexiBarcodeFile();
                        yDigiFile.BarcodeNumber = fb.BarcodeNumber;
                        // Enum.Parse is case-sensitive. It throws ArgumentException for a name
                        // that is not a member and ArgumentNullException for null. A string of
                        // digits is accepted even when no member has that value.
                        yDigiFile.FlagType = (YapFlexiBarcodeFlagTypes) Enum.Parse(typeof(YapFlexiBarcodeFlagTypes), fb.FlagType);
                        yDigiFile.ItemCodeDigitNumber = fb.ItemCodeDigitNumber;
                        yDigiFile.ProgramData1DigitNumber = fb.ProgramData1DigitNumber;
                        yDigiFile.ProgramData2DigitNumber = fb.ProgramData2DigitNumber;
                        yDigiFile.ProgramData1 = (YapFlexiBarcodeProgramDataTypes)Enum.Parse(typeof(YapFlexiBarcodeProgramDataTypes), fb.ProgramData1);
                        yDigiFile.ProgramData2 = (YapFlexiBarcodeProgramDataTypes)Enum.Parse(typeof(YapFlexiBarcodeProgramDataTypes), fb.ProgramData2);
                        yDigiFile.FlexiBarcodeDigitNumber = fb.FlexiBarcodeDigitNumber;
                        yDigiFile.CheckDigit = (YapFlexiBarcodeCheckDigitTypes) Enum.Parse(typeof(YapFlexiBarcodeCheckDigitTypes), fb.CheckDigit);
                        yDigiFile.ProgramData1Shift = (YapFlexiBarcodeProgramDataShiftTypes) Enum.Parse(typeof(YapFlexiBarcodeProgramDataShiftTypes), fb.ProgramData1Shift);
                        yDigiFile.ProgramData2Shift = (YapFlexiBarcodeProgramDataShiftTypes) Enum.Parse(typeof(YapFlexiBarcodeProgramDataShiftTypes), fb.ProgramData2Shift);
                        yDigiObjectList.Add(yDigiFile);
                    }
                }
                catch (Exception exc)
                {
                    // The message combines the exception text with the BarcodeNumber of the entry
                    // being mapped when the failure happened.
                    _ErrorList.Add("Błąd generowania listy FlexiBarcode: " + exc.Message + " BarcodeNumber: " + item.BarcodeNumber);
                }
            }
            
            /// <summary>
            /// SM files are cast to IYapNET_File, whereas ETH and PelroRo use their own file
            /// interfaces. If file is not of the cast type, an InvalidCastException is thrown here,
            /// outside the catch in _WriteProcedure_Write.
            /// </summary>
            private void _Write_SM(List<YapDigiAbstractFile> yDigiObjectList, IYapDataObjectFile file)
            {
                _WriteProcedure_Write(yDigiObjectList, ((IYapNET_File) file).FlexiBarcodeList);
            }
            
            /// <summary>
            /// All three Brarito types end here, so Write logs the start of generation but never
            /// the count or the success message.
            /// </summary>
            private void _Write_TCP(List<YapDigiAbstractFile> yDigiObjectList, IYapDataObjectFile file)
            {
                throw new Exception("Zapis flexibarcode nie jest obługiwany.");
            }
            
            private void _Write_ETH(List<YapDigiAbstractFile> yDigiObjectList, IYapDataObjectFile file)
            {
                // Like the SM path, but the file is cast to the SM_ETH file interface; a file of
                // another kind throws InvalidCastException before any entry is mapped.
                _WriteProcedure_Write(yDigiObjectList, ((IYapSmEth_File) file).FlexiBarcodeList);
            }
            
            private void _Write_PelroRo(List<YapDigiAbstractFile> yDigiObjectList, IYapDataObjectFile file)
            {
                // PelroRo is reachable only through Write, because Read has no PelroRo case and
                // throws the unknown-type exception for it.
                _WriteProcedure_Write(yDigiObjectList, ((IYapPelroRo_File) file).FlexiBarcodeList);
            }
	}
}
