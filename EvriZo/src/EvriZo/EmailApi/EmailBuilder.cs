/*
 * Builds an .eml file from semicolon-separated recipient and attachment lists, a subject, a body
 * and a sender, then opens that file in the program registered for .eml. GenerujEmail assembles a
 * MailMessage and names a file in a temp subfolder. BudujBody writes an "X-Unsent: 1" header line
 * into that file and then the serialized message, which it gets by calling the framework's
 * internal MailWriter and MailMessage.Send through reflection. When that internal type is absent,
 * ZapiszPrzezKatalogOdbioru has SmtpClient drop the message into a throwaway pickup folder and
 * copies its bytes into the same stream behind the header. The helpers report failure by throwing,
 * and GenerujEmail turns any exception into -1 with the message in its out parameter.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.IO;
using System.Text;

namespace EvriZo.EmailApi
{
    public class EmailBuilder
    {

        /// <summary>
        /// The returned path ends with a separator, so callers append a file name directly; the
        /// folder is created on first use and reused afterwards.
        /// </summary>
        static string GetTempFolder()
        {
            var cfscacheFolder = Path.GetTempPath() + "Emails\\";
            if (!Directory.Exists(cfscacheFolder)) Directory.CreateDirectory(cfscacheFolder);
            return cfscacheFolder;
        }

        /// <summary>
        /// https://stackoverflow.com/questions/3731972/how-to-generate-save-email-as-a-eml-file-using-mailmessage-system-net-mail-objec/30220573#30220573
        /// </summary>
        static void BudujBody(MailMessage message, string filename, out string Komunikat, bool addUnsentHeader = true)
        {
            // Failures are reported by throwing, not through Komunikat; when the method returns
            // normally, Komunikat is always the empty string.
            Komunikat = "";
            try
            {
                // FileMode.Create truncates an existing file of the same name, so the header and
                // message always start at byte zero.
                using (var fsSAI = System.IO.File.Open(filename, FileMode.Create))
                {
                    message.BodyEncoding = System.Text.UTF8Encoding.UTF8;

                    // The header goes in before any message bytes, so it ends up as the first line
                    // of the file. The BinaryWriter is deliberately not disposed, because
                    // disposing it would close fsSAI before the message is written.
                    if (addUnsentHeader)
                    {
                        var bw = new BinaryWriter(fsSAI);
                        bw.Write(System.Text.UTF8Encoding.UTF8.GetBytes("X-Unsent: 1" + Environment.NewLine));
                    }
                    Assembly smtpAssembly = typeof(System.Net.Mail.SmtpClient).Assembly;
                    Type mailWriterType = smtpAssembly.GetType("System.Net.Mail.MailWriter"); //wewnętrzny typ MailWriter
                    // The fallback writes into the same stream after the header and returns early;
                    // the using block still disposes the file stream.
                    if (mailWriterType == null) { ZapiszPrzezKatalogOdbioru(message, fsSAI); return; } // Mono has no internal MailWriter

                    //Konstruktor konstruktora (wewnętrznego)
                    ConstructorInfo mailWriterContructor = mailWriterType.GetConstructor(
                        BindingFlags.Instance | BindingFlags.NonPublic, null,
                        new Type[] { typeof(Stream) },
                        null);
                    //konstruktor instancji typu MailWriter
                    object mailWriter = mailWriterContructor.Invoke(new object[] { fsSAI });
                    //wyciąganie metody Send z MailMessage
                    MethodInfo messageSendMethod = typeof(MailMessage).GetMethod(
                        "Send", BindingFlags.Instance | BindingFlags.NonPublic);
                    // The argument list is picked by the parameter count of the non-public Send:
                    // three parameters get (writer, true, true), any other count gets (writer,
                    // true). If the count matches neither, Invoke throws and the error surfaces
                    // through the catch below.
                    if (messageSendMethod.GetParameters().Count() == 3) //rozgałęzienie na wypadek zmiany projektu .NET 
                    {
                        messageSendMethod.Invoke(
                            message,
                            BindingFlags.Instance | BindingFlags.NonPublic,
                            null,
                            new object[] { mailWriter, true, true },//true true z jakiegoś powodu działa lepiej niż true false 
                            null);
                    }
                    else //rozgałęzienie na wypadek zmiany projektu .NET 
                    {
                        messageSendMethod.Invoke(
                            message,
                            BindingFlags.Instance | BindingFlags.NonPublic,
                            null,
                            new object[] { mailWriter, true },
                            null);
                    }
                    //wyciąganie metody Close z obiektu MailWriter
                    MethodInfo closeMethod = mailWriter.GetType().GetMethod(
                        "Close", BindingFlags.Instance | BindingFlags.NonPublic);
                    //zrób Close na obiekcie MailWriter
                    closeMethod.Invoke(
                        mailWriter,
                        BindingFlags.Instance | BindingFlags.NonPublic,
                        null,
                        new object[] { },
                        null);
                }
            }
            catch (Exception ex)
            {
                // Only the message text is kept, prefixed with the method name; the original
                // exception type, inner exception and stack trace are not carried over.
                throw new Exception("BudujBody: " + ex.Message);
            }
        }


        /// <summary>
        /// Where the framework has no internal MailWriter (Mono), the message is written by
        /// SmtpClient into a pickup folder of its own and copied from there behind the header.
        /// </summary>
        static void ZapiszPrzezKatalogOdbioru(MailMessage message, Stream cel)
        {
            // A new GUID in "N" form (32 hex digits, no hyphens) gives each call its own folder,
            // so the single file read back below is always the message this call sent.
            string katalog = Path.Combine(Path.GetTempPath(), "Emails_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            try
            {
                using (SmtpClient smtp = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = katalog })
                    smtp.Send(message);
                // The pickup folder was created empty just above and holds exactly one file after
                // Send, so index 0 is that message.
                byte[] eml = File.ReadAllBytes(Directory.GetFiles(katalog)[0]);
                cel.Write(eml, 0, eml.Length);
            }
            finally
            {
                // The folder and its file are removed even when Send or the read throws; the
                // exception then propagates to BudujBody.
                Directory.Delete(katalog, true);
            }
        }

        /// <summary>
        /// Returns 0 once the file has been written and handed to the opener, and -1 otherwise,
        /// with the exception message in komunikat.
        /// </summary>
        public static int GenerujEmail(string FListAdresatow, string FTemat, string FTresc, string FListZalacznikow, string FEmailNadawcyLubPusty, out string komunikat)
        {
            try
            {
                // The name carries the local time to the second. A second call within the same
                // second reuses the name, and FileMode.Create in BudujBody replaces the earlier
                // file.
                string fileMailEml = GetTempFolder() + "EmailBody_" + DateTime.Now.ToString("dd.MM.yyyy_HH.mm.ss") + ".eml";
                using (var message = new MailMessage())
                {
                    // MailAddress throws on an empty string, so a missing sender is replaced by a
                    // fixed syntactically valid address before it is constructed.
                    if (string.IsNullOrEmpty(FEmailNadawcyLubPusty)) FEmailNadawcyLubPusty = "_@_";
                    message.From = new MailAddress(FEmailNadawcyLubPusty);
                    message.Subject = FTemat;
                    message.IsBodyHtml = false;
                    message.Body = FTresc;
                    if (!string.IsNullOrEmpty(FListAdresatow))
                    {
                        if (FListAdresatow.Substring(FListAdresatow.Length - 1, 1) != ";") FListAdresatow += ";";
                        foreach (string it in FListAdresatow.Split(';'))
                        {
                            if (!string.IsNullOrEmpty(it)) message.To.Add(it);
                        }
                    }
                    if (!string.IsNullOrEmpty(FListZalacznikow))
                    {
                        if (FListZalacznikow.Substring(FListZalacznikow.Length - 1, 1) != ";") FListZalacznikow += ";";
                        foreach (string it in FListZalacznikow.Split(';'))
                        {
                            // Each entry is taken as a file path. Attachment opens the file at
                            // once, so a missing file throws here and the method returns -1 before
                            // any .eml is written.
                            if (!string.IsNullOrEmpty(it)) message.Attachments.Add(new Attachment(it));
                        }
                    }
                    //np. https://stackoverflow.com/questions/10407810/attach-files-to-mailto-link
                    BudujBody(message, fileMailEml, out komunikat, true); 
                    // Opens the file with whatever program is registered for .eml.
                    // Mono cannot shell-open a file that is not executable ("Access denied"), so there the
                    // desktop's opener is called by name.
                    if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + fileMailEml + "\"");
                    else System.Diagnostics.Process.Start(fileMailEml);

                }
                // When this line is reached, komunikat holds the empty string left by BudujBody.
                return 0;
            }
            catch (Exception ex)
            {
                // Any failure lands here, from a malformed address through a missing attachment to
                // a write or launch error. The .eml file may already exist if only the launch
                // failed.
                komunikat = ex.Message;
                return -1;
            }
        }
    }
}
