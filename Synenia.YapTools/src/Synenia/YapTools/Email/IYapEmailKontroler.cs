/*
 * Contract for sending e-mail over SMTP; sender and server settings are write-only properties, the
 * port among them given as a string.
 */
namespace Synenia.YapTools.Email
{
    /// <summary>
    /// Kontroler wysyłania wiadomości e-mail.
    /// </summary>
    public interface IYapEmailKontroler
    {
        string Sender_EmailAddress { set; }
        string SMTP_Address { set; }
        string SMTP_Port { set; }
        string SMTP_Login { set; }
        string SMTP_Pass { set; }
        string Sender_EmailTopic { set; }
        void Send(string recipient, string subject, string body);
    }
}
