/*
 * Implements the data-file reader/writer interface for password lists, choosing a handler by the
 * file type fixed at construction. Write routes the Brarito types and the two database types to
 * one routine that appends a single YapDigiPasswordFile, built from the file's configuration
 * parameters, to the caller's list. Writing the YapNET type throws, and every read handler throws
 * as well. Failures while building a record are added to the caller's error list rather than
 * thrown, and progress messages go to the log controller under the process name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapMainDevicesController;
using Synenia.YapLog;
using Synenia.YapTools;

namespace PasswordLists
{
    internal class PasswordListWriter  : Synenia.Driver.FileReaderWriters.IDataFileReaderWriter 
    {
        /// <summary>
        /// Set once in the constructor. It alone decides which handler Read and Write call.
        /// </summary>
        private YapDataFileTypes fileType;
        /// <summary>
        /// The caller's own list instance. This class only appends to it, so the caller sees every
        /// error message after Write returns.
        /// </summary>
        private List<string> errors;
        private string processName;
        private YapLogController log;
        private YapArgs args;

		// ==============================================================
        // INTERFEJS: hasla - funkcjonalnosc stub

        /// <summary>
        /// Konstruktor
        /// </summary>
		public PasswordListWriter(YapLogController log, string procName, YapDataFileTypes type, List<string> errorList, YapArgs args)
		{
			// These defaults are overwritten a few lines below by the constructor arguments. Only
			// those arguments determine the object's state.
			this.fileType = YapDataFileTypes.Unknown;
            this.processName = string.Empty;

            this.log = log;
            this.processName = procName;

			this.fileType = type;
            this.errors = errorList;
            this.args = args;

		}

        /// <summary>
        /// Odczyt pliku
        /// </summary>
		public void Read(Hashtable refParams,
                         IYapDataObjectFile file)
        {
            Hashtable refInternalParams = refParams;
            IYapDataObjectFile yapFile = file;

            // Both parameters are passed unchanged to the handler chosen from the file type.
            switch (this.fileType)
            {
                /// ---------------- YAP_LANVOVO_FILE
                /// ---------------- YAP_LANVOVO_FILE
				case YapDataFileTypes.Brarito_DigiScales_V1:
				case YapDataFileTypes.Brarito_InScalesInSklad_V1:
				case YapDataFileTypes.Brarito_DigiScales_V2:
                    this.ReadFromLanvovoFile(refInternalParams, 
                                              yapFile);
					break;
    
                /// ---------------- YAP_NET_FILE
                /// ---------------- YAP_NET_FILE
				case YapDataFileTypes.YapNET:
                    this.ReadFromNETFile(refInternalParams,
                                         yapFile);
					break;

                /// ---------------- YAP_DB
                /// ---------------- YAP_DB
                case YapDataFileTypes.SM_ETH:
                case YapDataFileTypes.PelroRo_V1:
                    this.ReadFromDB(refInternalParams,
                                    yapFile);
                    break;
        
                /// ---------------- DEFAULT
                /// ---------------- DEFAULT
				default:
					// An unrecognised type throws before any handler runs, so the completion
					// message below is not logged.
					throw new Exception("Nieznany typ obiektu: " +
                                        this.fileType.ToString() +
                                        ".");
            }

            // Runs only if the chosen handler returns normally. Every read handler shown here
            // throws, so for known types the exception reaches the caller and this line is
            // skipped.
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.processName, "", "", "Lista haseł odczytana.");
		}

        /// <summary>
        /// Zapis do pliku
        /// </summary>
		public void Write(List<YapDigiAbstractFile> refDigiFiles,
                          IYapDataObjectFile file)
        {
            List<YapDigiAbstractFile> arrDigiFiles = refDigiFiles;
            IYapDataObjectFile yapFile = file;

            // Logged before the switch, so it appears even when the chosen handler later throws.
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.processName, "", "", "Generowanie listy haseł.");
			
			// There is no default branch here, unlike Read. A type outside these cases does
			// nothing, and both completion messages below are still logged.
			switch (this.fileType)
			{
                /// ---------------- YAP_LANVOVO_FILE
                /// ---------------- YAP_LANVOVO_FILE
				case YapDataFileTypes.Brarito_DigiScales_V1:
				case YapDataFileTypes.Brarito_InScalesInSklad_V1:
				case YapDataFileTypes.Brarito_DigiScales_V2:
                    this.WriteToLanvovoFile(arrDigiFiles,
                                             yapFile);
					break;
    
                /// ---------------- YAP_NET_FILE
                /// ---------------- YAP_NET_FILE
				case YapDataFileTypes.YapNET:
                    // WriteToNETFile throws, and nothing here catches it, so the two log lines
                    // after the switch are skipped for this type.
                    this.WriteToNETFile(arrDigiFiles,
                                         yapFile);
					break;
        
                /// ---------------- YAP_DB
                /// ---------------- YAP_DB
                case YapDataFileTypes.SM_ETH:
                // Both database types share one handler. That handler produces the same single
                // password record as the Lanvovo file format.
                case YapDataFileTypes.PelroRo_V1:
                    this.WriteToDB(arrDigiFiles,
                                   yapFile);
                    break;
            }

            // Counts the whole list, including entries that were in it before the call. For
            // example, a list with 3 entries that gains one password record logs 4.
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.processName, "", "", "Odczytano " + refDigiFiles.Count + " pozycji.");
            this.log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this.processName, "", "", "Lista haseł wygenerowana.");

		}

		// ==============================================================
        // FORMAT DLA SIECI I DUZYCH SKLEPOW
        // FORMAT DLA SIECI I DUZYCH SKLEPOW

        /// <summary>
        /// Funkcja dodaje plik haseł do listy
        /// </summary>
        private void AddSinglePassword(List<YapDigiAbstractFile> arrDigiFiles,
                                       IYapDataObjectFile file)
        {
            // The record is appended to this same list object, so the caller's list grows in
            // place.
            List<YapDigiAbstractFile> refArr = arrDigiFiles;
            IYapDataObjectFile yapItem = file;

            // If the file is neither a NET nor a Lanvovo file, refConfigParams stays null. The
            // first property access then throws a NullReferenceException, which the catch below
            // turns into an entry in the error list.
            IYapNETConfigParams refConfigParams = null;
            if (yapItem is IYapNET_File)
            {
                refConfigParams = ((IYapNET_File)yapItem).ConfigParams;
            }
            else if (yapItem is IYapLanvovo_File)
            {
                refConfigParams = ((IYapLanvovo_File)yapItem).ConfigParams;
            }
            
            YapDigiPasswordFile yapDigiFile;
            string shopCode = "";
            try
            {
                // Only the Passwords data type produces a record. Any other type throws inside the
                // try, and that throw becomes an error-list entry.
                switch (yapItem.Type)
                {
                    /// ---------------- HASLA
                    /// ---------------- HASLA
                    case YapDataTypes.Passwords:
                        yapDigiFile = new YapDigiPasswordFile();

                        // The code is fixed at 1, so each call yields exactly one record with the
                        // same code.
                        yapDigiFile.PasswordCode = 1;

                        // -------- Default Password
                        if (refConfigParams.Password != "")
                        {
                            // Convert.ToInt32 throws a FormatException or OverflowException for
                            // text that is not a 32-bit integer. The catch below records this, and
                            // no record is added to the list.
                            yapDigiFile.SModePassword = Convert.ToInt32(refConfigParams.Password);
                        }
                        else
                        {
                            yapDigiFile.SModePassword  = 0;
                        }
                        // The general password is copied into every mode first, so a mode whose
                        // own field is empty keeps it. For example, with Password "1234" and only
                        // ZModePassword "99", S, X and P end as 1234 and Z as 99.
                        yapDigiFile.XModePassword = yapDigiFile.SModePassword;
                        yapDigiFile.ZModePassword = yapDigiFile.SModePassword;
                        yapDigiFile.PModePassword = yapDigiFile.SModePassword;

                        // -------- S Mode Password
                        if (refConfigParams.SModePassword != "")
                        {
                            yapDigiFile.SModePassword  = Convert.ToInt32(refConfigParams.SModePassword);
                        }

                        // -------- X Mode Password
                        if (refConfigParams.XModePassword != "")
                        {
                            yapDigiFile.XModePassword  = Convert.ToInt32(refConfigParams.XModePassword);
                        }

                        // -------- Z Mode Password
                        if (refConfigParams.ZModePassword != "")
                        {
                            yapDigiFile.ZModePassword  = Convert.ToInt32(refConfigParams.ZModePassword);
                        }

                        // -------- P Mode Password
                        if (refConfigParams.PModePassword != "")
                        {
                            yapDigiFile.PModePassword  = Convert.ToInt32(refConfigParams.PModePassword);
                        }

                        // Reached only after every conversion has succeeded. An earlier exception
                        // leaves the list unchanged.
                        refArr.Add(yapDigiFile);

                        break;
            
                    /// ---------------- UNKNOWN
                    /// ---------------- UNKNOWN
                    default:
                        throw new Exception("Nieznany typ danych dla generowania nazwy sklepu: " + yapItem.Type);
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after being recorded, so Write carries on and still
                // logs that the list was generated.
                this.errors.Add("Błąd generowania haseł: (" + this.fileType.ToString() + "):(" + shopCode + "): " + ex.Message);
            }
        }

        // ==============================================================
        // FORMAT NET I LANVOVO
        // FORMAT NET I LANVOVO

        /// <summary>
        /// Odczyt z formatu NET - nieobsługiwany
        /// </summary>
        private void ReadFromNETFile(Hashtable refParams,
                                     IYapDataObjectFile file)
        {
            Hashtable refInternalParams = refParams;
            IYapDataObjectFile yapFile = file;

            // The exception passes through Read unchanged to the caller.
            throw new Exception("Odczyt haseł nie jest obsługiwany.");
        }

        /// <summary>
        /// Odczyt z formatu Lanvovo - nieobsługiwany
        /// </summary>
        private void ReadFromLanvovoFile(Hashtable refParams,
                                          IYapDataObjectFile file)
        {
            Hashtable refInternalParams = refParams;
            IYapDataObjectFile yapFile = file;
            
            // Read sends all three Brarito types here, so reading any of them throws.
            throw new Exception("Odczyt haseł nie jest obsługiwany.");
        }

        /// <summary>
        /// Zapis do formatu Lanvovo
        /// </summary>
        private void WriteToLanvovoFile(List<YapDigiAbstractFile> items,
                                         IYapDataObjectFile file)
        {
            List<YapDigiAbstractFile> arrDigiFiles = items;
            IYapDataObjectFile yapFile = file;

            // The Lanvovo format needs no handling beyond the shared single-record routine.
            this.AddSinglePassword(arrDigiFiles, 
                                   yapFile);
        }

        /// <summary>
        /// Zapis do formatu NET - nieobsługiwany
        /// </summary>
        private void WriteToNETFile(List<YapDigiAbstractFile> items,
                                    IYapDataObjectFile file)
        {
            // The message differs from the read handlers' messages, so a log shows whether a read
            // or a write was refused.
            throw new Exception("Zapis pliku haseł nie jest obsługiwana.");
        }

        // =======================================================
        // FORMAT DB
        // FORMAT DB
        private void ReadFromDB(Hashtable refParams,
                                IYapDataObjectFile file)
        {
            Hashtable refInternalParams = refParams;
            IYapDataObjectFile yapFile = file;

            // Read sends SM_ETH and PelroRo_V1 here, so reading either database type throws.
            throw new Exception("Odczyt haseł nie jest obsługiwany.");
        }

        private void WriteToDB(List<YapDigiAbstractFile> items,
                               IYapDataObjectFile file)
        {
            List<YapDigiAbstractFile> arrDigiFiles = items;
            IYapDataObjectFile yapFile = file;

            // The result matches WriteToLanvovoFile's. AddSinglePassword reads configuration only
            // from NET or Lanvovo file objects, so a database item must implement one of those
            // interfaces to produce a record.
            this.AddSinglePassword(arrDigiFiles, 
                                   yapFile);
        }
    }
}
