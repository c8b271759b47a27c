/*
 * Implements an FTP client over raw sockets. A command socket carries text commands and their
 * replies, and each transfer gets its own data socket: in passive mode it connects to the address
 * the server gives for PASV, and in active mode it listens on a local port announced with PORT.
 * Connect opens the command socket, reads the greeting, logs in with USER and PASS, then sends
 * TYPE through the TransferType setter. Every command goes through SendCommand, which writes one
 * CRLF-terminated ASCII line and calls ReceiveResponseFromServer; that method stores the last
 * parsed reply line in the shared ftpResponse field, which callers then check. SendData and
 * GetData call ConfigureDataSocket before STOR or RETR, move bytes through the shared buffer,
 * close the data socket and then read the final reply.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;
using Resources;
using Synenia.Driver.YapFtpClient.Enums;
using Synenia.Driver.YapFtpClient.Exceptions;

namespace Synenia.Driver.YapFtpClient
{
    /// <summary>
    /// Ftp istemci sınıfı.
    /// </summary>
    public class YapFtpClient
    {
        /// <summary>
        /// Rastgele sayi uretme degiskeni.
        /// </summary>
        protected static Random random;
        /// <summary>
        /// FTP sunucusunun varsayilan port numarasi.
        /// </summary>
        protected static int defaultPort;

        /// <summary>
        /// Aktif FTP modu icin rastgele bir veri port numarasi kullanilip kullanilmayacagini saklar.
        /// </summary>
        protected bool allowRandomDataPort;
        /// <summary>
        /// Komutlar arasi gonderilen bekleme suresi... (Default 0)
        /// </summary>
        protected int delay;
        /// <summary>
        /// Tampon boyutu.
        /// </summary>
        protected int bufferSize;
        /// <summary>
        /// Baglanti durumu.
        /// </summary>
        protected bool connected;
        /// <summary>
        /// FTP modu.
        /// </summary>
        protected YapFtpModes ftpMode;
        /// <summary>
        /// Numarasi.
        /// </summary>
        protected int port;
        /// <summary>
        /// IP soketleri.
        /// </summary>
        protected IPEndPoint ipEndPoint;
        /// <summary>
        /// IP adresi.
        /// </summary>
        protected IPAddress ipAddress;
        /// <summary>
        /// Aktarim tipi.
        /// </summary>
        protected YapFtpTransferTypes transferType;
        /// <summary>
        /// FTP kullanici adi.
        /// </summary>
        protected string ftpLogin;
        /// <summary>
        /// FTP sifre.
        /// </summary>
        protected string ftpPassword;
        /// <summary>
        /// Komut soketi.
        /// </summary>
        protected Socket commandSocket;
        /// <summary>
        /// Veri soketi.
        /// </summary>
        protected Socket dataSocket;
        /// <summary>
        /// Bayt tamponu.
        /// </summary>
        protected byte[] buffer;
        /// <summary>
        /// FTP sunucu tipi.
        /// </summary>
        protected YapFtpServerTypes ftpServerType;
        
        /// <summary>
        /// Baglanti timeout suresi (ms).
        /// </summary>
        protected int connectionTimeOut;
        /// <summary>
        /// Okuma timeout suresi (ms).
        /// </summary>
        protected int readTimeOut;
        /// <summary>
        /// Yazma timeout suresi (ms).
        /// </summary>
        protected int writeTimeOut;

        /// <summary>
        /// FTP yaniti.
        /// </summary>
        protected YapFtpResponse ftpResponse;
        /// <summary>
        /// Senkronize nesnesi.
        /// </summary>
        protected object dataSocketSyncObject;
        /// <summary>
        /// Aktif FTP modu icin port araligi.
        /// </summary>
        private int activeModeMinPort;
        /// <summary>
        /// Aktif FTP modu icin port araligi.
        /// </summary>
        private int activeModeMaxPort;
        /// <summary>
        /// Aktif FTP modu icin baglanilacak IP.
        /// </summary>
        private IPAddress activeModeIPAddress;
        /// <summary>
        /// Aktif FTP modu icin IP otomatik saptansin mi?
        /// </summary>
        private bool activeModeIPAddressAutoMode;
        /// <summary>
        /// Aktif FTP modu icin sunucu adresini saptamak icin sorgulanacak url...
        /// </summary>
        private string activeModeGetExternalIPAddressUrl;
        
        /// <summary>
        /// Baglanti durumu takip etmek icin.
        /// </summary>
        private bool isIdleNow;

        /// <summary>
        /// Ftp yapici metodu.
        /// </summary>
        public YapFtpClient()
        {
            // Both constructors set the same defaults: the port comes from the static default, the
            // mode is passive, transfers are binary, the connect wait is 5000 ms and socket read
            // and write timeouts are 60000 ms.
            this.allowRandomDataPort = false;
            // The bufferSize field keeps this value because the BufferSize property replaces only
            // the array; the active-mode upload applies this field to the data socket's
            // SendBufferSize.
            this.bufferSize = 512;
            this.connected = false;
            this.ftpMode = YapFtpModes.Passive;
            this.port = defaultPort;
            this.transferType = YapFtpTransferTypes.Binary;
            this.connectionTimeOut = 5000;
            this.readTimeOut = 60000;
            this.writeTimeOut = 60000;
            // Reconnect proceeds only while this is false; ReceiveResponseFromServer sets it false
            // when a read starts and true once the read has finished.
            isIdleNow = false;
            // One buffer is shared by the reply reader and by both transfer directions, so its
            // length sets the chunk size of each transfer read and write.
            this.buffer = new byte[this.bufferSize];
            // Lock and monitor shared by an active-mode transfer thread and the caller that waits
            // for it.
            this.dataSocketSyncObject = new object();
        }
    	/// <summary>
    	/// Ftp istemci yapici metodu.
    	/// </summary>
    	/// <param name="ipAddress">IP adresi.</param>
    	/// <param name="port">Port numarasi.</param>
    	/// <param name="ftpLogin">FTP kullanici adi.</param>
    	/// <param name="ftpPassword">FTP sifresi.</param>
        public YapFtpClient(string ipAddress, int port, string ftpLogin, string ftpPassword)
        {
            // Sets the same defaults as the parameterless constructor, then the given endpoint and
            // credentials.
            this.allowRandomDataPort = false;
            this.bufferSize = 512;
            this.connected = false;
            this.ftpMode = YapFtpModes.Passive;
            this.port = defaultPort;
            this.transferType = YapFtpTransferTypes.Binary;
            this.connectionTimeOut = 5000;
            this.readTimeOut = 60000;
            this.writeTimeOut = 60000;
            isIdleNow = false;
            // This goes through the property, so IPAddress.Parse throws here for text that is not
            // an address literal; host names are not resolved.
            this.IPAddress = ipAddress;
            // Replaces the default port assigned a few lines above.
            this.port = port;
            this.ftpLogin = ftpLogin;
            this.ftpPassword = ftpPassword;
            this.buffer = new byte[this.bufferSize];
            this.dataSocketSyncObject = new object();
        }

        #region Properties...
        /// <summary>
        /// Aktif FTP modunda bir veri portu kullanacak mı?
        /// </summary>
        public bool AllowRandomDataPort
        {
            // ConfigureDataSocket reads this in active mode; when it is true, the first port tried
            // is drawn from ActiveModeMinPort up to, but not including, ActiveModeMaxPort.
            get { return allowRandomDataPort; }
            set { allowRandomDataPort = value; }
        }
        /// <summary>
        /// Baglanti timeout suresi (ms)
        /// </summary>
        public int ConnectionTimeOut
        {
            get { return this.connectionTimeOut; }
            set
            {
                // Timeouts are copied only when Connect or Reconnect creates the command socket,
                // so changes are refused while connected.
                if (connected == true)
                    throw new YapFtpClientException(ResourceStrings.ConnectionTimeOutChangeFailedMessage());

                this.connectionTimeOut = value;
            }
        }
        /// <summary>
        /// Okuma timeout suresi (ms)
        /// </summary>
        public int ReadTimeOut
        {
            get { return this.readTimeOut; }
            set
            {
                // Copied into the command socket's ReceiveTimeout, and into an active-mode data
                // socket, when each is created.
                if (connected == true)
                    throw new YapFtpClientException(ResourceStrings.ConnectionTimeOutChangeFailedMessage());

                this.readTimeOut = value;
            }
        }
        /// <summary>
        /// Yazma timeout suresi (ms)
        /// </summary>
        public int WriteTimeOut
        {
            get { return this.writeTimeOut; }
            set
            {
                // Copied into the command socket's SendTimeout, and into an active-mode data
                // socket, when each is created.
                if (connected == true)
                    throw new YapFtpClientException(ResourceStrings.ConnectionTimeOutChangeFailedMessage());

                this.writeTimeOut = value;
            }
        }
        /// <summary>
        /// Port numarasi.
        /// </summary>
        public int Port
        {
            get { return this.port; }
            set
            {
                // Used only when Connect builds the endpoint, so it cannot change while connected.
                if (connected == true)
                    throw new YapFtpClientException(ResourceStrings.PortChangeFailedMessage());

                this.port = value;
            }
        }
        /// <summary>
        /// FTP kullanici adi.
        /// </summary>
        public string Login
        {
            get { return this.ftpLogin; }
            set
            {
                // Sent with USER during Connect.
                if (connected == true)
                    throw new YapFtpClientException(ResourceStrings.LoginChangeFailedMessage());

                this.ftpLogin = value;
            }
        }
        /// <summary>
        /// FTP sifresi.
        /// </summary>
        public string Password
        {
            get { return this.ftpPassword; }
            set
            {
                // Sent with PASS during Connect, and only when the server's reply to USER asks for
                // a password.
                if (connected == true)
                    throw new YapFtpClientException(ResourceStrings.PasswordChangeFailedMessage());

                this.ftpPassword = value;
            }
        }
        /// <summary>
        /// IP Adresi.
        /// </summary>
        public String IPAddress
        {
            // The field starts null in the parameterless constructor, so reading this before an
            // address is set throws.
            get { return this.ipAddress.ToString(); }
            set
            {
                if (connected == true)
                    throw new YapFtpClientException(ResourceStrings.IPAddressChangeFailedMessage());

                this.ipAddress = System.Net.IPAddress.Parse(value);
            }
        }
        /// <summary>
        /// Tampon boyutu.
        /// </summary>
        public int BufferSize
        {
            get { return this.buffer.Length; }
            // A new zeroed array replaces the old one and its contents; the bufferSize field keeps
            // its value.
            set { this.buffer = new byte[value]; }
        }
        /// <summary>
        /// Komutlar arasi gonderilen bekleme suresi...
        /// </summary>
        public int Delay
        {
            // Milliseconds slept after sending PASS and QUIT, before their reply is read; every
            // other command passes 0.
            get { return this.delay; }
            set { this.delay = value; }
        }
        /// <summary>
        /// Baglanti durumu.
        /// </summary>
        public bool Connected
        {
            // Set true by Connect or Reconnect and false by Disconnect.
            get { return connected; }
        }
        /// <summary>
        /// FTP modu.
        /// </summary>
        public YapFtpModes FtpMode
        {
            get { return ftpMode; }
            // ConfigureDataSocket and each transfer read this, so a change applies from the next
            // transfer on.
            set { ftpMode = value; }
        }
        /// <summary>
        /// FTP sunucu tipi.
        /// </summary>
        public YapFtpServerTypes ServerType
        {
            // Only Disconnect writes this field, and it sets Unknown.
            get { return ftpServerType; }
        }
        /// <summary>
        /// Aktarim tipi.
        /// </summary>
        public YapFtpTransferTypes TransferType
        {
            get { return this.transferType; }
            set
            {
                // Unlike the other setters, this one needs a live connection because it sends TYPE
                // at once; Connect calls it with the stored value after login.
                if (connected == false)
                    throw new YapFtpClientException(ResourceStrings.TransferTypeChangeFailedMessage());

                this.transferType = value;

                // Binary is sent as TYPE I, and every other value as TYPE A.
                if (this.transferType == YapFtpTransferTypes.Binary)
                    this.SendCommand("TYPE I");
                else
                    this.SendCommand("TYPE A");

                // The field keeps the new value even when the server rejects the command and the
                // exception is thrown.
                if(this.ftpResponse.ID != YapFtpResponseCodeTypes.CommandOkay)
                    throw new YapFtpClientException(this.ftpResponse.Text);
            }
        }
        /// <summary>
        /// Aktif FTP modu icin port araligi.
        /// </summary>
        public int ActiveModeMinPort
        {
            get { return activeModeMinPort; }
            // Together with ActiveModeMaxPort, this bounds the random data ports; Random.Next
            // excludes the maximum, and both fields start at 0.
            set { activeModeMinPort = value; }
        }
        /// <summary>
        /// Aktif FTP modu icin port araligi.
        /// </summary>
        public int ActiveModeMaxPort
        {
            get { return activeModeMaxPort; }
            set { activeModeMaxPort = value; }
        }
        /// <summary>
        /// Aktif FTP modu icin baglanilacak IP.
        /// </summary>
        public String ActiveModeIPAddress
        {
            get
            {
                // With no address set, the getter reports the loopback literal, which
                // ConfigureDataSocket also treats as unset.
                if (this.activeModeIPAddress != null)
                    return activeModeIPAddress.ToString();
                else
                    return "127.0.0.1";
            }
            set
            {
                // Read only by ConfigureDataSocket when auto mode is off; a null or loopback value
                // makes it use the command socket's local address and store that address here.
                this.activeModeIPAddress = System.Net.IPAddress.Parse(value);
            }
        }
        /// <summary>
        /// Aktif FTP modu icin IP otomatik saptansin mi?
        /// </summary>
        public bool ActiveModeIPAddressAutoMode
        {
            get { return activeModeIPAddressAutoMode; }
            // When true, ConfigureDataSocket announces the address fetched from
            // ActiveModeGetExternalIPAddressUrl in PORT, and falls back to the local address if
            // the fetch fails.
            set { activeModeIPAddressAutoMode = value; }
        }
        /// <summary>
        /// Aktif FTP modu icin sunucu adresini saptamak icin sorgulanacak url...
        /// </summary>
        public string ActiveModeGetExternalIPAddressUrl
        {
            get { return activeModeGetExternalIPAddressUrl; }
            // GetExternalIPAddress downloads this URL and uses the first dotted IPv4 pattern in
            // the reply.
            set { activeModeGetExternalIPAddressUrl = value; }
        }
        #endregion

        #region Base FTP Commands...
        /// <summary>
        /// Baglanti kuran metod.
        /// </summary>
        public virtual void Connect()
        {
            // Each call builds a new endpoint and a new IPv4 TCP socket, so Connect can run again
            // after Disconnect.
            this.ipEndPoint = new IPEndPoint(this.ipAddress, this.port);
            this.commandSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // With these timeouts, a blocking Receive or Send on the command socket throws after
            // the set time instead of waiting without limit.
            this.commandSocket.ReceiveTimeout = this.readTimeOut;
            this.commandSocket.SendTimeout = this.writeTimeOut;
            SocketExtensions.SetKeepAlive2(commandSocket, 5000, 5000);
            // Connecting through BeginConnect with a bounded wait gives a connect timeout, which
            // the synchronous Socket.Connect does not offer.
            IAsyncResult asyncResult = this.commandSocket.BeginConnect(
                    this.ipEndPoint,
                    null,
                    null
            );
            // WaitOne returns false when connectionTimeOut ms pass before the connection
            // completes, and that case leads to Disconnect and the exception.
            bool success = asyncResult.AsyncWaitHandle.WaitOne(this.connectionTimeOut, true);
            if (success)
            {
                // EndConnect raises a connection error, such as a refused connection, as a
                // SocketException that is not wrapped here.
                this.commandSocket.EndConnect(asyncResult);
                // connected must be true before the greeting is read, because SendCommand and the
                // reply reader both check it.
                this.connected = true;
            }
            else
            {
                // Every failure below goes through Disconnect, which closes the socket and resets
                // connected, so the setters are free again and Connect can be retried.
                this.Disconnect();
                throw new YapFtpClientConnectionFailedException();
            }
            // The greeting is read without sending anything, and login starts only if it is
            // ServiceReady.
            this.ReceiveResponseFromServer();
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.ServiceReady)
            {
                this.Disconnect();
                throw new YapFtpClientConnectionFailedException();
            }

            // The server may answer USER with NameAccepted when it wants a password, or at once
            // with LoginSuccess.
            this.SendCommand("USER " + this.ftpLogin);
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.NameAccepted && this.ftpResponse.ID != YapFtpResponseCodeTypes.LoginSuccess)//ZohoFTP ı da kapsar 230 kodunu dönüyor user komutuna...
            {
                this.Disconnect();
                throw new YapFtpClientConnectionFailedException();
            }

            // PASS is sent only when the server asked for it; after LoginSuccess to USER it is
            // skipped.
            if (this.ftpResponse.ID == YapFtpResponseCodeTypes.NameAccepted)
            {
                this.SendCommand("PASS " + this.ftpPassword, this.delay);
                // CommandNotImplemented counts as success here, along with LoginSuccess, so a
                // server that does not implement PASS still counts as logged in.
                if (this.ftpResponse.ID != YapFtpResponseCodeTypes.CommandNotImplemented && this.ftpResponse.ID != YapFtpResponseCodeTypes.LoginSuccess)
                {
                    this.Disconnect();
                    throw new YapFtpClientConnectionFailedException();
                }
            }

            this.connected = true;
            // Setting the stored type through the setter sends TYPE, so every session starts in
            // the transfer mode the client expects; if the server rejects it, an exception is
            // thrown and the connection stays open.
            this.TransferType = this.transferType;
        }
        /// <summary>
        /// Baglanti sonlandiran metod.
        /// </summary>
        public virtual void Disconnect()
        {
            // Each step has its own try, so a failing step does not skip the closes after it; for
            // example, QUIT throws when not connected.
            try
            {
                this.SendCommand("QUIT", this.delay);
            }
            catch
            {
            }

            try
            {
                // dataSocket is null until the first transfer, and the exception from closing it
                // then is swallowed like any other.
                this.dataSocket.Close();
            }
            catch
            {
            }
            try
            {
                this.commandSocket.Close();
            }
            catch
            {
            }

            this.ftpServerType = YapFtpServerTypes.Unknown;
            // Clearing connected frees the setters that refuse changes while connected.
            this.connected = false;
        }
        /// <summary>
        /// FTP sunucu dizinini degistiren metod.
        /// </summary>
        /// <param name="remoteDirectory">Sunucu dizini.</param>
        public virtual void ChangeDirectory(string remoteDirectory)
        {
            // The simple commands all work the same way: send, compare the stored reply code with
            // the one success code the method expects, and otherwise throw with the server's text.
            this.SendCommand("CWD " + remoteDirectory);
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.FileActionComplete)
                throw new YapFtpClientException(this.ftpResponse.Text);
        }
        /// <summary>
        /// FTP sunucudaki dosyayi silen metod.
        /// </summary>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        public virtual void DeleteFile(string remoteFileName)
        {
            this.SendCommand("DELE " + remoteFileName);
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.FileActionComplete)
                throw new YapFtpClientException(this.ftpResponse.Text);
        }
        /// <summary>
        /// FTP sunucudaki dizini silen metod.
        /// </summary>
        /// <param name="remoteDirectory">Uzak dizin adi.</param>
        public virtual void DeleteDirectory(string remoteDirectory)
        {
            this.SendCommand("RMD " + remoteDirectory);
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.FileActionComplete)
                throw new YapFtpClientException(this.ftpResponse.Text);
        }
        /// <summary>
        /// FTP sunucuda dizin oluşturur.
        /// </summary>
        /// <param name="remoteDirectory">Uzak dizin adı.</param>
        public virtual void CreateDirectory(string remoteDirectory)
        {
            // MKD succeeds on PathCreated rather than FileActionComplete.
            this.SendCommand("MKD " + remoteDirectory);
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.PathCreated)
                throw new YapFtpClientException(this.ftpResponse.Text);
        }
        /// <summary>
        /// FTP sunucudaki dosyayi adlandiran metod.
        /// </summary>
        /// <param name="currentFileName">Degistirilecek olan dosyanin adi.</param>
        /// <param name="newFileName">Dosyanin yeni adi.</param>
        public virtual void RenameFile(string currentFileName, string newFileName)
        {
            // A rename takes two commands in order; RNFR must get FileActionPendingInfo, meaning
            // the server is waiting for the new name, before RNTO is sent.
            this.SendCommand("RNFR " + currentFileName);
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.FileActionPendingInfo)
                throw new YapFtpClientException(this.ftpResponse.Text);

            this.SendCommand("RNTO " + newFileName);
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.FileActionComplete)
                throw new YapFtpClientException(this.ftpResponse.Text);
        }
        /// <summary>
        /// FTP sunucuya dosya gonderen metod.
        /// </summary>
        /// <param name="bytes">Bayt tampon alani.</param>
        /// <param name="startIndex">Baslangic indisi.</param>
        /// <param name="length">Bayt gonderme sayisi.</param>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        public virtual void SendData(byte[] bytes, int startIndex, int length, string remoteFileName)
        {
            // The MemoryStream covers only the given slice; the main overload seeks to its
            // position 0, which is startIndex in the array.
            this.SendData(new MemoryStream(bytes, startIndex, length), remoteFileName, 0);
        }
        /// <summary>
        /// FTP sunucuya dosya gonderen metod.
        /// </summary>
        /// <param name="bytes">Bayt tampon alani.</param>
        /// <param name="length">Bayt gonderme sayisi.</param>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        public virtual void SendData(byte[] bytes, int length, string remoteFileName)
        {
            this.SendData(new MemoryStream(bytes, 0, length), remoteFileName, 0);
        }
        /// <summary>
        /// FTP sunucuya dosya gonderen metod.
        /// </summary>
        /// <param name="bytes">Bayt tampon alani.</param>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        public virtual void SendData(byte[] bytes, string remoteFileName)
        {
            this.SendData(new MemoryStream(bytes), remoteFileName, 0);
        }
        /// <summary>
        /// FTP sunucuya dosya gonderen metod.
        /// </summary>
        /// <param name="fileName">Dosya adi.</param>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        public virtual void SendData(string fileName, string remoteFileName)
        {
            try
            {
                // fileName is read with WebClient.DownloadData, which loads the whole source into
                // memory before the upload starts.
                WebClient webClient = new WebClient();
                byte[] data = webClient.DownloadData(fileName);
                this.SendData(data, remoteFileName);
            }
            catch (Exception e)
            {
                // Any exception, including one thrown by the upload inside SendData, is reported
                // with the source-read message, and the original is kept as the inner exception.
                throw new YapFtpClientException(ResourceStrings.ReadSourceFileFailedMessage(), e);
            }
        }
        /// <summary>
        /// FTP sunucuya bilgi akisi gonderen metod.
        /// </summary>
        /// <param name="dataStream">Veri akisi.</param>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        public virtual void SendData(Stream dataStream, string remoteFileName)
        {
            this.SendData(dataStream, remoteFileName, 0);
        }
        /// <summary>
        /// FTP sunucuya bilgi akisi gonderen metod.
        /// </summary>
        /// <param name="dataStream">Veri akisi.</param>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        /// <param name="restart">Dosya akisi baslangic indisi.</param>
        public virtual void SendData(Stream dataStream, string remoteFileName, long restart)
        {
            int sentBytes = 0;
            // The data channel must be ready before STOR: in passive mode the socket is already
            // connected to the server, and in active mode it is listening for the server's
            // connection.
            this.ConfigureDataSocket();
            this.SendCommand("STOR " + remoteFileName);
            // STOR is first answered with a preliminary reply, ConnectionAlreadyOpen or
            // FileStatusOK; any other reply closes the caller's stream and ends the upload.
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.ConnectionAlreadyOpen && this.ftpResponse.ID != YapFtpResponseCodeTypes.FileStatusOK)
            {
                dataStream.Close();
                throw new YapFtpClientException(this.ftpResponse.Text);
            }

            try
            {
                // Uploads always start from the beginning of the stream, whatever its position, so
                // the stream must support seeking.
                dataStream.Seek(0, SeekOrigin.Begin);

                if (this.ftpMode == YapFtpModes.Passive)
                {
                    // In passive mode, the connected data socket gets buffer-sized chunks until
                    // Read returns 0.
                    while ((sentBytes = dataStream.Read(this.buffer, 0, this.buffer.Length)) > 0)
                        this.dataSocket.Send(this.buffer, sentBytes, SocketFlags.None);
                }
                else if (this.ftpMode == YapFtpModes.Active)
                {
                    // In active mode, a worker thread accepts the server's incoming connection on
                    // the listening socket and pumps the stream into it, while this thread waits
                    // up to 5000 ms for the worker's Pulse.
                    Socket handler = null;
                    Thread sendThread = new Thread(
                        delegate()
                        {
                            lock (this.dataSocketSyncObject)
                            {
                                this.dataSocket.SendBufferSize = this.bufferSize;
                                // Accept blocks until the server connects to the address and port
                                // announced with PORT.
                                handler = this.dataSocket.Accept();
                                while ((sentBytes = dataStream.Read(this.buffer, 0, this.buffer.Length)) > 0)
                                    handler.Send(this.buffer, sentBytes, SocketFlags.None);
                                // Shutting down and closing the accepted connection tells the
                                // server that the file is complete.
                                handler.Shutdown(SocketShutdown.Both);
                                handler.Close();
                                handler = null;
                                // Pulse wakes the caller in Monitor.Wait; the caller resumes only
                                // after the worker leaves the lock.
                                Monitor.Pulse(this.dataSocketSyncObject);
                            }
                        }
                    );

                    // The caller holds the lock when it starts the thread, so the worker can only
                    // enter its locked block, and only pulse, after Monitor.Wait releases the
                    // lock; the pulse therefore cannot come before the wait.
                    lock (this.dataSocketSyncObject)
                    {
                        sendThread.Start();
                        // Wait returns after the worker's Pulse or after 5000 ms, whichever comes
                        // first, and both cases go on below.
                        Monitor.Wait(this.dataSocketSyncObject, 5000, true);
                    }

                    try
                    {
                        // Cleanup for a worker that is still running after the wait; if the worker
                        // has finished, handler is null and the resulting exception is swallowed.
                        sendThread.Abort();
                        handler.Shutdown(SocketShutdown.Both);
                        handler.Close();
                        handler = null;
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception exp)
            {
                // A read or send failure on this thread is wrapped, with the original kept as the
                // inner exception.
                throw new YapFtpClientException(ResourceStrings.SendDataFailedMessage(), exp);
            }
            finally
            {
                // The caller's stream and the data socket are closed on success and on failure;
                // each ConfigureDataSocket call creates a new data socket.
                dataStream.Close();
                this.dataSocket.Close();
            }

            // The final reply, ClosingConnection or FileActionComplete, comes on the command
            // socket after the data connection ends.
            this.ReceiveResponseFromServer();
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.ClosingConnection && this.ftpResponse.ID != YapFtpResponseCodeTypes.FileActionComplete)
            {
                dataStream.Close();
                throw new YapFtpClientException(this.ftpResponse.Text);
            }
        }
        /// <summary>
        /// FTP sunucudan dosya indiren metod.
        /// </summary>
        /// <param name="localFileName">Yerel dosya adi.</param>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        public virtual void GetData(string localFileName, string remoteFileName)
        {
            // FileMode.Create creates or truncates the local file before the download starts, so
            // after a failed download the file holds only what arrived.
            using (FileStream dataStream = new FileStream(localFileName, FileMode.Create, FileAccess.Write))
                this.GetData(dataStream, remoteFileName);
        }
        /// <summary>
        /// FTP sunucudan bayt dizisi indirir.
        /// </summary>
        /// <param name="buffer">Bayt dizisi.</param>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        public virtual void GetData(byte[] buffer, string remoteFileName)
        {
            byte[] bytes;
            // The download is gathered in a MemoryStream first and then copied from index 0 into
            // the caller's array.
            using (MemoryStream dataStream = new MemoryStream())
            {
                this.GetData(dataStream, remoteFileName);
                bytes = dataStream.ToArray();
            }
            int length = bytes.Length;
            // The array must be at least as long as the remote file, or Array.Copy throws; the
            // number of bytes copied is not returned.
            Array.Copy(bytes, buffer, length);
        }
        /// <summary>
        /// FTP sunucudan bilgi akisi indirir.
        /// </summary>
        /// <param name="dataStream">Veri akisi.</param>
        /// <param name="remoteFileName">Uzak dosya adi.</param>
        public virtual void GetData(Stream dataStream, string remoteFileName)
        {
            int bytesReceived = 0;
            Exception error = null;
            // As in SendData, the data channel is set up before RETR is sent.
            this.ConfigureDataSocket();
            this.SendCommand("RETR " + remoteFileName);
            // A fast server may send the transfer-start and the transfer-complete replies in one read;
            // the complete reply then is the one parsed, and no further reply is waited for.
            bool completed = this.ftpResponse.ID == YapFtpResponseCodeTypes.ClosingConnection || this.ftpResponse.ID == YapFtpResponseCodeTypes.FileActionComplete;
            if (!completed && this.ftpResponse.ID != YapFtpResponseCodeTypes.ConnectionAlreadyOpen && this.ftpResponse.ID != YapFtpResponseCodeTypes.FileStatusOK)
            {
                throw new YapFtpClientException(this.ftpResponse.Text);
            }

            try
            {
                if (this.ftpMode == YapFtpModes.Passive)
                {
                    // In passive mode, Receive returns 0 when the server closes the data
                    // connection, and that ends the loop at the end of the file.
                    while ((bytesReceived = this.dataSocket.Receive(this.buffer, this.buffer.Length, SocketFlags.None)) > 0)
                        dataStream.Write(this.buffer, 0, bytesReceived);
                }
                else if (this.ftpMode == YapFtpModes.Active)
                {
                    // In active mode, the handshake is the same as for the upload, but the worker
                    // copies each received chunk into dataStream.
                    Socket handler = null;
                    Thread sendThread = new Thread(
                        delegate()
                        {
                            lock (this.dataSocketSyncObject)
                            {
                                handler = this.dataSocket.Accept();
                                try
                                {
                                    while ((bytesReceived = handler.Receive(this.buffer, this.buffer.Length, SocketFlags.None)) > 0)
                                        dataStream.Write(this.buffer, 0, bytesReceived);
                                }
                                catch (Exception exp) when (!(exp is ThreadAbortException))
                                {
                                    // A receive or write failure is kept for the caller instead of
                                    // ending the process on this thread.
                                    error = exp;
                                }
                                // The handler is closed and the caller pulsed even after a receive
                                // error, so the caller does not wait the full 5000 ms.
                                handler.Shutdown(SocketShutdown.Both);
                                handler.Close();
                                handler = null;
                                Monitor.Pulse(this.dataSocketSyncObject);
                            }
                        }
                    );

                    lock (this.dataSocketSyncObject)
                    {
                        sendThread.Start();
                        // As in the upload, taking the lock before Start keeps the Pulse from
                        // coming before this Wait.
                        Monitor.Wait(this.dataSocketSyncObject, 5000, true);
                    }

                    try
                    {
                        // Cleanup for a worker still running after the wait; errors here,
                        // including a null handler once the worker is done, are ignored.
                        sendThread.Abort();
                        handler.Shutdown(SocketShutdown.Both);
                        handler.Close();
                        handler = null;
                    }
                    catch
                    {
                    }
                }
                // Rewinds the destination so the caller can read it at once; a stream that cannot
                // seek throws here, and that failure is recorded as the error.
                dataStream.Seek(0, SeekOrigin.Begin);
            }
            catch (Exception exp)
            {
                // The error is kept instead of thrown at once, so the final reply below is still
                // read.
                error = exp;
            }
            finally
            {
                // The data socket is closed whether or not the copy succeeded.
                this.dataSocket.Close();
            }

            // The final reply is read even after a failure, so the next command gets its own
            // reply; the failure is raised after it.
            if (!completed)
                this.ReceiveResponseFromServer();
            // A stored error takes priority over the reply code, and its message becomes the
            // exception text.
            if (error != null)
                throw new YapFtpClientException(error.Message, error);
            if (this.ftpResponse.ID != YapFtpResponseCodeTypes.ClosingConnection && this.ftpResponse.ID != YapFtpResponseCodeTypes.FileActionComplete)
                throw new YapFtpClientException(this.ftpResponse.Text);
        }
        #endregion

        #region Private methods...
        /// <summary>
        /// Command socket'i tekrar baslangica dondur.
        /// </summary>
        protected virtual void Reconnect()
        {
            // ReceiveResponseFromServer calls this when a read fails or the client is not
            // connected; it only opens a new TCP connection with the same timeouts as Connect, and
            // does not read a greeting or log in again.
            if (!this.isIdleNow)
            {
                this.ipEndPoint = new IPEndPoint(this.ipAddress, this.port);
                this.commandSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                this.commandSocket.ReceiveTimeout = this.readTimeOut;
                this.commandSocket.SendTimeout = this.writeTimeOut;
                IAsyncResult asyncResult = this.commandSocket.BeginConnect
                (
                        this.ipEndPoint,
                        null,
                        null
                );
                // Uses the same bounded connect wait as Connect.
                bool success = asyncResult.AsyncWaitHandle.WaitOne(this.connectionTimeOut, true);
                if (success)
                {
                    this.commandSocket.EndConnect(asyncResult);
                    // Marking the client connected lets the caller's read loop go on reading from
                    // the new socket.
                    this.connected = true;
                }
                else
                {
                    throw new YapFtpClientConnectionFailedException();
                }
            }
            else
            {
                // Once a reply read has finished, isIdleNow stays true until the next read starts,
                // so a call made outside the reply reader fails here.
                throw new YapFtpClientConnectionFailedException();
            }
        }
        /// <summary>
        /// FTP sunucudan yanit bekler.
        /// </summary>
        private void ReceiveResponseFromServer()
        {
            String responseText = string.Empty;
            Int32 bytesReceived = 0;
            // Locking on the command socket serializes reply reads; Reconnect replaces the socket,
            // so later reads lock the new object.
            lock (this.commandSocket)
            {
                // The outer loop makes exactly one pass, because that pass ends by setting
                // isIdleNow true; until then Reconnect sees false and is allowed to run.
                this.isIdleNow = false;

                while (!this.isIdleNow)
                {
                    responseText = string.Empty;
                    bytesReceived = 0;

                    // When connected, chunks of up to 512 bytes are appended until the text ends
                    // in CRLF, or until nothing more is available 10 ms after a partial chunk.
                    if (this.connected)
                    {
                        while (true)
                        {
                            try
                            {
                                bytesReceived = this.commandSocket.Receive(this.buffer, 512, SocketFlags.None);
                            }
                            catch
                            {
                                // After a receive failure the client reconnects, and bytesReceived
                                // stays 0, so nothing is appended; unless bytes are already
                                // waiting on the new socket, the loop ends, and with no text the
                                // result is NoReply.
                                if (this.isIdleNow)
                                    throw new YapFtpClientConnectionFailedException();

                                this.Reconnect();
                            }
                            responseText += Encoding.ASCII.GetString(this.buffer, 0, bytesReceived);
                            // A reply counts as complete once the gathered text ends in CRLF, so
                            // one read can hold several reply lines, and a multi-line reply ends
                            // at the first chunk that ends on a line break.
                            if (responseText.EndsWith("\r\n"))
                            {
                                break;
                            }
                            else if (this.commandSocket.Available == 0)
                            {
                                // A partial chunk with nothing more queued gets one 10 ms grace
                                // period; if still nothing is waiting, the partial text is parsed
                                // as it is.
                                Thread.Sleep(10);
                                if (this.commandSocket.Available == 0)
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (this.isIdleNow )
                            throw new YapFtpClientConnectionFailedException();

                        // When not connected, the reader reconnects instead of reading;
                        // responseText stays empty, so the result is NoReply.
                        this.Reconnect();
                    }

                    this.isIdleNow = true;
                }

                // Empty text, from a closed or reconnected socket, gives NoReply with empty text.
                if (responseText.Length == 0)
                {
                    this.ftpResponse.ID = YapFtpResponseCodeTypes.NoReply;
                    this.ftpResponse.Text = string.Empty;
                }
                else
                {
                    string[] responseArray = responseText.Replace("\r", string.Empty).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < responseArray.Length; i++)
                    {
                        try
                        {
                            YapFtpResponse ftpResponse = new YapFtpResponse();
                            if (responseArray[i].Length > 0)
                            {
                                try
                                {
                                    // The first three characters are parsed as the numeric code
                                    // and cast to the enum; text that is not a number becomes
                                    // UnknownCode.
                                    ftpResponse.ID = (YapFtpResponseCodeTypes)int.Parse(responseArray[i].Substring(0, 3));
                                }
                                catch
                                {
                                    ftpResponse.ID = YapFtpResponseCodeTypes.UnknownCode;
                                }
                                // The text starts at index 4, after the code and its separator; a
                                // line shorter than four characters throws here, the outer catch
                                // skips it, and the previous line's result stays.
                                ftpResponse.Text = responseArray[i].Substring(4);
                                this.ftpResponse = ftpResponse;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// FTP sunucuya komut gönderir.
        /// </summary>
        /// <param name="command">Gönderilecek komut.</param>
        /// <param name="millisecondsTimeout">Milisaniye cinsinden zaman aşımı süresi.</param>
        private void SendCommand(string command, int millisecondsTimeout)
        {
            // Rejecting CR and LF keeps one call from putting a second command line on the command
            // socket.
            EnsureSingleLine(command);
            if (this.connected)
            {
                // The command is ASCII-encoded and ends in CRLF, as FTP command lines require;
                // Encoding.ASCII turns characters outside ASCII into '?'.
                byte[] buffer = Encoding.ASCII.GetBytes((command + "\r\n").ToCharArray());
                this.commandSocket.Send(buffer, buffer.Length, SocketFlags.None);
                // A nonzero pause gives the server time to send its whole reply before it is read;
                // with 0 no delay is added.
                Thread.Sleep(millisecondsTimeout);
                this.ReceiveResponseFromServer();
            }
            else
            {
                // Commands are refused when not connected; only the reply reader reconnects.
                throw new YapFtpClientConnectionFailedException();
            }
        }
        /// <summary>
        /// FTP sunucuya komut gönderir.
        /// </summary>
        /// <param name="command">Gönderilecek komut.</param>
        private void SendCommand(string command)
        {
            // Every command sent through this overload reads its reply without the delay.
            this.SendCommand(command, 0);
        }
        /// <summary>
        /// FTP sunucuya komut gönderebilir.
        /// </summary>
        /// <param name="command">Gönderilecek komut.</param>
        /// <param name="response">Yanıt beklensin mi ?</param>
        private void SendAsyncCommand(string command, bool response)
        {
            EnsureSingleLine(command);
            if (this.connected)
            {
                byte[] buffer = Encoding.ASCII.GetBytes((command + "\r\n").ToCharArray());
                this.commandSocket.Send(buffer, buffer.Length, SocketFlags.None);
                // With response false, the reply stays queued on the command socket, and the next
                // reply read takes it in.
                if(response)
                    this.ReceiveResponseFromServer();
            }
            else
            {
                throw new YapFtpClientConnectionFailedException();
            }
        }
        /// <summary>
        /// Komutun tek satirdan olustugunu dogrular.
        /// </summary>
        /// <param name="command">Gönderilecek komut.</param>
        private static void EnsureSingleLine(string command)
        {
            // Null passes this check; CR or LF anywhere is rejected, because either would end the
            // command line early.
            if (command != null && command.IndexOfAny(new char[] { '\r', '\n' }) >= 0)
                throw new ArgumentException("FTP command must not contain CR or LF characters.", "command");
        }
        /// <summary>
        /// Data soketi için gerekli konfigurasyonu yapar.
        /// </summary>
        private void ConfigureDataSocket()
        {
            int port = 0;
            string address = string.Empty;
            IPAddress ipAddress = null;

            if (this.ftpMode == YapFtpModes.Passive)
            {
                // In passive mode, PASV asks the server to listen, and its reply gives the address
                // and port to connect to.
                this.SendCommand("PASV");
                if (this.ftpResponse.ID != YapFtpResponseCodeTypes.EnteringPassiveMode)
                    throw new YapFtpClientException(this.ftpResponse.Text);

                int openBraceIndex = this.ftpResponse.Text.IndexOf('(');
                int closeBraceIndex = this.ftpResponse.Text.IndexOf(')');
                string substring = this.ftpResponse.Text.Substring(openBraceIndex + 1, closeBraceIndex - openBraceIndex - 1);
                string[] substringArray = substring.Split(new char[] { ',' });
                address = substringArray[0] + "." + substringArray[1] + "." + substringArray[2] + "." + substringArray[3];
                // The address comes from the reply text, not from the command socket's peer.
                ipAddress = System.Net.IPAddress.Parse(address);
                port = (int.Parse(substringArray[4]) << 8) + int.Parse(substringArray[5]);
                this.dataSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPEndPoint ipEndPoint = new IPEndPoint(ipAddress, port);
                try
                {
                    this.dataSocket.Connect(ipEndPoint);
                }
                catch
                {
                    // A failed connect is reported with a resource message; the socket exception
                    // is not kept as the inner exception.
                    throw new YapFtpClientException(ResourceStrings.CreateDataSocketFailedMessage());
                }
            }
            else if (this.ftpMode == YapFtpModes.Active)
            {
                bool exitWhile = false;
                int getPortCounter = 0;
                // In active mode, the address to announce is the externally fetched one in auto
                // mode; otherwise it is the configured address, or the command socket's local
                // address when none or the loopback literal is set, and that local address is then
                // stored.
                if (this.activeModeIPAddressAutoMode == true)
                    ipAddress = this.GetExternalIPAddress();
                else
                {
                    ipAddress = ((IPEndPoint)this.commandSocket.LocalEndPoint).Address;
                    if (this.activeModeIPAddress == null || this.activeModeIPAddress.ToString() == "127.0.0.1")
                        this.activeModeIPAddress = ipAddress;
                    else
                        ipAddress = this.activeModeIPAddress;
                }
                byte[] clientIPBytes = ((IPEndPoint)this.commandSocket.RemoteEndPoint).Address.GetAddressBytes();
                byte[] bytes = ipAddress.GetAddressBytes();
                // The announced address is written as four comma-separated decimal bytes, the form
                // PORT takes.
                string command = bytes[0] + "," + bytes[1] + "," + bytes[2] + "," + bytes[3];
                address = command.Replace(", ", ".");
                port = clientIPBytes[0] + clientIPBytes[1] + clientIPBytes[2] + clientIPBytes[3] + 2000;
                // When random ports are allowed, the computed port is replaced by one drawn from
                // ActiveModeMinPort up to, but not including, ActiveModeMaxPort.
                if (this.allowRandomDataPort)
                    port = random.Next(this.activeModeMinPort, this.activeModeMaxPort);

                // Binding is tried up to 10 times; after each failure a new random port is drawn
                // from the same range, even when random ports are not allowed.
                do
                {
                    try
                    {
                        this.dataSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        // The socket binds to the command socket's local address, which can differ
                        // from the address announced in PORT, for example when an external address
                        // is used.
                        IPEndPoint ipEndPoint = new IPEndPoint(((IPEndPoint)this.commandSocket.LocalEndPoint).Address, port);
                        this.dataSocket.Bind(ipEndPoint);
                        this.dataSocket.Listen(int.MaxValue);
                        this.dataSocket.SendTimeout = this.writeTimeOut;
                        this.dataSocket.ReceiveTimeout = this.readTimeOut;
                        // exitWhile is set only after bind, listen and both timeouts succeed.
                        exitWhile = true;
                    }
                    catch
                    {
                        port = random.Next(this.activeModeMinPort, this.activeModeMaxPort);
                        getPortCounter++;
                    }
                }
                while (!exitWhile && getPortCounter < 10);

                // Both conditions mean the same thing: no bind succeeded within the 10 attempts.
                if (!exitWhile || getPortCounter > 9)
                    throw new YapFtpClientException(ResourceStrings.CreateDataSocketFailedMessage());

                // PORT carries the port that was bound, as two bytes, high byte first. Example:
                // 2015 gives ",7,223", since 7*256 + 223 = 2015.
                command += "," + ((byte)(port >> 8)).ToString();
                command += "," + (port & 0xFF).ToString();

                // The server must accept PORT with CommandOkay before STOR or RETR is sent.
                this.SendCommand("PORT " + command);
                if (this.ftpResponse.ID != YapFtpResponseCodeTypes.CommandOkay)
                    throw new YapFtpClientException(this.ftpResponse.Text);
            }
        }
        /// <summary>
        /// İstemcinin reel ip bilgisini alır. (Genellikle NAT altındaki istemciler yönlendiricinin dış ip'sini talep ederler...)
        /// </summary>
        /// <returns>IP Adresi...</returns>
        private IPAddress GetExternalIPAddress()
        {
            try
            {
                // The URL is fetched synchronously with WebClient, and the first dotted IPv4
                // pattern in the reply is parsed.
                string replyString = new WebClient().DownloadString(this.activeModeGetExternalIPAddressUrl);
                // Each part may have up to three digits, so a value above 255 still matches, then
                // fails IPAddress.Parse and falls into the catch.
                replyString = new Regex(@"(\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3})").Matches(replyString)[0].ToString();
                return System.Net.IPAddress.Parse(replyString);
            }
            catch
            {
                // Any failure, including an unset URL, no match or a network error, falls back to
                // the command socket's local address.
                return ((IPEndPoint)this.commandSocket.LocalEndPoint).Address;
            }
        }
        #endregion

        #region StaticMethods...
        /// <summary>
        /// Static yapici metot.
        /// </summary>
        static YapFtpClient()
        {
            // Seeded from the clock's ticks truncated to int; this one Random is shared by all
            // instances.
            YapFtpClient.random = new Random((int)DateTime.Now.Ticks);
            // 21 is the standard FTP control port; the instance constructors copy it into port.
            YapFtpClient.defaultPort = 21;
        }
        #endregion
    }
}
