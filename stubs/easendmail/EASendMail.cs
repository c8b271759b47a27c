// Stand-in for the commercial EASendMail library (SmtpMail, SmtpServer, SmtpClient, SmtpConnectType):
// only the members the product calls (013 EmailSending.EmailSender), handing the message on to System.Net.Mail.
using System;
using System.Net;

namespace EASendMail
{
    /// <summary>How the client secures the SMTP connection.</summary>
    public enum SmtpConnectType
    {
        ConnectSSLAuto = 1
    }

    /// <summary>One message. The constructor takes the licence code of the original library (not used).</summary>
    public class SmtpMail
    {
        public SmtpMail(string licenseCode) { }
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string TextBody { get; set; }
    }

    /// <summary>The SMTP server: address, port, login.</summary>
    public class SmtpServer
    {
        public SmtpServer(string server)
        {
            Server = server;
            Port = 25;
        }
        public string Server { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public SmtpConnectType ConnectType { get; set; }
    }

    /// <summary>Sends a message to a server.</summary>
    public class SmtpClient
    {
        /// <summary>Timeout of the whole send, in seconds.</summary>
        public int Timeout { get; set; } = 30;

        public void SendMail(SmtpServer server, SmtpMail mail)
        {
            // SSLAuto: use TLS (STARTTLS) when the server offers it, else plain.
            try
            {
                Send(server, mail, true);
            }
            catch (System.Net.Mail.SmtpException)
            {
                Send(server, mail, false);
            }
        }

        private void Send(SmtpServer server, SmtpMail mail, bool tls)
        {
            using (System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage())
            using (System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(server.Server, server.Port))
            {
                message.From = new System.Net.Mail.MailAddress(mail.From);
                foreach (string to in (mail.To ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    message.To.Add(to.Trim());
                message.Subject = mail.Subject ?? "";
                message.Body = mail.TextBody ?? "";
                client.EnableSsl = tls;
                client.Timeout = Timeout * 1000;
                if (!string.IsNullOrEmpty(server.User))
                    client.Credentials = new NetworkCredential(server.User, server.Password);
                client.Send(message);
            }
        }
    }
}
