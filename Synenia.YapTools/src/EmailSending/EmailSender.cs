using System;

using EASendMail;

namespace EmailSending
{
  /// <summary>
  /// Sends e-mail messages through an SMTP server
  /// </summary>
  internal sealed class EmailSender : Synenia.YapTools.Email.IYapEmailKontroler
  {
    /// <summary>
    /// All settings start empty and are only ever written through the setters below, so a value
    /// left unset is sent as an empty string.
    /// </summary>
    string senderAddress;
    string smtpAddress;
    string smtpPort;
    string smtpLogin;
    string smtpPassword;
    string emailTopic;
    bool flag;
    /// <summary>
    /// EmailSender
    /// </summary>
    public EmailSender()
    {
      senderAddress = "";
      smtpAddress = "";
      smtpPort = "";
      smtpLogin = "";
      smtpPassword = "";
      emailTopic = "";
      flag = false;
    }
    /// <summary>
    /// Sender_EmailAddress
    /// </summary>
    public string Sender_EmailAddress { set => senderAddress = value; }

    /// <summary>
    /// SMTP_Address
    /// </summary>
    public string SMTP_Address { set => smtpAddress = value; }

    /// <summary>
    /// SMTP_Port
    /// </summary>
    public string SMTP_Port { set => smtpPort = value; }

    /// <summary>
    /// SMTP_Login
    /// </summary>
    public string SMTP_Login { set => smtpLogin = value; }

    /// <summary>
    /// SMTP_Pass
    /// </summary>
    public string SMTP_Pass { set => smtpPassword = value; }

    /// <summary>
    /// Sender_EmailTopic
    /// </summary>
    public string Sender_EmailTopic { set => emailTopic = value; }


    /// <summary>
    /// Send
    /// </summary>
    public void Send(string recipient, string subject, string body)
    {
      SendMessage(recipient, subject, body);
    }

    /// <summary>
    /// Any failure, including a bad port string, is rethrown as one Exception that keeps the
    /// original as its inner exception.
    /// </summary>
    void SendMessage(string recipient, string subject, string body)
    {
      try
      {
        // Creating a new SmtpMail object
        EASendMail.SmtpMail objSmtpMail = new EASendMail.SmtpMail("TryIt");
        // Creating a new SmtpClient object
        EASendMail.SmtpClient objSmtpClient = new EASendMail.SmtpClient();

        // The client timeout is given in seconds, so 120 allows two minutes for the whole send.
        objSmtpClient.Timeout = 120; //seconds

        objSmtpMail.From = senderAddress;
        objSmtpMail.To = recipient;
        objSmtpMail.Subject = subject;
        objSmtpMail.TextBody = body;



        // Creating a new SmtpServer object
        EASendMail.SmtpServer objSmtpServer = new EASendMail.SmtpServer(smtpAddress);

        // User authentication
        objSmtpServer.User = smtpLogin;
        objSmtpServer.Password = smtpPassword;
        // The port is held as text and only parsed here, so a non-numeric or empty port fails at
        // send time rather than when it is set.
        objSmtpServer.Port = Convert.ToInt32(smtpPort);
        // SSLAuto lets the library pick plain or TLS from the port and what the server offers.
        objSmtpServer.ConnectType = SmtpConnectType.ConnectSSLAuto;

        objSmtpClient.SendMail(objSmtpServer, objSmtpMail);
      }
      catch (Exception ex)
      {
        throw new Exception("Błąd wysłania wiadomości: " + ex.Message, ex);
      }
    }

  }
}
