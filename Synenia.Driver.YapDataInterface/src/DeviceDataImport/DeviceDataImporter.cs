/*
 * Loads the configuration of connected devices from an XML file and then either article PLU data
 * or flexi-barcode data into one PelroRoFile, then reports the outcome. The argument count fixed
 * in the constructor selects the mode: three paths mean devices, references and articles (PLU),
 * and two mean devices and a flexi-barcode file. Importuj dispatches to ImportPlu, which runs
 * ImportDevices, ImportReferences and ImportArticles in that order. ImportReferences and
 * ImportArticles share pluByReference, and the merged entries end up in PLUList. Warnings from
 * every step collect in importErrors, which RaportGeneruj later logs and e-mails together with
 * failed transfers, while DeviceOnLineCheck pings the imported devices.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using DeviceModels;
using PelroRoFileModel;
using PelroRoPluModel;
using Synenia.Driver.YapDataInterface;

using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

using YapNetControllers;
using Synenia.YapTools;

using Synenia.YapTools.Email;
using Synenia.Driver.YapDataInterface.Enums;
using System.Linq;

namespace DeviceDataImport
{
    class DeviceDataImporter : IYapDataObjectKontroler
    {
        YapToolsController toolsController;
        Synenia.YapLog.YapLogController logController;
        IYapEmailKontroler emailController;
        private XmlDocument devicesXml;
        /// <summary>
        /// Running text of warnings and step failures gathered across the import; when it is not
        /// empty, RaportGeneruj treats the run as failed.
        /// </summary>
        private string importErrors;
        /// <summary>
        /// Maps the 8-character reference string to its PLU object. ImportReferences creates the
        /// entries and ImportArticles adds name and price; Hashtable enumeration order is
        /// unspecified, so PLUList does not keep file order.
        /// </summary>
        private Hashtable pluByReference;
        private YapArgs args;
        /// <summary>
        /// Output object shared by every import step and by DeviceOnLineCheck; callers read it
        /// through DaneObiekt.
        /// </summary>
        private PelroRoFile dataFile;

        public DeviceDataImporter(YapArgs o)
        {
            toolsController = null;
            logController = null;
            emailController = null;
            devicesXml = null;
            importErrors = "";

            // The argument count both validates the call and selects the mode, and the check runs
            // before any controller is created.
            if (!(o.ARGS.Length == 3 || o.ARGS.Length==2))
                throw new Exception("Zła ilość parametrów");

            args = o;
            toolsController = new YapToolsController();
            logController = new Synenia.YapLog.YapLogController();
            emailController = toolsController.EmailKontroler();
            // Must follow the assignment of emailController, because it writes the SMTP settings
            // onto that instance.
            ConfigureEmail();

            dataFile = new PelroRoFile();
            if (o.ARGS.Length == 3)
                dataFile.Type = YapDataTypes.PLU;
            else if (o.ARGS.Length == 2)
                dataFile.Type = YapDataTypes.FlexiBarcode;

            pluByReference = new Hashtable();
        }

        private void ConfigureEmail()
        {
            emailController.Sender_EmailAddress = YapPelroRo.Default.Sender_EmailAddress;
            emailController.SMTP_Address = YapPelroRo.Default.SMTP_Address;
            emailController.SMTP_Login = YapPelroRo.Default.SMTP_Login;
            emailController.SMTP_Pass = YapPelroRo.Default.SMTP_Pass;
            emailController.SMTP_Port = YapPelroRo.Default.SMTP_Port;
            emailController.Sender_EmailTopic = YapPelroRo.Default.Sender_EmailTopic;
        }



        #region "Interface - IYapDataObjectKontroler"

        #region "Properties"
        /// <summary>
        /// The getter recreates an empty PelroRoFile if the field was cleared; the setter casts, so
        /// any other IYapDataObjectFile implementation throws InvalidCastException.
        /// </summary>
        public IYapDataObjectFile DaneObiekt
        {
            get
            {
                if (dataFile == null)
                    dataFile = new PelroRoFile();
                return (IYapDataObjectFile)dataFile;
            }
            set { dataFile=(PelroRoFile)value; }
        }

        /// <summary>
        /// Paths come only from the constructor arguments, so this property ignores writes and
        /// always reads as empty.
        /// </summary>
        public string DanePlik { get { return ""; } set { } }
        #endregion

        #region "Methods"
        public void Export()
        {
            throw new NotSupportedException();
        }

        public object GenerujObiekt(object o)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Dispatches on the Type set by the constructor, or by whatever file was assigned through
        /// DaneObiekt.
        /// </summary>
        public void Importuj()
        {
            switch (dataFile.Type)
            {
                case YapDataTypes.PLU:
                    ImportPlu();
                    break;
                case YapDataTypes.FlexiBarcode:
                    ImportFlexiBarcode();
                    break;
                default:
                    throw new Exception("Nieobsługiwany typ pliku: " + dataFile.Type.ToString());
            }
            
        }
        /// <summary>
        /// A failure while loading devices does not stop the barcode import. A barcode failure is
        /// written only to the event log, not to importErrors, so the e-mailed report does not show
        /// it.
        /// </summary>
        private void ImportFlexiBarcode()
        {
            string log = "";
            try
            {
                log = ImportDevices();
                importErrors += log;

            }
            catch (Exception x)
            {
                string log2 = "";
                log2 = "Błąd importu urządzeń: " + x.Message;
                importErrors += log2 + Environment.NewLine;
                if (log != "")
                    log2 += " " + log;
                logController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", log2);
            }

            try
            {

                YapDataObjectController p = new YapDataObjectController();
                // The second argument is the flexi-barcode file; another data controller parses
                // it, and only its FlexiBarcodeList is copied into dataFile.
                p.DanePlik = args.ARGS[1].ToString();
                p.Importuj();
                dataFile.FlexiBarcodeList = ((IYapNET_File)p.DaneObiekt).FlexiBarcodeList;
                dataFile.Type = YapDataTypes.FlexiBarcode;
            }
            catch (Exception x)
            {
                string log2 = "";
                log2 = "Błąd importu flexibarcode: " + x.Message;
                if (log != "")
                    log2 += " " + log;
                logController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", log2);
            }
        }
        /// <summary>
        /// Each stage has its own try block, so a failing stage is recorded and the next one still
        /// runs. For example, a missing articles file leaves every PLU without name and price, so
        /// the merge below keeps none of them.
        /// </summary>
        private void ImportPlu()
        {
            string log = "";
            //Import PLU
            //Import devices
            try
            {
                log = ImportDevices();
                importErrors += log;
                
            }
            catch (Exception x)
            {
                string log2 = "";
                log2 = "Błąd importu urządzeń: " + x.Message;
                importErrors += log2 + Environment.NewLine;
                if (log != "")
                    log2 += " " + log;
                logController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", log2);
            }

            //Import references
            try
            {
                log = ImportReferences();
                importErrors += log;
                
            }
            catch (Exception x)
            {
                string log2 = "";
                log2 = "Błąd importu referencji: " + x.Message;
                importErrors += log2 + Environment.NewLine;
                if (log != "")
                    log2 += " " + log;
                logController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", log2);
            }

            //Import article
            try
            {
                log = ImportArticles();
                importErrors += log;
                
            }
            catch (Exception x)
            {
                string log2 = "Błąd importu artykułów: " + x.Message;
                importErrors += log2 + Environment.NewLine;
                logController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", log2);
            }

            //Merge referenc and article data
            dataFile.PLUList.Clear();
            foreach (DictionaryEntry de in pluByReference)
            {
                // Only references matched by an article line survive, since ImportArticles is what
                // sets Name and Price. A 40-character name of only spaces still counts as
                // non-empty.
                if (((IYapPelroRo_PLU)de.Value).Name != "" && ((IYapPelroRo_PLU)de.Value).Price != "")
                    dataFile.PLUList.Add((IYapPelroRo_PLU)de.Value);
            }

            dataFile.Type = YapDataTypes.PLU;
        }


        #endregion

        #endregion
        #region "Funkctions"
        /// <summary>
        /// Reads the first argument as XML with a root Devices holding Device elements, each
        /// needing ID, Model, Address, OnLine, DeleteBlankLine, Description and Interface. A
        /// missing element or a bad int, bool or enum value throws, which ends the whole step in
        /// the caller's catch; devices already added stay in DeviceList.
        /// </summary>
        private string ImportDevices()
        {
            string log = "";
            string _PlikUrzadzenia = args.ARGS[0];

            if (!File.Exists(_PlikUrzadzenia))
                throw new Exception("Brak pliku z danymi urządzeń: " + _PlikUrzadzenia);

            dataFile.DeviceList.Clear();

            devicesXml = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as referenced DTDs or
            // entities.
            devicesXml.XmlResolver = null;
            devicesXml.Load(_PlikUrzadzenia);
            // The path is relative to the document, so the root element must be named Devices;
            // otherwise nodes is null and the loop throws.
            XmlNode nodes = devicesXml.SelectSingleNode("Devices");
            foreach (XmlNode node in nodes.SelectNodes("Device"))
            {
                IYapPelroRo_Device _UrzadzenieTmp = new PelroRoDevice();

                // An ID element with empty text is logged and skipped. A missing ID element throws
                // instead, because SelectSingleNode returns null.
                if (node.SelectSingleNode("ID").InnerText == null || node.SelectSingleNode("ID").InnerText == "")
                {
                    string l = "Brak ID dla konfiguracji urządzenia: " + node.InnerText ;
                    log += l;
                    logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", l);
                    continue;
                }

                _UrzadzenieTmp.Id = int.Parse(node.SelectSingleNode("ID").InnerText);
                _UrzadzenieTmp.Model = node.SelectSingleNode("Model").InnerText;
                _UrzadzenieTmp.Address = node.SelectSingleNode("Address").InnerText;
                _UrzadzenieTmp.OnLine = bool.Parse(node.SelectSingleNode("OnLine").InnerText);
                _UrzadzenieTmp.DeleteBlankLine = bool.Parse(node.SelectSingleNode("DeleteBlankLine").InnerText);
                _UrzadzenieTmp.Description = node.SelectSingleNode("Description").InnerText;
                // Parsing ignores case, so "tcp" and "TCP" give the same value; numeric strings
                // are also accepted by Enum.Parse.
                _UrzadzenieTmp.Interface = (YapDeviceInterfaceType)Enum.Parse(typeof(YapDeviceInterfaceType), node.SelectSingleNode("Interface").InnerText, true);

                // The first device with a given ID wins. For example, two Device elements with ID
                // 5 keep the first and log the second as skipped.
                if (dataFile.DeviceList.Where(x => x.Id == _UrzadzenieTmp.Id).Count()>0)
                {
                    string l = "Zdublowane ID dla urządzenia: " + _UrzadzenieTmp.Description + ", IP: " + _UrzadzenieTmp.Address + " - urządzenie pominięte." + Environment.NewLine;
                    log += l;
                    logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", l);
                    continue;
                }
                

                // This runs only after the ID check has passed, so a device that repeats both ID
                // and address is reported once, as a duplicate ID.
                if (dataFile.DeviceList.Where(x => x.Address == _UrzadzenieTmp.Address).Count() > 0)
                {
                    string l = "Zdublowane IP dla urządzenia: " + _UrzadzenieTmp.Description + ", ID: " + _UrzadzenieTmp.Id + " - urządzenie pominięte." + Environment.NewLine;
                    log += l;
                    logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", l);
                    continue;
                }

                dataFile.DeviceList.Add(_UrzadzenieTmp);
            }
            return log;
        }

        /// <summary>
        /// The second argument is a Windows-1250 text file with one 11-character line per
        /// reference: 8 characters of reference, then 3 of PLU code. For "12345678042", the key is
        /// "12345678", ReferenceCode is 12345678 and PLUCode is 42. Lines of the wrong length are
        /// reported only in the returned text, not in the event log. A non-numeric field makes
        /// int.Parse throw and ends the step, keeping the entries already added.
        /// </summary>
        private string ImportReferences()
        {
            string log = "";
            string _PlikReferencji = args.ARGS[1];
            if (!File.Exists(_PlikReferencji))
                throw new Exception("Brak pliku z danymi referencj: " + _PlikReferencji);
            //Read all file to list
            List<string> readPl = new List<string>();
            string liner;
            StreamReader fr = new StreamReader(_PlikReferencji, System.Text.Encoding.GetEncoding("Windows-1250"));
            while ((liner = fr.ReadLine()) != null)
                readPl.Add(liner);
            fr.Close();

            // Cleared before processing so that entries from an earlier run cannot mix with this
            // file.
            pluByReference.Clear();

            string ref1 = "";
            string ref2 = "";
            //Process file
            foreach (string l in readPl)
            {
                if (l.Length != 11)
                {
                    log += "Zły numer referacji: " + l + Environment.NewLine;
                    continue;
                }

                ref1 = l.Substring(0, l.Length - 3);
                ref2 = l.Substring(l.Length - 3, 3);

                // Entries are keyed by the raw 8-character string, not the parsed number, so
                // leading zeros must match exactly in the articles file. The first occurrence of a
                // reference wins.
                if (!pluByReference.ContainsKey(ref1.ToString()))
                {
                    IYapPelroRo_PLU q;
                    q = new PelroRoPlu();
                    q.PLUCode = int.Parse(ref2);
                    q.ReferenceCode = int.Parse(ref1);
                    pluByReference.Add(ref1.ToString(), q);
                }
                else
                {
                    string l2 = "Zdublowana referencja: " + ref1 + ". Import pominięty.";
                    logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", l2);
                    log += l2 + Environment.NewLine;
                }

            }
            return log;
        }

        /// <summary>
        /// Must run after ImportReferences, because it only fills entries that already exist. The
        /// third argument holds 58-character lines: 8 characters of reference, 40 of name and 10 of
        /// price. Both name and price are stored as raw text, padding included. Lines whose
        /// reference is unknown are skipped silently, and a later line for the same reference
        /// overwrites an earlier one.
        /// </summary>
        private string ImportArticles()
        {
            string log = "";
            string _PlikReferencji = args.ARGS[2];
            if (!File.Exists(_PlikReferencji))
                throw new Exception("Brak pliku z danymi artykułów: " + _PlikReferencji);
            //Read all file to list
            List<string> readPl = new List<string>();
            string liner;
            StreamReader fr = new StreamReader(_PlikReferencji, System.Text.Encoding.GetEncoding("Windows-1250"));
            while ((liner = fr.ReadLine()) != null)
                readPl.Add(liner);
            fr.Close();

            string ref1 = "";
            string ref2 = "";
            string ref3 = "";
            string ref4 = "";
            IYapPelroRo_PLU q;

            foreach (string l in readPl)
            {
                if (l.Length != 58)
                {
                    ref4 = "Zła długość lini danych: " + l;
                    log += ref4 + Environment.NewLine;
                    logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", ref4);
                    continue;
                }

                ref1 = l.Substring(0, 8);
                ref2 = l.Substring(8, 40);
                ref3 = l.Substring(48, 10);
                // Rejects a price with trailing spaces, while leading spaces pass. For example, "
                // 12.50" is accepted and "12.50     " is rejected.
                if (ref3.TrimEnd(' ').Length != ref3.Length)
                {
                    ref4 = "Zła długość danych dla ceny towaru: " + l;
                    log += ref4 + Environment.NewLine;
                    logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", ref4);
                    continue;
                }

                if (pluByReference.ContainsKey(ref1.ToString()))
                {
                    q = (IYapPelroRo_PLU)pluByReference[ref1.ToString()];
                    q.Price = ref3;
                    q.Name = ref2;
                }
                else
                {
                    continue;
                }

            }
            return log;
        }

        /// <summary>
        /// l lists failed device transfers reported by other code. A run counts as failed when
        /// importErrors or l is non-empty. The report text is always built and logged, but it is
        /// e-mailed to both administrator addresses only when the run failed and EmailSendStatus is
        /// enabled.
        /// </summary>
        public void RaportGeneruj(List<IYapLogStatus> l)
        {
            string log = string.Empty;
            bool err = false;
            log += "Raport z transmisji danych do urządzeń ";
            log += "z dnia: " + DateTime.Now.ToLongDateString() + " ";
            log += "o godzinie " + DateTime.Now.ToLongTimeString() + " ";
            log += Environment.NewLine;
            log += Environment.NewLine;

            if (importErrors != "")
            {
                err = true;
                logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "---------------------------");
                logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Błędy z importu danych:");
                log += "Błędy z importu danych:" + Environment.NewLine;
                log += Environment.NewLine;
                logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", Environment.NewLine + importErrors);
                log += importErrors + Environment.NewLine;
                logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "---------------------------");
                log += "---------------------------" + Environment.NewLine;
                log += Environment.NewLine;
            }

            if (l.Count != 0)
            {
                err = true;
                logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "---------------------------");
                foreach (IYapLogStatus item in l)
                {
                    logController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, item.PlikNazwa, item.UrzadzenieID, item.UrzadzenieNazwa, "Błąd wysyłania lub odbioru danych.");
                    // The row columns are file name, device ID, device name, file name again, then
                    // a fixed message.
                    log += item.PlikNazwa + "\t";
                    log += item.UrzadzenieID + "\t";
                    log += item.UrzadzenieNazwa + "\t";
                    log += item.PlikNazwa + "\t";
                    log += "Błąd wysyłania lub odbioru danych\t";
                    log += Environment.NewLine;
                }
                logController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "---------------------------");
                log += "---------------------------" + Environment.NewLine;
            }

            if (err)
            {
                logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Komunikacja zakończona z błędami.");
                log += "Komunikacja zakończona z błędami." + Environment.NewLine;
                log += Environment.NewLine;
            }
            else
                logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Komunikacja zakończona bez błędów.");

            if (err && YapPelroRo.Default.EmailSendStatus)
            {
                // Uses the SMTP settings applied in ConfigureEmail. The subject is the configured
                // topic followed by the current date and time.
                emailController.Send(YapPelroRo.Default.Admin1_EmailAddress, YapPelroRo.Default.Sender_EmailTopic + " " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString(), log);
                emailController.Send(YapPelroRo.Default.Admin2_EmailAddress, YapPelroRo.Default.Sender_EmailTopic + " " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString(), log);
                logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Wysłano raport do administratora.");
            }

            logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "#### Operacja zakończona.");
        }
        #endregion

        /// <summary>
        /// Pings each device marked OnLine 10 times and logs ONLINE when at least 70% of pings
        /// succeed. For example, 7 successes give 70.0 (ONLINE) and 6 give 60.0 (OFFLINE). The
        /// result is only logged and never written back to the device. The check depends on
        /// ImportDevices having filled DeviceList first.
        /// </summary>
        public void DeviceOnLineCheck()
        {
            YapToolsController tools = new YapToolsController();
            Synenia.YapTools.NET.IYapNetKontroler netKontroler = tools.NetKontroler();
            bool st = false;
            int testCount = 10;
            int successCount = 0;
            foreach (IYapPelroRo_Device _UrzadzenieTmp in dataFile.DeviceList)
            {
                if (_UrzadzenieTmp.OnLine)
                {
                    // Reset for each device, so counts from an earlier device do not carry over.
                    successCount = 0;
                    for (int i = 0; i < testCount; i++)
                    {
                        st = netKontroler.Ping(_UrzadzenieTmp.Address);
                        if (st)
                            successCount++;
                    }

                    string l = "";
                    l += "Sprawdzenie status online: ";
                    double onLineCount = ((double)successCount / (double)testCount) * 100;
                    if (onLineCount >= 70)
                        l += "ONLINE";
                    else
                        l += "OFFLINE";
                    logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", _UrzadzenieTmp.Address, _UrzadzenieTmp.Description, l);
                }
            }


        }
    }
}
