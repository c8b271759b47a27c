/*
 * Converts preset keyboard keys between two forms: a list of YapDigiPresetKeyFile records (held as
 * YapDigiAbstractFile) and the IYapNETPresetKey table inside a data-object file. Write fills the
 * caller's record list from the file object, with a branch chosen by the target device given at
 * construction. Read goes the other way: it takes the records from a Hashtable under
 * YapDataTypes.PresetKeys, attaches bitmaps read through an image-list controller, and assigns a
 * new key table to the file. The image controller and data controller are created on first use and
 * reused on later calls. Write paths add conversion errors to the shared startup-message list,
 * while Read lets exceptions propagate.
 */
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Synenia.YapLog;
using System.Diagnostics;

using Synenia.Driver.DataFileReaderWriters;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage;
using Synenia.YapTools;
using System.Drawing;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using System.Collections;


namespace PresetKeyListExport
{
    internal partial class PresetKeyListHandler : IDataFileReadWriter
    {
        /// <summary>
        /// Chosen once in the constructor; both Write and Read switch on it to pick the conversion
        /// path.
        /// </summary>
        private YapDataFileTypes _TargetDevice;
        /// <summary>
        /// Belongs to the caller, so error messages appended here are visible to the code that
        /// built the handler.
        /// </summary>
        private List<string> _KomunikatyStartowe;
        private string _Aplikacja = string.Empty;
        private YapLogController _LogController;
        private YapArgs _YapArgs;
        /// <summary>
        /// Null until pobierzSterownik creates it on the first read_to_obj call.
        /// </summary>
        private IYapImageController _DriverController = null;
        /// <summary>
        /// Null until pobierzKontrolerDanych creates it; read_to_obj uses it to create each
        /// IYapNETPresetKey.
        /// </summary>
        private YapDataInterfaceController _DataController = null;

        // **********************************************************************************************

        public PresetKeyListHandler(YapLogController log, string aplikacja, YapDataFileTypes targetDevice, List<string> komunikatyStartowe, YapArgs yapArgs)
        {
            // Only references are stored; messages added later go into the caller's
            // komunikatyStartowe list.
            _LogController = log;
            _Aplikacja = aplikacja;
            _TargetDevice = targetDevice;
            _KomunikatyStartowe = komunikatyStartowe;
            _YapArgs = yapArgs;
        }

        // **********************************************************************************************


        public void Write(System.Collections.Generic.List<YapDigiAbstractFile> lYapDigiAbstractFile, IYapDataObjectFile ycf)
        {
            // Both locals are the caller's own objects, so records added through LYapPresetKey
            // land in the caller's list.
            List<YapDigiAbstractFile> LYapPresetKey = lYapDigiAbstractFile; IYapDataObjectFile yapPLUFile = ycf;
            this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._Aplikacja, "", "", "Generowanie listy klawiszy.");

