/*
 * Abstract driver for a device reached either over a TCP socket or through an FTP client, with
 * ConnectionType choosing the transport in Connect and Disconnect. TCP exchanges go through
 * SendAndReceiveBytes, or SendBytes and ReceiveBytes, which read chunks into ReceivedBuffer until
 * a length from the reply header is met or no more data is waiting; SendAndReceiveBytes also
 * allows one reconnect. A named system mutex built from the address and ports serialises access:
 * WaitForMutex acquires it, and Disconnect, or a failed Connect, releases it after a short pause.
 * Constructors derive a three-digit DeviceNumber from the last address octet. Helpers pack numbers
 * as BCD or big-endian bytes and size print-format fields from a table of font metrics.
 */
namespace Synenia.Driver.YapDigiDevice
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using Synenia.Driver.YapDevice;
    using Synenia.Driver.YapDevice.Enums;
    using Synenia.Driver.YapDigiDevice.Exceptions;
    using Synenia.Driver.YapDigiDevice.Jobs;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapFtpClient;
    using Synenia.Driver.YapFtpClient.Exceptions;

    /// <summary>
    ///     Abstrakcyjny sterownik urządzeń Digi (TCP/FTP)
    /// </summary>  
    public abstract class YapDigiAbstractDevice : YapAbstractDevice, IDisposable
    {
        #region Variables

        /// <summary>
        /// Parsed device address used for the TCP endpoint, the mutex name and the DeviceIPAddress
        /// and Hostname getters; every constructor sets it, either directly or through
        /// DeviceIPAddress.
        /// </summary>
        private IPAddress device_ipAddress;

        /// <summary>
        /// The default active-mode FTP port range is 5000 to 60000; changing either bound through
        /// its property also sets ForceRandomFtpActiveModePort.
        /// </summary>
        private int FtpActiveModeMinPort_ = 5000;

        private int FtpActiveModeMaxPort_ = 60000;

        /// <summary>
        /// Stays null until FtpActiveModeIPAddress is assigned; while it is null the getter reports
        /// the loopback address instead.
        /// </summary>
        private IPAddress FtpAcrtiveModeIPAddress_;

        /// <summary>
        /// Starts true; assigning either active-mode port bound sets it to true again.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool ForceRandomFtpActiveModePort_ = true;

        /// <summary>
        ///     Mutex dla zapewnienia synchronizacji dostepu;
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Mutex ConnectedMutex_;

        /// <summary>
        ///     Nazwa pliku, na serwerze na którym on zostanie zapisany;
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string FtpFileName_;

        /// <summary>
        ///     Klasa implementująca połączenie ftp;
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private YapFtpClient FtpClient_;

        /// <summary>
        ///     Numer urządzenia.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string DeviceNumber_;

        /// <summary>
        ///     Flaga oznaczająca czy zweryfikować oczekiwaną długość paczki danych, podczas odczytu danych.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool VerifyReceivedRecordSize_ = true;

        /// <summary>
        ///     Przechowywanie danych z odczytu
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<byte> ReceivedBuffer_ = new List<byte>();

        /// <summary>
        ///     Job dekodowania danych przychodzących
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDecodeJob<YapDigiAbstractFile> DecodeJob_;

        /// <summary>
        ///     Zadanie odpowiedzialne za enkodowanie danych
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IEncodeJob<YapDigiAbstractFile> EncodeJob_;

        /// <summary>
        ///     Tablica fontów - rozmiarów dla typów drukarek, oraz ich właściwości.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Hashtable FontSizes_;

        /// <summary>
        ///     Rozmiar buforu danych do wysłania, otrzymania za jednym zamachem.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int SocketBufferSize_ = 8192;

        /// <summary>
        /// Attempt counter for SendAndReceiveBytes: reset to 0 at its start. A value above 0 makes
        /// the next failure throw instead of reconnecting, and Reconnect refuses to run unless it
        /// is 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int ReconnectionCount_ = 0;

        /// <summary>
        /// TCP socket created by ConnectTcp and closed by DisconnectTcp; null until the first TCP
        /// connect.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Socket DeviceConnection_;

        #endregion

        #region Construktor/destructor

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="ipAddress">Adres IP urządzenia</param>
        /// <param name="connectionType">Tryb połączenia</param>
        public YapDigiAbstractDevice(string ipAddress, YapDeviceConnectionTypes connectionType)
        {
            // Goes through the DeviceIPAddress setter, so Port becomes the last octet plus 2000:
            // an address ending in .15 gives Port 2015.
            this.DeviceIPAddress = ipAddress;
            this.ConnectionType = connectionType;

            // The fourth dot-separated part is the device number; an address with fewer than four
            // parts, such as an IPv6 one, throws IndexOutOfRangeException here.
            string[] splited = ipAddress.Split('.');
            DeviceNumber_ = splited[3];

            // Left-pads the number to three digits: 7 becomes 007, 42 becomes 042 and 123 is kept.
            if (DeviceNumber_.Length == 1)
                DeviceNumber_ = "00" + DeviceNumber_;
            else if (DeviceNumber_.Length == 2)
                DeviceNumber_ = "0" + DeviceNumber_;
            DeviceManufacturer = YapDeviceManufacturers.DigiTechnology;
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="ipAddress">Adres IP urządzenia</param>
        /// <param name="port">Port TCP</param>
        /// <param name="connectionType">Tryb połączenia</param>
        public YapDigiAbstractDevice(string ipAddress, int port, YapDeviceConnectionTypes connectionType)
        {
            // Sets the field directly instead of using DeviceIPAddress, so the explicit port below
            // is not replaced by the derived one.
            this.device_ipAddress = IPAddress.Parse(ipAddress);
            this.Port = port;
            this.ConnectionType = connectionType;

            string[] splited = ipAddress.Split('.');
            DeviceNumber_ = splited[3];

            if (DeviceNumber_.Length == 1)
                DeviceNumber_ = "00" + DeviceNumber_;
            else if (DeviceNumber_.Length == 2)
                DeviceNumber_ = "0" + DeviceNumber_;
            DeviceManufacturer = YapDeviceManufacturers.DigiTechnology;
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="ipAddress">Adres IP urządzenia</param>
        /// <param name="port">Port TCP</param>
        /// <param name="ftpPort">Port FTP</param>
        /// <param name="connectionType">Tryb połączenia</param>
        public YapDigiAbstractDevice(string ipAddress, int port, int ftpPort, YapDeviceConnectionTypes connectionType)
        {
            // As in the previous constructor, the field is set directly so Port keeps the given
            // value; FtpPort is also taken from the caller.
            this.device_ipAddress = IPAddress.Parse(ipAddress);
            this.Port = port;
            this.FtpPort = ftpPort;
            this.ConnectionType = connectionType;

            string[] splited = ipAddress.Split('.');
            DeviceNumber_ = splited[3];

            if (DeviceNumber_.Length == 1)
                DeviceNumber_ = "00" + DeviceNumber_;
            else if (DeviceNumber_.Length == 2)
                DeviceNumber_ = "0" + DeviceNumber_;
            DeviceManufacturer = YapDeviceManufacturers.DigiTechnology;
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="ipAddress">Adres IP urządzenia</param>
        /// <param name="connectionType">Tryb połączenia</param>
        /// <param name="ftpPort">Port FTP</param>
        public YapDigiAbstractDevice(string ipAddress, YapDeviceConnectionTypes connectionType, int ftpPort)
        {
            // Port again comes from the DeviceIPAddress setter (last octet plus 2000); only
            // FtpPort is given explicitly.
            this.DeviceIPAddress = ipAddress;
            this.FtpPort = ftpPort;
            this.ConnectionType = connectionType;

            string[] splited = ipAddress.Split('.');
            DeviceNumber_ = splited[3];

            if (DeviceNumber_.Length == 1)
                DeviceNumber_ = "00" + DeviceNumber_;
            else if (DeviceNumber_.Length == 2)
                DeviceNumber_ = "0" + DeviceNumber_;
            DeviceManufacturer = YapDeviceManufacturers.DigiTechnology;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Pobranie/ustawienie adresu ip urządzenia
        /// </summary>
        public override string DeviceIPAddress
        {
            get
            {
                return device_ipAddress.ToString();
            }

            set
            {
                // Parsing first means a malformed address throws FormatException before Port is
                // touched.
                device_ipAddress = IPAddress.Parse(value);

                string[] splited = value.Split('.');

                // Derives the TCP port from the last octet: for an address ending in .7, Port
                // becomes 2007. This overwrites any port set earlier, including one passed to a
                // constructor.
                Port = int.Parse(splited[3]) + 2000;
            }
        }

        /// <summary>
        ///     Nazwa hosta urządzenia: jego adres ip (bez zmiany portu)
        /// </summary>
        public override string Hostname
        {
            get
            {
                // Null-conditional, so it returns null before any address is set, where the
                // DeviceIPAddress getter would throw.
                return device_ipAddress?.ToString();
            }

            set
            {
                // Unlike DeviceIPAddress, this setter leaves Port unchanged.
                device_ipAddress = IPAddress.Parse(value);
            }
        }

        /// <summary>
        ///     Minimalny port portu portu aktywnego ftp
        /// </summary>
        public override int FtpActiveModeMinPort
        {
            get
            {
                return FtpActiveModeMinPort_;
            }

            set
            {
                FtpActiveModeMinPort_ = value;
                // Assigning either bound of the range turns random active-mode port selection on.
                ForceRandomFtpActiveModePort = true;
            }
        }

        /// <summary>
        ///     Maksymalny port portu portu aktywnego ftp
        /// </summary>
        public override int FtpActiveModeMaxPort
        {
            get
            {
                return FtpActiveModeMaxPort_;
            }

            set
            {
                FtpActiveModeMaxPort_ = value;
                ForceRandomFtpActiveModePort = true;
            }
        }

        /// <summary>
        ///     Adres ip metody aktywnej połączenia ftp z urządzeniem
        /// </summary>
        public override string FtpActiveModeIPAddress
        {
            get
            {
                if (FtpAcrtiveModeIPAddress_ != null)
                {
                    return FtpAcrtiveModeIPAddress_.ToString();
                }

                // Fallback when no active-mode address has been assigned.
                return "127.0.0.1";
            }

            set
            {
                FtpAcrtiveModeIPAddress_ = IPAddress.Parse(value);
            }
        }

        /// <summary>
        ///     Operacja wymuszania losowego portu dla portu aktywnego ftp
        /// </summary>
        protected bool ForceRandomFtpActiveModePort
        {
            get
            {
                return ForceRandomFtpActiveModePort_;
            }

            set
            {
                ForceRandomFtpActiveModePort_ = value;
            }
        }

        /// <summary>
        ///     Pobranie Mutex dla połączenia
        /// </summary>
        protected Mutex ConnectedMutex
        {
            get
            {
                return ConnectedMutex_;
            }

            set
            {
                ConnectedMutex_ = value;
            }
        }

        /// <summary>
        ///     Pobranie/Ustawienie nazwy pliku przeznaczonego do wysłania
        /// </summary>
        protected string FtpFileName
        {
            get
            {
                return FtpFileName_;
            }

            set
            {
                FtpFileName_ = value;
            }
        }

        /// <summary>
        ///     Pobranie kasy odpowiedzialnej za połączenie ftp
        /// </summary>
        protected YapFtpClient FtpClient
        {
            get
            {
                return FtpClient_;
            }

            set
            {
                FtpClient_ = value;
            }
        }

        /// <summary>
        ///     Pobranie/Ustawienie numeru urządzenia
        /// </summary>
        protected string DeviceNumber
        {
            get
            {
                return DeviceNumber_;
            }

            set
            {
                DeviceNumber_ = value;
            }
        }
        
        /// <summary>
        ///     Pobranie/Ustawienie flagi weryfikowania rozmiaru datagramu
        /// </summary>
        protected bool VerifyReceivedRecordSize
        {
            get
            {
                return VerifyReceivedRecordSize_;
            }

            set
            {
                VerifyReceivedRecordSize_ = value;
            }
        }
        /// <summary>
        ///     Pobranie/Ustawienie bufora
        /// </summary>
        protected List<byte> ReceivedBuffer
        {
            get
            {
                return ReceivedBuffer_;
            }

            set
            {
                ReceivedBuffer_ = value;
            }
        }

        /// <summary>
        ///     Pobranie/Ustawienie job dekodowania
        /// </summary>
        protected IDecodeJob<YapDigiAbstractFile> DecodeJob
        {
            get
            {
                return DecodeJob_;
            }

            set
            {
                DecodeJob_ = value;
            }
        }

        /// <summary>
        ///     Pobranie/Ustawienie job enkodowania
        /// </summary>
        protected IEncodeJob<YapDigiAbstractFile> EncodeJob
        {
            get
            {
                return EncodeJob_;
            }

            set
            {
                EncodeJob_ = value;
            }
        }

        /// <summary>
        ///     Pobranie/Ustawienie słownika czcionek
        /// </summary>
        protected Hashtable FontSizes
        {
            get
            {
                return FontSizes_;
            }

            set
            {
                FontSizes_ = value;
            }
        }

        private int SocketBufferSize
        {
            get
            {
                return SocketBufferSize_;
            }

            set
            {
                SocketBufferSize_ = value;
            }
        }

        private int ReconnectionCount
        {
            get
            {
                return ReconnectionCount_;
            }

            set
            {
                ReconnectionCount_ = value;
            }
        }

        private Socket DeviceConnection
        {
            get
            {
                return DeviceConnection_;
            }

            set
            {
                DeviceConnection_ = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Zwolnienie zasobów
        /// </summary>
        public override void Dispose()
        {
            // Dispose only disconnects, which also releases the connection mutex.
            Disconnect();
        }

        /// <summary>
        ///     Połączenie z urządzeniem
        /// </summary>
        public override void Connect()
        {
            try
            {
                // Any other ConnectionType value falls through, and nothing is connected and no
                // error is raised.
                switch (ConnectionType)
                {
                    case YapDeviceConnectionTypes.Tcp:
                        this.ConnectTcp();
                        break;
                    case YapDeviceConnectionTypes.Ftp:
                        this.ConnectFtp();
                        break;
                }
            }
            catch
            {
                // On failure the mutex taken by WaitForMutex is released after a 500 ms pause. If
                // this thread does not own it, the release error is swallowed. The original
                // exception is then rethrown unchanged.
                try
                {
                    Thread.Sleep(500);
                    ConnectedMutex.ReleaseMutex();
                }
                catch
                {
                }

                throw;
            }
        }

        /// <summary>
        ///     Rozłączenie z urządzeniem
        /// </summary>
        public override void Disconnect()
        {
            // Both disconnect helpers swallow their own errors, so ReleaseMutex below is reached
            // whichever transport is closed.
            switch (ConnectionType)
            {
                case YapDeviceConnectionTypes.Tcp:
                    this.DisconnectTcp();
                    break;
                case YapDeviceConnectionTypes.Ftp:
                    this.DisconnectFtp();
                    break;
            }

            ReleaseMutex();
        }

        /// <summary>
        ///     Wyliczenie rozmiaru pola na podstawie dostarczonego tekstu
        /// </summary>
        /// <param name="field">PrintFormatField</param>
        /// <param name="text">YapDigiTextFile</param>
        public virtual void CalculateFieldSize(YapDigiPrintFormatField field, YapDigiTextFile text)
        {
            YapDigiFontSize font = null;
            // Height is accumulated below, so it is reset first; Width is overwritten in either
            // branch.
            field.Height = 0;

            if (text != null && text.TextNames.Count > 0)
            {
                // Width uses the longest line and, separately, the largest font size among the
                // lines, and these may come from different lines.
                double maxlen = text.TextNames[0].Text.Length;
                YapFontSizeTypes fontsize = text.TextNames[0].FontSize;
                // Line spacing of 2 dots is added to every line except the first of a multi-line
                // text; a single line also gets the 2. Example with DotsVertical 8 and FontHeight
                // 20, FontFooter 4 on both of two lines: 24/8 + 26/8 = 6.25.
                int space = text.TextNames.Count > 1 ? 0 : 2;
                foreach (var item in text.TextNames)
                {
                    font = CalculateFontSize(field, item.FontSize);
                    field.Height += (double)(font.FontHeight + font.FontFooter + space) / DotsVertical;
                    if (maxlen < item.Text.Length)
                    {
                        maxlen = item.Text.Length;
                    }

                    // Font sizes are compared by their underlying enum values, so the higher value
                    // wins.
                    if (fontsize < item.FontSize)
                    {
                        fontsize = item.FontSize;
                    }

                    space = 2;
                }

                font = CalculateFontSize(field, fontsize);
                // Width is the longest text length times the per-character pitch (FontWidth +
                // FontSpace − FontCorrection) of the largest font, divided by DotsVertical. For
                // example, 10 characters with a pitch of 8 dots and DotsVertical 8 give 10.
                field.Width = maxlen * ((double)(font.FontWidth + font.FontSpace - font.FontCorrection) / DotsVertical);
            }
            else
            {
                // Without text, the field's own CharacterSize selects the font and no line spacing
                // is added; the width is a fixed character count that depends on the field.
                font = CalculateFontSize(field, field.CharacterSize);
                field.Height += (double)(font.FontHeight + font.FontFooter) / DotsVertical;
                // Default of 6 characters; the monetary and code fields listed get 10, and
                // quantity, register number and user get 8.
                int width = 6;

                switch (field.Fieldname)
                {
                    case YapFieldNames.Price:
                    case YapFieldNames.Total:
                    case YapFieldNames.Extras:
                    case YapFieldNames.BarCode:
                    case YapFieldNames.TurnOver:
                    case YapFieldNames.CustomerNRIP:
                    case YapFieldNames.AmountReceived:
                        width = 10;
                        break;
                    case YapFieldNames.Quantity:
                    case YapFieldNames.RegisterNr:
                    case YapFieldNames.User:
                        width = 8;
                        break;
                    default:

                        break;
                }

                // Same pitch formula as above, applied to the fixed character count.
                field.Width = width * ((double)(font.FontWidth + font.FontSpace - font.FontCorrection) / DotsVertical);
            }
        }

        /// <summary>
        ///     Wyliczenie rozmiaru pola (nazwa używana przez zadania kodowania)
        /// </summary>
        public void UpadateFieldSize(YapDigiPrintFormatField field, YapDigiTextFile text)
        {
            // Forwards to the virtual CalculateFieldSize, so a subclass override also applies
            // here.
            CalculateFieldSize(field, text);
        }

        /// <summary>
        ///     Wysyłanie i otrzymywanie danych
        /// </summary>
        protected void SendAndReceiveBytes(byte[] sendBuffer, int length)
        {
            // Each call starts a fresh budget of one normal attempt plus, after an exception or a
            // dropped connection, one reconnect and retry; a second failure throws.
            ReconnectionCount = 0;

            while (ReconnectionCount < 2)
            {
                if (Connected)
                {
                    try
                    {
                        // Clearing first means a failed attempt leaves ReceivedBuffer empty rather
                        // than holding an earlier reply.
                        ReceivedBuffer.Clear();
                        List<byte> DataStreem = new List<byte>();
                        byte[] ReceiveBuffer = new byte[SocketBufferSize];

                        // In PqiMode the frame is padded so its length modulo 1460, and then
                        // modulo 536, is at least 22. Example: 1470 leaves 10 modulo 1460, so 12
                        // bytes are added to make 1482; 1482 modulo 536 is 410, so it stays. A
                        // length of 540 passes the first check but leaves 4 modulo 536, so it
                        // grows to 558.
                        if (PqiMode)
                        {
                            int currentlength = length;

                            int remaining = length % 1460;

                            if (remaining < 22)
                            {
                                length += 22 - remaining;
                            }

                            remaining = length % 536;

                            if (remaining < 22)
                            {
                                length += 22 - remaining;
                            }

                            // A new array is zero-filled, so the padding is zeros and sendBuffer
                            // itself is not modified.
                            byte[] streem = new byte[length];
                            Array.Copy(sendBuffer, streem, currentlength);
                            DeviceConnection.Send(streem, length, SocketFlags.None);
                        }
                        else
                        {
                            // Only the first length bytes of sendBuffer are sent.
                            DeviceConnection.Send(sendBuffer, length, SocketFlags.None);
                        }

                        int readedbytes = 0;
                        int receivedbytes = 0;
                        int recordsize = 0;

                        // Each Receive appends one chunk of at most SocketBufferSize bytes to
                        // DataStreem until one of the stop conditions below is met.
                        while (true)
                        {
                            receivedbytes = DeviceConnection.Receive(ReceiveBuffer, 0, SocketBufferSize, SocketFlags.None);
                            readedbytes += receivedbytes;

                            byte[] tmpBuffer = new byte[receivedbytes];
                            Array.Copy(ReceiveBuffer, tmpBuffer, receivedbytes);
                            DataStreem.AddRange(tmpBuffer);

                            if (VerifyReceivedRecordSize)
                            {
                                if (readedbytes > 5)
                                {
                                    // Bytes 4 and 5 of the reply hold the expected total length,
                                    // big-endian: 0x01 and 0x2C give 300. While fewer bytes than
                                    // that have arrived, the single byte 6 is sent before reading
                                    // again.
                                    recordsize = (DataStreem[4] << 8) + DataStreem[5];
                                    if (readedbytes < recordsize)
                                    {
                                        DeviceConnection.Send(new byte[] { 6 });
                                    }
                                    else
                                    {
                                        break;
                                    }  
                                }
                                else
                                {
                                    // Five bytes or fewer after a receive leaves no length header
                                    // to check, so reading stops with what has arrived.
                                    break;
                                }
                            }
                            else
                            {  
                                // Without length checking, reading stops as soon as the socket
                                // reports no further bytes waiting.
                                if (DeviceConnection.Available == 0)
                                {
                                    break;
                                }  
                            }
                        }

                        if (readedbytes > 0)
                        {
                            // The accumulated list replaces ReceivedBuffer, so references to the
                            // old list do not see the reply; setting the counter to 2 marks the
                            // exchange as finished.
                            ReceivedBuffer = DataStreem;
                            ReconnectionCount = 2;

                            return;
                        }
                        else
                        {
                            // An empty reply is reported as a single 0 byte, so ReceivedBuffer
                            // holds at least one element after a successful exchange.
                            ReceivedBuffer.Add(0);
                            ReconnectionCount = 2;

                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The first failure reconnects and loops to retry; a failure after the
                        // reconnect is wrapped with the device name and thrown.
                        if (ReconnectionCount > 0)
                        {
                            throw new YapDigiDeviceConnectionFailedException(this.DeviceName, ex);
                        }

                        Reconnect();
                    }
                }
                else
                {
                    // When not connected, it reconnects once, as after an exception; a second pass
                    // that is still disconnected throws.
                    if (ReconnectionCount > 0)
                    {
                        throw new YapDigiDeviceConnectionFailedException("Przekroczono ilość ponownych połączeń", this.DeviceName, null);
                    }

                    Reconnect();
                }

                ReconnectionCount += 1;
            }

            if (ReceivedBuffer.Count == 0)
            {
                ReceivedBuffer.Add(0);
            }
        }

        /// <summary>
        ///     Wysyłanie danych
        /// </summary>
        protected void SendBytes(Stream dataStream)
        {
            if (Connected)
            {
                try
                {
                    int length = 0;
                    int pointer = 0;

                    // pointer is 0 on both paths, so the whole stream is read and sent.
                    if (EncodingCharacters == ApplicationCodePages.AplicationCodePageUTF8)
                    {
                        pointer = 0;
                    }

                    byte[] sendBuffer = new byte[dataStream.Length - pointer];
                    // Seeking rewinds the stream, so its position before the call does not matter,
                    // but the stream must support seeking.
                    dataStream.Seek(pointer, SeekOrigin.Begin);
                    length = dataStream.Read(sendBuffer, 0, (int)dataStream.Length - pointer);

                    DeviceConnection.Send(sendBuffer, length, SocketFlags.None);
                }
                catch (Exception ex)
                {
                    // Socket errors are wrapped with the device name; an unconnected device gets
                    // the parameterless exception, which carries no name.
                    throw new YapDigiDeviceConnectionFailedException(this.DeviceName, ex);
                }
            }
            else
            {
                throw new YapDigiDeviceConnectionFailedException();
            }
        }

        /// <summary>
        ///     Wysyłanie danych
        /// </summary>
        protected void SendBytes(byte[] sendBuffer, int length)
        {
            if (Connected)
            {
                try
                {
                    // Sends the first length bytes and reads no reply; unlike SendAndReceiveBytes,
                    // no reconnect is attempted.
                    DeviceConnection.Send(sendBuffer, length, SocketFlags.None);
                }
                catch (Exception ex)
                {
                    throw new YapDigiDeviceConnectionFailedException(this.DeviceName, ex);
                }
            }
            else
            {
                throw new YapDigiDeviceConnectionFailedException();
            }
        }

        /// <summary>
        ///     Odbieranie danych
        /// </summary>
        protected void ReceiveBytes()
        {
            if (Connected)
            {
                try
                {
                    // Same read loop as SendAndReceiveBytes, but nothing is sent first and nothing
                    // reconnects: any socket error is wrapped and thrown.
                    ReceivedBuffer.Clear();
                    List<byte> DataStreem = new List<byte>();
                    byte[] ReceiveBuffer = new byte[SocketBufferSize];

                    int readedbytes = 0;
                    int receivedbytes = 0;
                    int recordsize = 0;

                    while (true)
                    {
                        receivedbytes = DeviceConnection.Receive(ReceiveBuffer, 0, SocketBufferSize, SocketFlags.None);
                        readedbytes += receivedbytes;

                        byte[] tmpBuffer = new byte[receivedbytes];
                        Array.Copy(ReceiveBuffer, tmpBuffer, receivedbytes);
                        DataStreem.AddRange(tmpBuffer);

                        if (VerifyReceivedRecordSize)
                        {
                            if (readedbytes > 5)
                            {
                                recordsize = (DataStreem[4] << 8) + DataStreem[5];
                                if (readedbytes < recordsize)
                                {
                                    DeviceConnection.Send(new byte[] { 6 });
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (DeviceConnection.Available == 0)
                            {
                                break;
                            }
                        }
                    }

                    if (readedbytes > 0)
                    {
                        ReceivedBuffer = DataStreem;
                        // This increments ReconnectionCount, so a Reconnect called afterwards,
                        // before SendAndReceiveBytes resets the counter, throws.
                        ReconnectionCount += 1;

                        return;
                    }
                    else
                    {
                        ReceivedBuffer.Add(0);
                        ReconnectionCount += 1;

                        return;
                    }
                }
                catch (Exception ex)
                {
                    throw new YapDigiDeviceConnectionFailedException(this.DeviceName, ex);
                }
            }
            else
            {
                throw new YapDigiDeviceConnectionFailedException();
            }
        }

        /// <summary>
        ///     Konwersja wartości ciągu znaków na BCD.
        /// </summary>
        /// <param name="value">Wartość ciągu znaków</param>
        /// <param name="numberOfBytes">Docelowa liczba bajtów</param>
        /// <returns>Tablica BCD</returns>
        protected byte[] StringToBCD(string value, int numberOfBytes)
        {
            byte[] BCD = new byte[numberOfBytes];

            // Left-pads with '0' to two digits per byte: "1234" with 3 bytes becomes "001234" and
            // packs to 0x00 0x12 0x34. A longer string is not trimmed, so only its first
            // 2×numberOfBytes digits are used: "12345" with 2 bytes gives 0x12 0x34.
            while (value.Length < numberOfBytes * 2)
            {
                value = "0" + value;
            }

            for (int i = 0, j = 0; i < numberOfBytes; i++, j += 2)
            {
                // Each digit pair becomes a high and a low nibble; a non-digit character such as a
                // minus sign makes int.Parse throw FormatException.
                BCD[i] = (byte)((int.Parse(value[j].ToString()) << 4) + int.Parse(value[j + 1].ToString()));
            }

            return BCD;
        }

        /// <summary>
        ///     Konwersja wartości int na tablicę bajtów w postaci BigEndian.
        /// </summary>
        /// <param name="value">Wartość int</param>
        /// <param name="numberOfBytes">Docelowa liczba bajtów</param>
        /// <returns>Tablica bajtów</returns>
        protected byte[] IntToHexBigEndian(int value, int numberOfBytes)
        {
            byte[] cast = new byte[numberOfBytes];
            // Formats as uppercase hex padded to 2×numberOfBytes digits, then turns each digit
            // pair back into a byte. For example, 300 with 2 bytes gives "012C", so 0x01 0x2C. A
            // value needing more digits keeps its leading ones: 70000 with 2 bytes is "11170",
            // giving 0x11 0x17. A negative value formats as eight hex digits of its two's
            // complement.
            string sValue = value.ToString("X" + (numberOfBytes * 2).ToString());

            for (int i = 0, j = 0; i < numberOfBytes; i++, j += 2)
            {
                cast[i] = Convert.ToByte(sValue[j].ToString() + sValue[j + 1].ToString(), 16);
            }

            return cast;
        }

        /// <summary>
        ///     Konwersja wartości int na BCD.
        /// </summary>
        /// <param name="value">Wartość int</param>
        /// <param name="numberOfBytes">Docelowa liczba bajtów</param>
        /// <returns>Tablica BCD</returns>
        protected byte[] IntToBCD(int value, int numberOfBytes)
        {
            // Goes through the decimal string, so a negative value throws FormatException in
            // StringToBCD.
            return StringToBCD(value.ToString(), numberOfBytes);
        }

        /// <summary>
        ///     Konwersja wartości BCD na string
        /// </summary>
        /// <param name="bytes">Tablica BCD</param>
        /// <returns>Ciąg znaków</returns>
        protected string BCDToString(byte[] bytes)
        {
            string s = string.Empty;
            int _hi = 0;
            int _low = 0;

            foreach (byte b in bytes)
            {
                // Both branches split the byte into its high and low nibble; this one handles
                // bytes below 0x10 directly.
                if (b < 0x10)
                {
                    _hi = 0;
                    _low = b;
                }
                else
                {
                    _hi = b >> 4;
                    // Shifting left into a byte drops the high nibble, and shifting back leaves
                    // the low one: 0x12 gives 1 and 2. A nibble above 9 is written as two digits,
                    // so 0x3A becomes "310".
                    byte _sh = (byte)(b << 4);
                    _low = _sh >> 4;
                }

                // Digits are appended as numbers, so an empty array returns an empty string.
                s = s + _hi + _low;
            }

            return s;
        }

        /// <summary>
        ///     Konwersja wartości BCD na int
        /// </summary>
        /// <param name="bytes">Tablica BCD</param>
        /// <returns>Wartość int</returns>
        protected int BCDToInt(byte[] bytes)
        {
            // int.Parse throws FormatException for an empty array and OverflowException when the
            // digits exceed the int range.
            return int.Parse(BCDToString(bytes));
        }


        /// <summary>
        ///     Połączenie FTP z urządzeniem
        /// </summary>
        protected void ConnectFtp()
        {
            try
            {
                // FtpClient must be assigned before this call. Only
                // YapFtpClientConnectionFailedException is translated into the device's connection
                // exception; any other error propagates unchanged.
                FtpClient.Connect();

                // Connected changes only when FTP is the chosen transport; calling this while
                // ConnectionType is Tcp leaves it as it was.
                if (ConnectionType == YapDeviceConnectionTypes.Ftp)
                {
                    this.Connected = FtpClient.Connected;
                }
            }
            catch (YapFtpClientConnectionFailedException)
            {
                throw new YapDigiDeviceConnectionFailedException();
            }
        }

        /// <summary>
        ///     Połączenie TCP z urządzeniem
        /// </summary>
        protected void ConnectTcp()
        {
            IPEndPoint endPoint = new IPEndPoint(device_ipAddress, Port);
            // ConnectionTimeOut serves as the send and receive timeout and, below, as the connect
            // wait in milliseconds.
            DeviceConnection = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = ConnectionTimeOut, SendTimeout = ConnectionTimeOut };

            DeviceConnection.SetKeepAlive(5000, 5000);

            // Connecting asynchronously lets the wait below give up after ConnectionTimeOut rather
            // than the system's own connect timeout.
            IAsyncResult connectionResult = DeviceConnection.BeginConnect(endPoint, null, null);
            bool success = connectionResult.AsyncWaitHandle.WaitOne(ConnectionTimeOut, true);

            if (success == true)
            {
                // A refused connection ends the wait at once and EndConnect throws; it is a failed
                // connection like the timeout below.
                try
                {
                    DeviceConnection.EndConnect(connectionResult);
                }
                catch (SocketException)
                {
                    DeviceConnection.Close();
                    throw new YapDigiDeviceConnectionFailedException();
                }
                // As with FTP, Connected changes only when TCP is the chosen transport.
                if (ConnectionType == YapDeviceConnectionTypes.Tcp)
                {
                    this.Connected = true;
                }
            }
            else
            {
                // On timeout, closing the socket abandons the pending connect before the exception
                // is thrown.
                DeviceConnection.Close();
                if (ConnectionType == YapDeviceConnectionTypes.Tcp)
                {
                    this.Connected = false;
                }

                throw new YapDigiDeviceConnectionFailedException();
            }
        }

        /// <summary>
        ///     Ponowne połączenie
        /// </summary>
        protected void Reconnect()
        {
            // Reconnects over TCP whatever the ConnectionType, and only while ReconnectionCount is
            // 0; otherwise it throws, which limits SendAndReceiveBytes to one reconnect.
            if (ReconnectionCount == 0)
            {
                // Disconnect first ...
                DisconnectTcp();

                // ... and connect again
                ConnectTcp();
            }
            else
            {
                throw new YapDigiDeviceConnectionFailedException("Przekroczono ilość ponownych połączeń", DeviceName, null);
            }
        }

        /// <summary>
        ///     Rozłączenie z urządzeniem
        /// </summary>
        protected void DisconnectTcp()
        {
            try
            {
                // Connected is cleared before closing, so it is false even if Close throws. All
                // errors are swallowed, including the one from a null socket before any connect.
                if (ConnectionType == YapDeviceConnectionTypes.Tcp)
                {
                    this.Connected = false;
                }

                DeviceConnection.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        ///     Rozłączenie FTP z urządzeniem
        /// </summary>
        protected void DisconnectFtp()
        {
            try
            {
                // Same pattern as DisconnectTcp: the flag is cleared first, and any error from the
                // FTP client, or from a null client, is swallowed.
                if (ConnectionType == YapDeviceConnectionTypes.Ftp)
                {
                    this.Connected = false;
                }

                FtpClient.Disconnect();
            }
            catch
            {
            }
        }

        /// <summary>
        ///     Pobranie właściwości czcionki dla danego rozmiaru
        /// </summary>
        protected virtual YapDigiFontSize CalculateFontSize(YapDigiPrintFormatField field, YapFontSizeTypes fontSize)
        {
            // The table is rebuilt and stored in FontSizes on every call, so any value assigned to
            // FontSizes elsewhere is replaced here.
            FontSizes = new Hashtable
            {
                { YapFontSizeTypes.A, new YapDigiFontSize(YapFontSizeTypes.A, 5, 7, 3, 2, 3) },
                { YapFontSizeTypes.B, new YapDigiFontSize(YapFontSizeTypes.B, 6, 10, 2, 1, 3) },
                { YapFontSizeTypes.C, new YapDigiFontSize(YapFontSizeTypes.C, 7, 12, 1, 0, 3) },
                { YapFontSizeTypes.D, new YapDigiFontSize(YapFontSizeTypes.D, 7, 16, 1, 0, 4) },
                { YapFontSizeTypes.F, new YapDigiFontSize(YapFontSizeTypes.F, 9, 22, 7, 5, 4) },
                { YapFontSizeTypes.G, new YapDigiFontSize(YapFontSizeTypes.G, 10, 14, 6, 4, 8) },
                { YapFontSizeTypes.H, new YapDigiFontSize(YapFontSizeTypes.H, 12, 20, 4, 2, 6) },
                { YapFontSizeTypes.I, new YapDigiFontSize(YapFontSizeTypes.I, 14, 24, 4, 0, 6) },
                { YapFontSizeTypes.J, new YapDigiFontSize(YapFontSizeTypes.J, 14, 32, 2, 0, 8) },
                { YapFontSizeTypes.K, new YapDigiFontSize(YapFontSizeTypes.K, 18, 44, 14, 10, 8) }
            };

            // A Hashtable returns null for a missing key, so a size without an entry here yields
            // null.
            return FontSizes[fontSize] as YapDigiFontSize;
        }

        /// <summary>
        /// Acquires the named cross-process mutex that guards the device connection. It is released
        /// by ReleaseMutex, which must run on the same thread, because a Mutex belongs to the
        /// thread that acquired it.
        /// </summary>
        protected void WaitForMutex()
        {
            try
            {
                if (MutexName == string.Empty)
                {
                    // The Global\ prefix puts the name in the machine-wide namespace; address, TCP
                    // port and FTP port follow with no separators.
                    MutexName = string.Concat("Global\\", device_ipAddress.ToString(), Port.ToString(), FtpPort.ToString());
                }

                // OpenExisting throws when no such mutex exists yet, and the catch then creates it
                // without taking ownership.
                ConnectedMutex = Mutex.OpenExisting(MutexName);
            }
            catch
            {
                ConnectedMutex = new Mutex(false, MutexName);
            }

            try
            {
                // Waits at most 20 seconds. An AbandonedMutexException means a previous owner
                // ended without releasing; the wait still grants ownership, so the exception is
                // ignored.
                ConnectedMutex.WaitOne(TimeSpan.FromSeconds(20), true);
            }
            catch (AbandonedMutexException)
            {
            }
        }

        protected void ReleaseMutex()
        {
            try
            {
                // Waits 500 ms before releasing. Failures such as releasing from a thread that
                // does not own the mutex, or a mutex that was never created, are swallowed.
                Thread.Sleep(500);

                ConnectedMutex.ReleaseMutex();
            }
            catch
            {

            }
        }
        #endregion
    }
}
