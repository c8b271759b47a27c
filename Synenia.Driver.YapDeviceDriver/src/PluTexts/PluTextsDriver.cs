/*
 * Converts PLU text lists between the scale's device text files and the data-interface objects, in
 * both directions, choosing the route from the file type given to the constructor. Read takes
 * parsed device files from a hashtable, turns each text file into a PLU-texts object holding its
 * number and its font-tagged lines, and attaches the list to the target when it is a YapNET file.
 * Write walks the reverse path, rebuilding device text files from the file object's PLU-texts list
 * and appending them to the caller's list. Only the YapNET type is converted; the other named
 * types reach methods that throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPluTexts;
using Synenia.YapTools;
using Synenia.YapLog;

namespace PluTexts
{
    class PluTextsDriver : IYapPluTextsController
    {
        /// <summary>
        /// Fixed at construction; both Read and Write switch on it to pick the conversion route.
        /// </summary>
        YapDataFileTypes typPliku = 0;
        /// <summary>
        /// Error list owned by the caller; write-side conversion failures are appended here instead
        /// of being thrown.
        /// </summary>
        List<string> raportBledow = null;
        string lokalizacjaNewsa = string.Empty;
        YapLogController LogController = null;
        YapArgs _konfiguracja = null;
        /// <summary>
        /// Created lazily by CreateYapDataInterface, so it stays null until that method runs.
        /// </summary>
        IYapDataInterfaceController _yapDataInterfaceController = null;
        TextListExport.TextListProcessor PluController = null;

        /// <summary>
        /// Stores the settings and builds the text-list processor from the same logger, location,
        /// file type, error list and configuration.
        /// </summary>
        public PluTextsDriver(YapLogController logController,
                            string _newLocation,
                            YapDataFileTypes _typPliku,
                            List<string> _raportBledow, 
                            YapArgs _konfiguracja)
        {
           
            this.LogController = logController;
            this.lokalizacjaNewsa = _newLocation;
            this.typPliku = _typPliku;
            this.raportBledow = _raportBledow;
            this._konfiguracja = _konfiguracja;

            PluController = new TextListExport.TextListProcessor(this.LogController, this.lokalizacjaNewsa, this.typPliku, this.raportBledow, this._konfiguracja);


        }

        /// <summary>
        /// Builds the controller at most once; later calls keep the existing instance.
        /// </summary>
        void CreateYapDataInterface()
        {

            if (_yapDataInterfaceController == null)
                _yapDataInterfaceController = new YapDataInterfaceController(_konfiguracja);

        }

        /// <summary>
        /// Fills objFile from the device files in danePliku; the success message is logged only
        /// when the chosen route returns without throwing.
        /// </summary>
        public void Read(Hashtable danePliku,
                        IYapDataObjectFile objFile)
        {
            switch (typPliku)
            {
                case YapDataFileTypes.YapNET:
                {
                    SDQ_Odczyt(danePliku, objFile);
                    break;
                }
                case YapDataFileTypes.SM_ETH:
                {
                    SDT_Odczyt(danePliku, objFile);
                    break;
                }
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.PelroRo_V1:
                {
                    SMX_Odczyt(danePliku, objFile);
                    break;
                }
                // Any file type outside the switch stops the read with an exception naming that
                // type.
                default:
                    throw new Exception("Nieznany typ obiektu: " + typPliku.ToString() + ".");
            }
            LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.lokalizacjaNewsa, "", "", "Lista tekstów dla PLU odczytana.");

        }

        void SMX_Odczyt(Hashtable danePliku,
                        IYapDataObjectFile objFile)
        {

            throw new Exception("Odczyt tekstów dla PLU nie jest obługiwany.");

        }

        void SDT_Odczyt(Hashtable danePliku,
                        IYapDataObjectFile objFile)
        {

            throw new Exception("Odczyt tekstów dla PLU nie jest obługiwany.");

        }

        /// <summary>
        /// Each YapDigiTextFile becomes one PLU-texts object, and each of its device strings
        /// becomes one text-and-font entry in that object's TextList.
        /// </summary>
        void SDQ_Odczyt(Hashtable danePliku,
                        IYapDataObjectFile objFile)
        {
            List<IYapNETPluTexts> listaObiektow = new List<IYapNETPluTexts>();
            List<YapDigiAbstractFile> listaPlikow = new List<YapDigiAbstractFile>();
            
            // With no PLUTexts entry the list stays empty, so the target still receives an empty
            // PLU-texts list.
            if (danePliku.ContainsKey(YapDataTypes.PLUTexts))
            {
                listaPlikow = (List<YapDigiAbstractFile>)danePliku[YapDataTypes.PLUTexts];
            }

            // A fresh local controller is used here rather than the lazily created field.
            YapDataInterfaceController YapDataInterfaceController = new YapDataInterfaceController(_konfiguracja);
            
            IYapDataTextAndFont obText = null;
            
            foreach (YapDigiAbstractFile cur_plik in listaPlikow)
            {
                IYapNETPluTexts obPluTexts = (IYapNETPluTexts)YapDataInterfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.PLUTexts);
                // Every entry stored under PLUTexts must be a YapDigiTextFile, or this cast
                // throws.
                obPluTexts.TextNumber = ((YapDigiTextFile)cur_plik).TextNumber;

                foreach (YapDigiDeviceString curText in ((YapDigiTextFile)cur_plik).TextNames)
                {
                    obText = (IYapDataTextAndFont)YapDataInterfaceController.DataControler.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);
                    // The font size is kept as its enum's string form, which Enum.Parse in
                    // PliTx_Do_Pliku turns back into the enum on write.
                    obText.Font = curText.FontSize.ToString();
                    obText.Text = curText.Text;
                    obPluTexts.TextList.Add(obText);
                }

                listaObiektow.Add(obPluTexts);
            }


            // For any other file object the built list is dropped and nothing is assigned.
            if (objFile is IYapNET_File)
            {
                IYapNET_File objYapNet = (IYapNET_File)objFile;
                    objYapNet.PluTextsList = listaObiektow;
            }


        }

        /// <summary>
        /// Rebuilds one device text file per PLU-texts object, with no label, and appends each to
        /// listaPlikow in input order.
        /// </summary>
        void PliTx_Do_Pliku(List<YapDigiAbstractFile> listaPlikow,
                            List<IYapNETPluTexts> listaObiektow)
        {
            string adresTmeListaTemp = String.Empty;
            IYapNETPluTexts obPluTxtCur = null;
            int wierszBledu = -1;

            try
            {


                // Objects converted before a failure stay in listaPlikow; the failure ends the
                // whole loop, so later objects are skipped.
                foreach (IYapNETPluTexts obPluTxt in listaObiektow)
                {
                    obPluTxtCur = obPluTxt;

                    YapDigiTextFile obPluTextFile = new YapDigiTextFile();
                                    adresTmeListaTemp = "LabelNumber";
                                    obPluTextFile.TextLabelNumber = YapLabelTypes.NoLabel;


                                    obPluTextFile.TextNumber = obPluTxt.TextNumber;

                    IYapDataTextAndFont obPluTextNameFile = null;
                    YapDigiDeviceString PluTextNameDevCur = null;

                    foreach (IYapDataTextAndFont cur in obPluTxt.TextList)
                    {
                        obPluTextNameFile = cur;
                        try
                        {
                            PluTextNameDevCur = new YapDigiDeviceString();

                            // Font must hold a YapFontSizeTypes name or numeric value; any other
                            // string makes Enum.Parse throw, which the catches below turn into a
                            // report entry.
                            PluTextNameDevCur.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), cur.Font);

                            PluTextNameDevCur.Text = cur.Text;

                            obPluTextFile.TextNames.Add(PluTextNameDevCur);

                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Blad (" + wierszBledu.ToString() + "): " + ex.Message, ex);
                        }
                    }

                    listaPlikow.Add(obPluTextFile);


                }


            }
            catch (Exception ex)
            {

                // The report names the text number of the object that was being converted when the
                // exception occurred.
                raportBledow.Add("Błąd generowania listy tekstów dla plu (UNI): " + ex.Message + " Tekst: " + obPluTxtCur.TextNumber);

            }


        }

        void SDT_Do_Pliku(List<YapDigiAbstractFile> listaPlikow,
                        IYapDataObjectFile objFile)
        {

            throw new Exception("Odczyt tekstów dla PLU nie jest obługiwany.");

        }

        void SMx_Do_Pliku(List<YapDigiAbstractFile> listaPlikow,
                        IYapDataObjectFile objFile)
        {

            throw new Exception("Zapis tekstów dla PLU nie jest obługiwany.");

        }

        /// <summary>
        /// Assumes objFile is a YapNET file; any other object makes this cast throw.
        /// </summary>
        void SDQ_Do_Pliku(List<YapDigiAbstractFile> listaPlikow,
                         IYapDataObjectFile objFile)
        {

            PliTx_Do_Pliku(listaPlikow, ((IYapNET_File)objFile).PluTextsList);

        }

        /// <summary>
        /// Appends the converted device files to listaPlikow; the error report, not an exception,
        /// carries YapNET conversion errors.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> listaPlikow,
                         IYapDataObjectFile objFile)
        {
            LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.lokalizacjaNewsa, "", "", "Generowanie listy tekstów dla PLU.");

            // Unlike Read, there is no default case, so an unlisted file type writes nothing and
            // only the log lines run.
            switch (typPliku)
            {
                case YapDataFileTypes.SM_ETH:
                {
                    SDT_Do_Pliku(listaPlikow, objFile);
                    break;
                }
                case YapDataFileTypes.YapNET:
                {
                    SDQ_Do_Pliku(listaPlikow, objFile);
                    break;
                }
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.PelroRo_V1:
                {
                    SMx_Do_Pliku(listaPlikow, objFile);
                    break;
                }
             }

            // The count is of the whole listaPlikow, so it also includes any entries the caller
            // had added before this call.
            LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.lokalizacjaNewsa, "", "", "Odczytano " + listaPlikow.Count + " pozycji.");
            LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.lokalizacjaNewsa, "", "", "Lista tekstów dla PLU wygenerowana.");

        }


    }
}
