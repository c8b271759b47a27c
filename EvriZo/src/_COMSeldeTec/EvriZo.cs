/*
 * Gives a COM client a set of unrelated operations: SFTP upload, NTP time queries, file and folder
 * permissions, SOAP and REST service calls, SMTP sending, DNS reachability, XSD validation,
 * serial-port insertion notifications and .eml creation. Each method wraps one library or helper
 * call and translates its outcome into a status code plus out strings, filling the outs with
 * defaults first so they are set on every path. The four internal-post methods share one sequence:
 * build a PWRESTMetody from URL and credentials, call one operation, copy the request, response
 * and URL from its RClient, then deserialize the JSON reply and reserialize it as XML. The
 * instance keeps no fields. The only shared state touched is the static PortsChanged event of
 * SerialPortService and the UprawnieniaUnix checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;

using EvriZo.GService;
using EvriZo.KEX;
using EvriZo.EmailApi;

namespace _COMSeldeTec
{
    /// <summary>
    /// COM-visible implementation of IEvriZo. Every public method returns an int status, 0 on
    /// success and -1 or another non-zero code on failure, and passes error text back through out
    /// parameters, so exceptions are not meant to cross the COM boundary.
    /// </summary>
    [GuidAttribute("3E990588-3426-45E6-91FE-E1C2F6AA05CB")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EvriZo : IEvriZo
    {
        /// <summary>
        /// krok records the last stage reached, so the error text shows where the upload stopped. A
        /// failure inside session.Open leaves krok at 3, and ErrMsg then ends with "(krok=3)". A
        /// parse error in AdresIP reports krok=0.
        /// </summary>
        public int SFTP_PrzeslijPlik(string AdresIP, string Uzytkownik, string Haslo, string OdciskPalca, string FolderZdalny, string SciezkaNazwaPliku, out string ErrMsg)
        {
            ErrMsg = string.Empty;
            int krok = 0;
            string Ipadres = "";
            try
            {
                int Port = 0;
                global::EvriZo.Dodatki.ParsujAdresIP(AdresIP, out Ipadres, out Port);
                krok = 1;
                // An empty OdciskPalca is passed to WinSCP as null rather than as an empty string.
                WinSCP.SessionOptions sessionOptions = new WinSCP.SessionOptions
                {
                    Protocol = WinSCP.Protocol.Sftp,
                    HostName = Ipadres,
                    UserName = Uzytkownik,
                    Password = Haslo,
                    SshHostKeyFingerprint = (OdciskPalca == string.Empty ? null : OdciskPalca)
                };
                // Port is 0 when AdresIP has no ":port" part; PortNumber is then left unset and
                // WinSCP uses its default.
                if (Port > 0) sessionOptions.PortNumber = Port;
                krok = 2;

                using (WinSCP.Session session = new WinSCP.Session())
                {
                    krok = 3;
                    // Connect
                    session.Open(sessionOptions);
                    krok = 4;
                    // Upload files
                    WinSCP.TransferOptions transferOptions = new WinSCP.TransferOptions { PreserveTimestamp = false };
                    krok = 5;
                    transferOptions.TransferMode = WinSCP.TransferMode.Binary;
                    krok = 6;
                    // The trailing slash makes WinSCP treat the remote path as a directory, so the
                    // file keeps its local name. For example, "upload" becomes "upload/", while
                    // "upload/" is left as it is.
                    FolderZdalny = FolderZdalny + (FolderZdalny.EndsWith("/") ? "" : "/");
                    // The third argument, false, keeps the local file after the upload. ErrMsg
                    // below reads Transfers[0] because a single path is uploaded.
                    WinSCP.TransferOperationResult transferResult = session.PutFiles(SciezkaNazwaPliku, FolderZdalny, false, transferOptions);
                    krok = 7;
                    // Throw on any error
                    transferResult.Check();
                    krok = 8;
                    ErrMsg = string.Format("Transfer (SFTP) pliku ''{0}'' zakończył się sukcesem.", transferResult.Transfers[0].FileName);
                    krok = 9;
                    session.Close();
                    krok = 10;
                }

                return 0;
            }
            catch (Exception e)
            {
                ErrMsg = e.Message + " (krok=" + Convert.ToString(krok) + ")";
                return -1;
            }
        }
        public string WersjaBiblioteki()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        /// <summary>
        /// Czas starts as the local clock. On failure the caller gets -1 with the local time and no
        /// reason; on success Czas holds the server's transmit timestamp.
        /// </summary>
        public int SynchronizujCzas(string TimeServer, out DateTime Czas)
        {
            Czas = DateTime.Now;
            try
            {
                TimeSync.NTPClient ntpclient = new TimeSync.NTPClient(TimeServer);
                ntpclient.TimeOut = 15;
                ntpclient.Connect(true);
                Czas = ntpclient.TransmitTimestamp;
            }
            catch
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Same query as SynchronizujCzas, but on failure the top-level message goes to ErrMsg and
        /// the inner-exception chain with stack traces goes to InnerException.
        /// </summary>
        public int SynchronizujCzas2(string TimeServer, out DateTime Czas, out string ErrMsg, out string InnerException)
        {
            Czas = DateTime.Now;
            ErrMsg = string.Empty;
            InnerException = string.Empty;
            try
            {
                TimeSync.NTPClient ntpclient = new TimeSync.NTPClient(TimeServer);
                ntpclient.TimeOut = 15;
                ntpclient.Connect(true);
                Czas = ntpclient.TransmitTimestamp;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                ParseException(ex, ref InnerException);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Walks the InnerException chain from the outermost exception inward. Each inner message
        /// is appended on its own line, and each non-empty inner stack trace is appended after the
        /// outer one under a separator. With one inner exception the result is newline, inner
        /// message, "=== Stack Trace ===", the outer trace, then "=== Stack Trace Inner Except ==="
        /// and the inner trace.
        /// </summary>
        internal static void ParseException(Exception ex, ref string inner_msg)
        {

            string inner_message = string.Empty;
            Exception e = ex;
            string stack_trace = ex.StackTrace;
            while (e.InnerException != null)
            {
                inner_message += Environment.NewLine + e.InnerException.Message;
                if (e.InnerException.StackTrace != "")
                {
                    if (stack_trace.Length == 0)
                        stack_trace = e.InnerException.StackTrace;
                    else
                        stack_trace = stack_trace + Environment.NewLine + "=== Stack Trace Inner Except ===" + Environment.NewLine + e.InnerException.StackTrace;
                }
                e = e.InnerException;
            }
            // With no inner exceptions the result holds only the header and the outer stack trace;
            // otherwise it begins with a newline before the first inner message.
            inner_msg = inner_message + Environment.NewLine + "=== Stack Trace ===" + Environment.NewLine + stack_trace;
        }

        /// <summary>
        /// Grants Username rights on a directory through two rules. The first applies only to the
        /// directory itself. The second is inherit-only, so it reaches the contents: files only, or
        /// files and subfolders when InheritSubDirectories is true. Nothing is written until
        /// SetAccessControl, so an early false leaves the directory unchanged.
        /// </summary>
        public bool SetAcl(string Pathname, string Username, string UserRights, bool InheritSubDirectories)
        {
            if (Pathname == null || Pathname == "")
                return false;

            // A trailing backslash is removed, e.g. "C:\Data\" becomes "C:\Data".
            Pathname = Pathname.TrimEnd('\\');
            FileSystemRights acl_rights = new FileSystemRights();

            // "R", "C" and "F" map to read-and-execute, modify and full control. Any other value
            // leaves acl_rights as a zero flag set.
            if (UserRights == "R")
                acl_rights = FileSystemRights.ReadAndExecute;
            else if (UserRights == "C")
                acl_rights = FileSystemRights.Modify;
            else if (UserRights == "F")
                acl_rights = FileSystemRights.FullControl;

            FileSystemAccessRule acl_for_files = new FileSystemAccessRule(Username, acl_rights, InheritanceFlags.None, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);
            DirectoryInfo di = new DirectoryInfo(Pathname);
            DirectorySecurity dsec = di.GetAccessControl(AccessControlSections.Access);
            bool subUstawienie = false;
            // Set removes this user's existing Allow rules on the in-memory descriptor and puts
            // this rule in their place.
            dsec.ModifyAccessRule(AccessControlModification.Set, acl_for_files, out subUstawienie);
            if (!subUstawienie)
                return false;

            InheritanceFlags inheritanceReguła = InheritanceFlags.ObjectInherit;
            if (InheritSubDirectories) inheritanceReguła = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;

            FileSystemAccessRule acl_for_dirs = new FileSystemAccessRule(Username, acl_rights, inheritanceReguła, PropagationFlags.InheritOnly, AccessControlType.Allow);

            subUstawienie = false;
            // Add merges the inheritable rule alongside the one just set, instead of replacing it.
            dsec.ModifyAccessRule(AccessControlModification.Add, acl_for_dirs, out subUstawienie);
            if (!subUstawienie)
                return false;

            di.SetAccessControl(dsec);

            return true;
        }

        /// <summary>
        /// Resolves the well-known World SID to its account name, which is localized on Windows,
        /// and grants that account full control on the folder and everything beneath it. On hosts
        /// flagged by UprawnieniaUnix.BrakAcl the work is handed to UprawnieniaUnix.Pelne instead,
        /// after the SID has already been translated.
        /// </summary>
        public int UstawUprawnieniaPelneFolder(string Path)
        {
            int res;
            try
            {
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                NTAccount nta = sid.Translate(typeof(NTAccount)) as NTAccount;
                string worldAccount = nta.ToString();
                if (global::EvriZo.UprawnieniaUnix.BrakAcl) return global::EvriZo.UprawnieniaUnix.Pelne(Path);

                SetAcl(Path, worldAccount, "F", true);
                res = 0;
            }
            catch (UnauthorizedAccessException)
            {
                res = -1;
            }
            return res;
        }

        /// <summary>
        /// Adds a full-control rule for the World account to the file's existing rules. Unlike the
        /// folder variant, the SID translation happens before the try, so a failure there is not
        /// turned into -1.
        /// </summary>
        public int UstawUprawnieniaPelnePlik(string NazwaPliku)
        {
            SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            NTAccount nta = sid.Translate(typeof(NTAccount)) as NTAccount;
            string worldAccount = nta.ToString();
            int res;
            try
            {
                if (global::EvriZo.UprawnieniaUnix.BrakAcl) return global::EvriZo.UprawnieniaUnix.Pelne(NazwaPliku);
                FileSecurity fileSecurity = File.GetAccessControl(NazwaPliku);
                fileSecurity.AddAccessRule(new FileSystemAccessRule(worldAccount, FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(NazwaPliku, fileSecurity);
                res = 0;
            }
            catch (UnauthorizedAccessException)
            {
                res = -1;
            }
            return res;
        }

        public int Payback_WykonajMetode(string str_in, out string str_out, out string err)
        {
            str_out = string.Empty;
            err = string.Empty;
            int res;
            int returnCode;
            try
            {
                returnCode = Payback_WebService.PaybackWebService.PaybackWykonajMetode(str_in, out str_out, out err);
                res = returnCode;
            }
            catch (Exception ex)
            {
                returnCode = -1;
                // Because out parameters are passed by reference, err may already hold text that
                // PaybackWykonajMetode wrote before it threw. The exception message is then
                // appended on a new line, followed by the inner exception's message if there is
                // one.
                if (err != string.Empty)
                {
                    err = err + "\r\n" + ex.Message;
                }
                else
                {
                    err = ex.Message;
                }
                if (ex.InnerException != null)
                {
                    err = err + "\r\n" + ex.InnerException.Message;
                }
                res = returnCode;
            }
            return res;
        }
        /// <summary>
        /// Calls the KEX SOAP service with the request XML and returns its reply XML with status 0.
        /// Failures map as follows: an HTTP 407 is returned as 407, other web errors as -1, wrapper
        /// exceptions as their own ErrNumber, and SOAP faults and everything else as -1, each with
        /// parsed text in errMsg.
        /// </summary>
        public int Kex_WS_WykonajMetode(string xmlIn, out string xmlOut, out string errMsg)
        {
            xmlOut = string.Empty;
            errMsg = string.Empty;
            try
            {
                KexService kexSVC = new KexService();
                xmlOut = kexSVC.ExecuteMethod(xmlIn);
                return 0;
            }
            catch (WebException ex)
            {
                errMsg = ex.Message;
                if (ex.Response != null)
                {
                    HttpWebResponse hrm = (System.Net.HttpWebResponse)ex.Response;
                    if (hrm.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        // Proxy authentication failure is the only HTTP status passed through as a
                        // number (407), so the caller can tell it apart from the generic -1.
                        return (int)((HttpWebResponse)(ex.Response)).StatusCode;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (KexSvcWrapperException kawe)
            {
                // This catch comes after WebException and before the general handler, so a wrapper
                // error keeps its own number as the return code.
                errMsg = KexProcedury.ParseException(kawe);
                return kawe.ErrNumber;
            }
            catch (SoapException ex)
            {
                errMsg = KexProcedury.ParseSoapException(ex);
                return -1;
            }
            catch (Exception ex)
            {
                errMsg = KexProcedury.ParseException(ex);
                return -1;
            }
        }

        public int SendMail(string MailAdresesFrom, string MailAdresesTo, string Body, string Subject, string MailServerIP, string User, string Password, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                String[] MailTo = MailAdresesTo.Split(';');
                using (MailMessage msg = new MailMessage(new MailAddress(MailAdresesFrom), new MailAddress(MailTo[0])))
                {
                    if (MailTo.Length > 1)
                    {
                        for (int i = 1; i < MailTo.Length; i++)
                        {
                            msg.CC.Add(MailTo[i]);
                        }
                    }
                    msg.BodyEncoding = Encoding.UTF8;
                    msg.Body = Body;
                    msg.Subject = Subject;
                    SmtpClient m_SmtpServer = new SmtpClient(MailServerIP);
                    NetworkCredential x = new NetworkCredential(User, Password);
                    // Default credentials are switched off so that the given User and Password are
                    // the ones sent to the server.
                    m_SmtpServer.UseDefaultCredentials = false;
                    m_SmtpServer.Credentials = x;
                    m_SmtpServer.Send(msg);
                }
                return 0;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Only resolves the name through DNS; no connection to the host is made. A successful
        /// lookup sets IsInternetAvailable to true, and any failure leaves it false and returns -1
        /// with the message and the inner chain.
        /// </summary>
        public int GetIsInternetAvailable(string WWWAdress, out bool IsInternetAvailable, out string ErrMsg, out string InnerException)
        {
            ErrMsg = string.Empty;
            InnerException = string.Empty;
            IsInternetAvailable = false;
            try
            {
                IPHostEntry host = Dns.GetHostEntry(WWWAdress);
                IsInternetAvailable = true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                ParseException(ex, ref InnerException);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Validates the XML file against one XSD file and returns 0, or 1 on failure with the
        /// reason in message. Unlike the other methods, the failure code here is 1, not -1.
        /// </summary>
        public int XMLValidation(string xml_path, string xsd_path, out string message)
        {
            message = "";
            try
            {
                if (xml_path == string.Empty)
                    throw new Exception("Brak scieżki pliku XML");

                if (!File.Exists(xml_path))
                    throw new Exception("Brak pliku XML w podanej lokalizacji: " + xml_path);

                if (xsd_path == string.Empty)
                    throw new Exception("Brak ścieżki pliku schematu XSD");

                if (!File.Exists(xsd_path))
                    throw new Exception("Brak pliku XSD w podanej lokalizacji: " + xsd_path);

                var xmlReaderSettings = new XmlReaderSettings
                {
                    ValidationType = ValidationType.Schema,
                    ValidationFlags = XmlSchemaValidationFlags.ProcessIdentityConstraints |
                        XmlSchemaValidationFlags.AllowXmlAttributes |
                        XmlSchemaValidationFlags.ProcessInlineSchema |
                        XmlSchemaValidationFlags.ProcessSchemaLocation |
                        XmlSchemaValidationFlags.ReportValidationWarnings
                };
                // A null target namespace makes the schema's own targetNamespace apply.
                xmlReaderSettings.Schemas.Add(null, xsd_path);
                // The handler throws from inside Read. The first warning or error therefore ends
                // the read loop and lands in the catch below, and later problems in the file are
                // not reported.
                xmlReaderSettings.ValidationEventHandler += this.ValidationEventHandler;

                using (XmlReader xmlReader = XmlReader.Create(xml_path, xmlReaderSettings))
                {
                    // The body is empty because reading to the end is what drives validation.
                    while (xmlReader.Read())
                    {
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return 1;
            }
        }
        void ValidationEventHandler(object Sender, ValidationEventArgs e)
        {
            // The message gets the position appended, for example "Linia: 12, pozycja: 5".
            // Warnings reach this handler too, because ReportValidationWarnings is set.
            throw new Exception(e.Message + "\n\nLinia: " + e.Exception.LineNumber + ", pozycja: " + e.Exception.LinePosition);
        }

        /// <summary>
        /// Follows the same mapping as Kex_WS_WykonajMetode, except that it has no separate
        /// SOAP-fault case. A SoapException therefore falls to the general catch and returns -1
        /// with text from GServiceProcedury.ParseException.
        /// </summary>
        public int GService_WS_WykonajMetode(string xmlIn, out string xmlOut, out string errMsg)
        {
            xmlOut = string.Empty;
            errMsg = string.Empty;
            try
            {
                GeisService gSvc = new GeisService();
                xmlOut = gSvc.ExecuteMethod(xmlIn);
                return 0;
            }
            catch (WebException ex)
            {
                errMsg = ex.Message;
                if (ex.Response != null)
                {
                    HttpWebResponse hrm = (System.Net.HttpWebResponse)ex.Response;
                    if (hrm.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        return (int)((HttpWebResponse)(ex.Response)).StatusCode;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (GSvcWrapperException gsve)
            {
                errMsg = GServiceProcedury.ParseException(gsve);
                return gsve.ErrNumber;
            }
            catch (Exception ex)
            {
                errMsg = GServiceProcedury.ParseException(ex);
                return -1;
            }
        }

        public int COMPortServiceStop()
        {
            global::EvriZo.SerialPortService.SerialPortService.STOP();
            return 0;
        }

        /// <summary>
        /// Turns the caller's native function pointer into a delegate and subscribes a handler to
        /// the static PortsChanged event. Each call adds another handler, and none is removed here.
        /// A handle of zero or less leaves the delegate null, so the handler is registered but
        /// never calls out.
        /// </summary>
        public int COMPortObslugaDF(Int64 UchwytProcPodlaczenia)
        { 
            IntPtr addr;
            global::EvriZo.SerialPortService.USBInEvent usbEventFromDelphi = null;

            if (UchwytProcPodlaczenia > 0 )
            {
             addr = new IntPtr(UchwytProcPodlaczenia);
             usbEventFromDelphi = Marshal.GetDelegateForFunctionPointer(addr, typeof(global::EvriZo.SerialPortService.USBInEvent)) as global::EvriZo.SerialPortService.USBInEvent;
            }

            global::EvriZo.SerialPortService.SerialPortService.PortsChanged += delegate (object sender1, global::EvriZo.SerialPortService.PortsChangedArgs changedArgs)
                {
                  if (changedArgs.EventType == global::EvriZo.SerialPortService.EventType.Insertion)
                    {
                       // Only insertion events are forwarded, and only when at least one port name
                       // is non-empty. Ports "COM3", "" and "COM4" reach the callback as
                       // "COM3;COM4".
                       if ((usbEventFromDelphi != null) && (changedArgs.SerialPorts.Where(s => !string.IsNullOrEmpty(s)).Count() > 0))
                          { 
                           string EventPorty = String.Join(";", changedArgs.SerialPorts.Where(s => !string.IsNullOrEmpty(s)));
                           usbEventFromDelphi(EventPorty);
                          }
                    }
                };  
            return 0;
        }

        /// <summary>
        /// Fetches the parcel list for one point as a JSON array, deserializes it into
        /// PrzesylkaInfo objects, wraps them in PRZESYLKI_LISTA and serializes that to XML.
        /// </summary>
        public int PocztaWewnetrzna_ListaPrzesylek(string adresURL, string nazwa_uzytkownika, string haslo, string IDCSKPunktu, out string URL, out string JSONIn, out string JSONOut, out string XMLOut, out string Komunikat)
        {
            JSONIn = "";
            JSONOut = "";
            XMLOut = "";
            Komunikat = "";
            URL = "";
            try
            {
                global::EvriZo.PocztaWewnetrzna.PWRESTMetody pwrm = new global::EvriZo.PocztaWewnetrzna.PWRESTMetody(adresURL, nazwa_uzytkownika, haslo);
                int res = pwrm.PobierzListePrzesylekDlaPunktu("", IDCSKPunktu, out JSONOut, out Komunikat);
                // The request body and URL are copied before res is checked, so the caller gets
                // them for diagnosis even when the call failed.
                if (pwrm.RClient != null)
                {
                    JSONIn = pwrm.RClient.RequestContent;
                    URL = pwrm.RClient.URL;
                }
                if (res != 0)
                {
                    return -1;
                }
                //odpakujemy JSONa
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                List<global::EvriZo.PocztaWewnetrzna.StrukturyDanych.PrzesylkaInfo> przesylkaInfo = serializer.Deserialize<List<global::EvriZo.PocztaWewnetrzna.StrukturyDanych.PrzesylkaInfo>>(JSONOut);
                global::EvriZo.PocztaWewnetrzna.StrukturyDanych.PRZESYLKI_LISTA listaPrzesylek = new global::EvriZo.PocztaWewnetrzna.StrukturyDanych.PRZESYLKI_LISTA();
                listaPrzesylek.ListaPrzesylek = przesylkaInfo;
                XMLOut = global::EvriZo.PocztaWewnetrzna.XMLTools.OBJToXml(typeof(global::EvriZo.PocztaWewnetrzna.StrukturyDanych.PRZESYLKI_LISTA), listaPrzesylek);
                return 0;
            }
            catch (Exception ex)
            {
                Komunikat = ex.Message;
                if ((ex.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.Message)))
                    Komunikat = Komunikat + Environment.NewLine + ex.InnerException.Message;
                // Only the top two levels of inner exceptions are added to Komunikat, each on its
                // own line; deeper levels are dropped.
                if ((ex.InnerException != null) && (ex.InnerException.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.InnerException.Message)))
                    Komunikat = Komunikat + Environment.NewLine + ex.InnerException.InnerException.Message;
                return -1;
            }
        }

        /// <summary>
        /// Same sequence as the list call, but the reply JSON is a single object deserialized into
        /// ResponsePrzesylkaPobierzInfo before it is converted to XML.
        /// </summary>
        public int PocztaWewnetrzna_PobierzInfoOprzesylce(string adresURL, string nazwa_uzytkownika, string haslo, string KodPrzesylki, out string URL, out string JSONIn, out string JSONOut, out string XMLOut, out string Komunikat)
        {
            JSONIn = "";
            JSONOut = "";
            XMLOut = "";
            Komunikat = "";
            URL = "";
            try
            {
                global::EvriZo.PocztaWewnetrzna.PWRESTMetody pwrm = new global::EvriZo.PocztaWewnetrzna.PWRESTMetody(adresURL, nazwa_uzytkownika, haslo);
                int res = pwrm.PrzesylkaPobierzInformacje("", KodPrzesylki, out JSONOut, out Komunikat);
                if (pwrm.RClient != null)
                {
                    JSONIn = pwrm.RClient.RequestContent;
                    URL = pwrm.RClient.URL;
                }
                if (res != 0)
                {
                    return -1;
                }
                //odpakujemy JSONa
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                global::EvriZo.PocztaWewnetrzna.StrukturyDanych.ResponsePrzesylkaPobierzInfo rpi = serializer.Deserialize<global::EvriZo.PocztaWewnetrzna.StrukturyDanych.ResponsePrzesylkaPobierzInfo>(JSONOut);
                //wrzucamy na ouput XML
                XMLOut = global::EvriZo.PocztaWewnetrzna.XMLTools.OBJToXml(typeof(global::EvriZo.PocztaWewnetrzna.StrukturyDanych.ResponsePrzesylkaPobierzInfo), rpi);
                return 0;
            }
            catch (Exception ex)
            {
                Komunikat = ex.Message;
                if ((ex.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.Message)))
                    Komunikat = Komunikat + Environment.NewLine + ex.InnerException.Message;
                if ((ex.InnerException != null) && (ex.InnerException.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.InnerException.Message)))
                    Komunikat = Komunikat + Environment.NewLine + ex.InnerException.InnerException.Message;
                return -1;
            }
        }

        /// <summary>
        /// Only sends the status change; XMLOut is never filled and stays empty. The raw reply is
        /// returned through JSONOut, taken from RClient.
        /// </summary>
        public int PocztaWewnetrzna_PrzesylkaUstawStatus(string adresURL, string nazwa_uzytkownika, string haslo, string id_csk_docelowe, string kod_przesylki, int status, bool czy_uszkodzona, out string URL, out string JSONIn, out string JSONOut, out string XMLOut, out string Komunikat)
        {
            JSONIn = "";
            JSONOut = "";
            XMLOut = "";
            Komunikat = "";
            URL = "";
            try
            {
                global::EvriZo.PocztaWewnetrzna.PWRESTMetody pwrm = new global::EvriZo.PocztaWewnetrzna.PWRESTMetody(adresURL, nazwa_uzytkownika, haslo);
                int res = pwrm.PrzesylkaUstawStatus("", id_csk_docelowe, kod_przesylki, status, czy_uszkodzona, out Komunikat);
                if (pwrm.RClient != null)
                {
                    JSONIn = pwrm.RClient.RequestContent;
                    JSONOut = pwrm.RClient.ResponseContent;
                    URL = pwrm.RClient.URL;
                }
                if (res != 0)
                {
                    return -1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Komunikat = ex.Message;
                if ((ex.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.Message)))
                    Komunikat = Komunikat + Environment.NewLine + ex.InnerException.Message;
                if ((ex.InnerException != null) && (ex.InnerException.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.InnerException.Message)))
                    Komunikat = Komunikat + Environment.NewLine + ex.InnerException.InnerException.Message;
                return -1;
            }
        }

        /// <summary>
        /// id_przesylki is passed through untyped. On success the reply is read from
        /// RClient.ResponseContent, not from a separate out value, and deserialized into
        /// NowaPrzesylkaResponse before it is converted to XML.
        /// </summary>
        public int PocztaWewnetrzna_DodajNowaPrzesylke(string adresURL, string nazwa_uzytkownika, string haslo, object id_przesylki, string id_csk_nad, string id_csk_odb, string typ_przesylki, string zawartosc, string uwagi, string kod_opakowania_wielokrotnego, string plomba_1, string plomba_2, out string URL, out string JSONIn, out string JSONOut, out string XMLOut, out string Komunikat)
        {
            JSONIn = "";
            JSONOut = "";
            XMLOut = "";
            Komunikat = "";
            URL = "";
            try
            {
                global::EvriZo.PocztaWewnetrzna.PWRESTMetody pwrm = new global::EvriZo.PocztaWewnetrzna.PWRESTMetody(adresURL, nazwa_uzytkownika, haslo);
                int res = pwrm.DodajNowaPrzesylke("", id_przesylki, id_csk_nad, id_csk_odb, typ_przesylki, zawartosc, uwagi, kod_opakowania_wielokrotnego, plomba_1, plomba_2, out Komunikat);
                if (pwrm.RClient != null)
                {
                    JSONIn = pwrm.RClient.RequestContent;
                    JSONOut = pwrm.RClient.ResponseContent;
                    URL = pwrm.RClient.URL;
                }
                if (res != 0)
                {
                    return -1;
                }
                //odpakujemy JSONa
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                global::EvriZo.PocztaWewnetrzna.StrukturyDanych.NowaPrzesylkaResponse nprz = serializer.Deserialize<global::EvriZo.PocztaWewnetrzna.StrukturyDanych.NowaPrzesylkaResponse>(pwrm.RClient.ResponseContent);
                XMLOut = global::EvriZo.PocztaWewnetrzna.XMLTools.OBJToXml(typeof(global::EvriZo.PocztaWewnetrzna.StrukturyDanych.NowaPrzesylkaResponse), nprz);
                return 0;
            }
            catch (Exception ex)
            {
                Komunikat = ex.Message;
                if ((ex.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.Message)))
                    Komunikat = Komunikat + Environment.NewLine + ex.InnerException.Message;
                if ((ex.InnerException != null) && (ex.InnerException.InnerException != null) && (!string.IsNullOrEmpty(ex.InnerException.InnerException.Message)))
                    Komunikat = Komunikat + Environment.NewLine + ex.InnerException.InnerException.Message;
                return -1;
            }
        }

        /// <summary>
        /// Delegates to EmailBuilder.GenerujEmail and returns its 0 or -1 status and message
        /// unchanged.
        /// </summary>
        public int GenerujEmailIOtworzWKlienciePocztowym(string FListAdresatow, string FTemat, string FTresc, string FListZalacznikow, string FEmailNadawcyLubPusty, out string komunikat)
        {
            return EmailBuilder.GenerujEmail(FListAdresatow, FTemat, FTresc, FListZalacznikow, FEmailNadawcyLubPusty, out komunikat);
        }
    }
}