            // The cast must match the target device, and an InvalidCastException is not caught
            // here. For unlisted types nothing is added, but both log entries are still written.
            switch (_TargetDevice)
            {
                case YapDataFileTypes.YapNET:
                    WriteY((IYapNET_File)yapPLUFile, LYapPresetKey);
                    break;
                case YapDataFileTypes.SM_ETH:
                    WriteS((IYapSmEth_File)yapPLUFile, LYapPresetKey);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                    WriteC((IYapLanvovo_File)yapPLUFile, LYapPresetKey);
                    break;
                default:
                    break;
            }
            // Count covers the whole list after adding, so entries already in the caller's list
            // are counted as well.
            this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._Aplikacja, "", "", "Odczytano " + LYapPresetKey.Count + " pozycji.");
            this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._Aplikacja, "", "", "Lista klawiszy wygenerowana.");
        }

        // **********************************************************************************************

        private void WriteS(IYapSmEth_File ydfSMETH, List<YapDigiAbstractFile> presetKeyFileList)
        {

            // Lista klawiszy w obiekcie reprezentujące plik na dysku
            YapDigiPresetKeyFile PresetKeyRecord;

            IYapSmEth_Plu PluRecord = null;
            // Only PLUs with a nonzero FunctionKeyNumber produce a key record; the rest are
            // skipped.
            foreach (IYapSmEth_Plu plu in ydfSMETH.PluList)
            {
                PluRecord = plu;

                try
                {
                    if (PluRecord.FunctionKeyNumber != 0)
                    {
                        PresetKeyRecord = new YapDigiPresetKeyFile();
                        PresetKeyRecord.FlagForDeleting = false;
                        // Only Action value 1 marks the key for deletion; any other value leaves
                        // the flag false.
                        if (PluRecord.Action == 1) PresetKeyRecord.FlagForDeleting = true;
                        PresetKeyRecord.PresetStatus = YapPresetStatusTypes.PLUKey; // Sm_Eth tylko na przyciskach
                        // The switch holds the PLU number and the preset number holds the key. For
                        // example, PLU 120 with FunctionKeyNumber 5 yields key 5 pointing to PLU
                        // 120.
                        PresetKeyRecord.PresetKeySwitch = PluRecord.NumerPlu;
                        PresetKeyRecord.PresetNumber = PluRecord.FunctionKeyNumber;
                        presetKeyFileList.Add(PresetKeyRecord);
                    }
                }
                catch (Exception ex)
                {
                    // The message is recorded and the loop moves on to the next PLU, so one bad
                    // PLU does not stop the rest.
                    this._KomunikatyStartowe.Add("Błąd generowania listy klawiszy funkcyjnych (Sm_Eth): " + ex.Message + " PLU: " + PluRecord.NumerPlu);
                }
            }
        }


        private void WriteY(IYapNET_File yapnetf, List<YapDigiAbstractFile> presetKeyFileList)
        {
            // YapNET and Brarito files expose the same IYapNETPresetKey table type, so they share
            // one mapping.
            SerializeTable(presetKeyFileList, yapnetf.PresetKeyList);
        }

        private void WriteC(IYapLanvovo_File carf, List<YapDigiAbstractFile> presetKeyFileList)
        {
            SerializeTable(presetKeyFileList, carf.PresetKeyList);
        }

        /// <summary>
        /// Copies each table entry into a new YapDigiPresetKeyFile and appends it to lYapPresetKey.
        /// One try block wraps the whole loop, so the first failure ends the conversion. Records
        /// already appended stay in the list, and the failing record is not added.
        /// </summary>
        private void SerializeTable(List<YapDigiAbstractFile> lYapPresetKey, List<IYapNETPresetKey> tablePrzypisaniaTowaruDoPlu)
        {
            // Lista klawiszy w obiekcie na urządzeniu
            List<YapDigiAbstractFile> lYapPresetKey_KOPIA = lYapPresetKey;
            // Dane z obiektu na urządzeniu
            List<IYapNETPresetKey> rekordyPrzypisaniaTowaruDoPLU_KOPIA = tablePrzypisaniaTowaruDoPlu;
            // Dane z obiektu na urządzeniu - konkretny rekord
            IYapNETPresetKey przypisanieTowaruDoPLU = null;

            // Set before each field is assigned, so the error message names the field being
            // converted when a failure occurs.
            string BiezacaPozycja = "";
            int Licznik = 0;
            try
            {
                // Iteracja poszczególnych pozycji w obiekcie na urządzeniu
                YapDigiPresetKeyFile ypkf;
                foreach (IYapNETPresetKey pk in rekordyPrzypisaniaTowaruDoPLU_KOPIA)
                {
                    // Incremented before the record is processed, so it is 1-based: a failure on
                    // the third table entry is reported as ID: 3.
                    Licznik++;
                    przypisanieTowaruDoPLU = pk;

                    ypkf = new YapDigiPresetKeyFile();

                    BiezacaPozycja = "Border";
                    ypkf.Border = przypisanieTowaruDoPLU.Border;
                    BiezacaPozycja = "FlagForDeleting";
                    // Always false in this direction; the source key's Delete value is not read.
                    ypkf.FlagForDeleting = false;
                    BiezacaPozycja = "DisplayNumber";
                    ypkf.DisplayNumber = przypisanieTowaruDoPLU.DisplayNumber;
                    BiezacaPozycja = "GroupNumber";
                    ypkf.GroupNumber = przypisanieTowaruDoPLU.GroupNumber;
                    BiezacaPozycja = "ImageNumber";
                    ypkf.ImageNumber = przypisanieTowaruDoPLU.ImageNumber;
                    BiezacaPozycja = "KeyboardNumber";
                    // Fixed at 0 whatever the source record holds.
                    ypkf.KeyboardNumber = 0;
                    BiezacaPozycja = "PageNumber";
                    ypkf.PageNumber = przypisanieTowaruDoPLU.PageNumber;
                    BiezacaPozycja = "PositionX";
                    ypkf.PositionX = przypisanieTowaruDoPLU.PositionX;
                    BiezacaPozycja = "PositionY";
                    ypkf.PositionY = przypisanieTowaruDoPLU.PositionY;
                    BiezacaPozycja = "PresetButtonHeight";
                    ypkf.PresetButtonHeight = przypisanieTowaruDoPLU.PresetButtonHeight;
                    BiezacaPozycja = "PresetButtonWidth";
                    ypkf.PresetButtonWidth = przypisanieTowaruDoPLU.PresetButtonWidth;
                    BiezacaPozycja = "PresetColor";
                    ypkf.PresetColor = przypisanieTowaruDoPLU.PresetColor;
                    BiezacaPozycja = "PresetCSize";
                    ypkf.PresetCSize = przypisanieTowaruDoPLU.PresetCSize;
                    BiezacaPozycja = "PresetStatus";
                    ypkf.PresetStatus = przypisanieTowaruDoPLU.PresetStatus;
                    // PresetKeySwitch is text whose meaning depends on the status. For PLUKey and
                    // Digit it is a number, so "120" becomes 120 and non-numeric text throws a
                    // FormatException. For Function it is a member name of YapPresetFunctionTypes.
                    // Any other status throws and ends the loop.
                    switch (ypkf.PresetStatus)
                    {
                        case YapPresetStatusTypes.PLUKey: // Key
                        case YapPresetStatusTypes.Digit: // Keyboard
                            BiezacaPozycja = "PresetKeySwitch";
                            ypkf.PresetKeySwitch = Convert.ToInt32(przypisanieTowaruDoPLU.PresetKeySwitch);
                            break;
                        case YapPresetStatusTypes.Function:
                            BiezacaPozycja = "PresetKeyFunction";
                            try
                            {
                                ypkf.PresetKeyFunction = (YapPresetFunctionTypes)System.Enum.Parse(typeof(YapPresetFunctionTypes), przypisanieTowaruDoPLU.PresetKeySwitch);
                            }
                            catch (Exception ex)
                            {
                                // The parse error is wrapped with the original as inner exception;
                                // the outer catch records only this outer message.
                                throw new Exception("Błąd rzutowania nazyw funkcji: " + przypisanieTowaruDoPLU.PresetKeySwitch + " : " + ex.Message, ex);
                            }
                            break;
                        default:
                            throw new Exception("Typ klawiatury nie jest obsługiwany: " + ypkf.PresetStatus);
                    }
                    BiezacaPozycja = "PresetName";
                    // A name of "0" is treated as no name. The empty string is also written back
                    // into the source table entry, not only into the new record.
                    if (przypisanieTowaruDoPLU.PresetName == "0") // W tym miejscu 1 klawisze YapNET są przypisane do PLU bez nazwy.
                        przypisanieTowaruDoPLU.PresetName = "";
                    ypkf.PresetName = przypisanieTowaruDoPLU.PresetName;
                    BiezacaPozycja = "PresetNumber";
                    ypkf.PresetNumber = przypisanieTowaruDoPLU.PresetNumber;
                    BiezacaPozycja = "PresetRefererToFile";
                    ypkf.PresetRefererToFile = przypisanieTowaruDoPLU.PresetRefererToFile;
                    BiezacaPozycja = "SystemFile";
                    ypkf.SystemFile = przypisanieTowaruDoPLU.SystemFile;
                    BiezacaPozycja = "PresetType";
                    // Maps the type by numeric cast, so the underlying values must line up;
                    // read_to_obj converts back by member name instead.
                    ypkf.PresetType = (YapPresetTypes)przypisanieTowaruDoPLU.PresetType;

                    lYapPresetKey.Add(ypkf);
                }

            }
            catch (Exception ex)
            {
                // Reports the device type, the 1-based position, the key name and the field being
                // set, then returns normally with a partly filled list.
                this._KomunikatyStartowe.Add("Błąd generowania listy klawiszy funkcyjnych (" + _TargetDevice.ToString() + ")" + "(ID: " + Licznik.ToString() + " : " + ex.Message + " Klawisz: " + przypisanieTowaruDoPLU.PresetName + " (" + BiezacaPozycja + ")");
            }
        }

        // **********************************************************************************************

        public void Read(Hashtable ydt, IYapDataObjectFile yapFile)
        {
            // Only YapNET and Brarito targets are readable; SM_ETH and any other type throw.
            switch (_TargetDevice)
            {
                case YapDataFileTypes.YapNET:
                    Read_YapNET(ydt, yapFile);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                    Read_YapCAR(ydt, yapFile);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " + this._TargetDevice.ToString() + ".");
            }
            this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._Aplikacja, "", "", "Lista klawiszy odczytana.");
        }

        // **********************************************************************************************

        private void Read_YapCAR(Hashtable ydt, IYapDataObjectFile yapFile)
        {
            // Same conversion as Read_YapNET; read_to_obj chooses where the result goes from the
            // runtime type of yapFile.
            read_to_obj(ydt, yapFile);
        }

        private void Read_YapNET(Hashtable ydt, IYapDataObjectFile yapFile)
        {
            read_to_obj(ydt, yapFile);
        }

        /// <summary>
        /// Creates the image-list controller once per handler, using the same log, application,
        /// target and arguments as this handler.
        /// </summary>
        private void pobierzSterownik()
        {
            if (this._DriverController == null)
            {
                this._DriverController = new ImageListDriver.ImageListController(this._LogController, this._Aplikacja, this._TargetDevice, this._KomunikatyStartowe, this._YapArgs);
            }
        }

        private void pobierzKontrolerDanych()
        {
            // Created once per handler and reused for every key object read_to_obj generates.
            if (this._DataController == null) this._DataController = new YapDataInterfaceController(this._YapArgs);
        }

        // **********************************************************************************************

        /// <summary>
        /// Conversion from the device -> memory
        /// </summary>
        /// <param name="ydt"></param>
        /// <param name="yapFile"></param>
        private void read_to_obj(Hashtable ydt, IYapDataObjectFile yapFile)
        {

            // The controller must exist before ReadAll loads the device images that the loop below
            // looks up by image number.
            pobierzSterownik();

            // Lista obrazków na urządzeniu
            Hashtable ObrazkiNaUrzadzeniu = _DriverController.ReadAll(ydt);

            // Obiekt konkretnego rekordu klawisza do urządzenia
            IYapNETPresetKey YNETPresetKey;
            YapDigiPresetKeyFile PresetFromDevice_KOPIA = null;

            // Tabela do urządzenia
            List<IYapNETPresetKey> PresetKeyListYapNET = new List<IYapNETPresetKey>();

            // Dane z urządzenia
            List<YapDigiAbstractFile> DaneZUrzadzenia = new List<YapDigiAbstractFile>();

            // Pobranie danych o klawiszach
            if (ydt.ContainsKey(YapDataTypes.PresetKeys))
            {
                // When the key is missing, the list stays empty, and an empty table still replaces
                // the file's PresetKeyList below.
                DaneZUrzadzenia = (List<YapDigiAbstractFile>)ydt[YapDataTypes.PresetKeys];
            }

            // Potrzebne do odczytu obrazków
            Bitmap ObrazekKlawiszaWPresetKey = null;

            // Must run before the loop, which calls GenerujObiekt on this controller for every
            // key.
            pobierzKontrolerDanych();
            // Dla każdego klawisza w danych z urządzenia - tworzenie obiektu w celu zapisu do pliku
            foreach (YapDigiAbstractFile yDIF in DaneZUrzadzenia)
            {
                // Reset on each pass so a key without an image cannot inherit the bitmap of the
                // previous key.
                ObrazekKlawiszaWPresetKey = null;

                // Pobranie obiektu
                YNETPresetKey = (IYapNETPresetKey)_DataController.DataControler.GenerujObiekt(YapNETObjectTypes.PresetKey);
                // Added before its fields are filled; later assignments still show because the
                // list holds the same object.
                PresetKeyListYapNET.Add(YNETPresetKey);

                // Rzutowanie obiektu
                PresetFromDevice_KOPIA = (YapDigiPresetKeyFile)yDIF;


                // Pobieranie obrazka
                if (PresetFromDevice_KOPIA.ImageNumber != 0)
                {
                    if (ObrazkiNaUrzadzeniu.Contains(PresetFromDevice_KOPIA.ImageNumber))
                    {
                        IYapNETImageItem YapNETiymImageItemKEY = (IYapNETImageItem)ObrazkiNaUrzadzeniu[PresetFromDevice_KOPIA.ImageNumber];
                        ObrazekKlawiszaWPresetKey = YapNETiymImageItemKEY.Obraz;
                    }
                    else
                    {
                        // A missing image only logs a warning; the key is still created, with
                        // ImageData left null.
                        this._LogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak obrazka na urządzeniu: " + PresetFromDevice_KOPIA.ImageNumber);
                    }
                }


                YNETPresetKey.Border = PresetFromDevice_KOPIA.Border;
                YNETPresetKey.Delete = PresetFromDevice_KOPIA.FlagForDeleting;
                YNETPresetKey.DisplayNumber = PresetFromDevice_KOPIA.DisplayNumber;
                YNETPresetKey.GroupNumber = PresetFromDevice_KOPIA.GroupNumber;
                YNETPresetKey.ImageNumber = PresetFromDevice_KOPIA.ImageNumber;
                // The image travels as the bitmap in ImageData, so the file name is cleared.
                YNETPresetKey.ImageFile = "";
                YNETPresetKey.ImageData = ObrazekKlawiszaWPresetKey;
                YNETPresetKey.PageNumber = PresetFromDevice_KOPIA.PageNumber;
                YNETPresetKey.PositionX = PresetFromDevice_KOPIA.PositionX;
                YNETPresetKey.PositionY = PresetFromDevice_KOPIA.PositionY;
                YNETPresetKey.PresetButtonHeight = PresetFromDevice_KOPIA.PresetButtonHeight;
                YNETPresetKey.PresetButtonWidth = PresetFromDevice_KOPIA.PresetButtonWidth;
                YNETPresetKey.PresetColor = PresetFromDevice_KOPIA.PresetColor;
                YNETPresetKey.PresetCSize = PresetFromDevice_KOPIA.PresetCSize;
                // Written as decimal text; SerializeTable parses it back with Convert.ToInt32 for
                // PLUKey and Digit keys.
                YNETPresetKey.PresetKeySwitch = PresetFromDevice_KOPIA.PresetKeySwitch.ToString();
                YNETPresetKey.PresetName = PresetFromDevice_KOPIA.PresetName;
                YNETPresetKey.PresetNumber = PresetFromDevice_KOPIA.PresetNumber;
                YNETPresetKey.PresetRefererToFile = PresetFromDevice_KOPIA.PresetRefererToFile;
                YNETPresetKey.PresetStatus = PresetFromDevice_KOPIA.PresetStatus;
                // Converts by member name, so each YapPresetTypes name needs a matching
                // YapDataKeyboardTypeTypes member, or Enum.Parse throws. A value with no name
                // becomes digits, which Enum.Parse reads numerically.
                YNETPresetKey.PresetType = (YapDataKeyboardTypeTypes)System.Enum.Parse(typeof(YapDataKeyboardTypeTypes), PresetFromDevice_KOPIA.PresetType.ToString());
                YNETPresetKey.SystemFile = PresetFromDevice_KOPIA.SystemFile;

            }



            // The table is assigned only after every key has converted, and it replaces any list
            // the file already held.
            if (yapFile is IYapNET_File)
            {
                IYapNET_File yapNET_File = (IYapNET_File)yapFile;
                yapNET_File.PresetKeyList = PresetKeyListYapNET;
            }
            else if (yapFile is IYapLanvovo_File)
            {
                IYapLanvovo_File cf = (IYapLanvovo_File)yapFile;
                cf.PresetKeyList = PresetKeyListYapNET;
            }
            else
            {
                // Any other file type throws after all the conversion work, and the built table is
                // discarded.
                throw new Exception("Nieznany typ obiektu: " + yapFile.ToString());
            }
        }

        // **********************************************************************************************
    }
}
