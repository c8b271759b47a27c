using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace TimeSync
{
    /// <summary>
    /// SNTP client (RFC 4330): one request to the time server, whose transmit time is returned in
    /// TransmitTimestamp as local time. The server is "host" or "host:port" (port 123 if none is
    /// given), read as SFTP_PrzeslijPlik reads its address.
    /// </summary>
    public class NTPClient
    {
        private const int NtpPort = 123;
        private readonly string _timeServer;

        /// <summary>Receive timeout in seconds.</summary>
        public int TimeOut { get; set; } = 5;

        public DateTime TransmitTimestamp { get; private set; }

        public NTPClient(string host)
        {
            _timeServer = host;
        }

        /// <summary>
        /// Asks the server for the time. With UpdateSystemTime the local clock is set to it; that
        /// is done on Windows only (SetLocalTime), elsewhere the clock is left alone.
        /// </summary>
        public void Connect(bool UpdateSystemTime)
        {
            string host;
            int port;
            EvriZo.Dodatki.ParsujAdresIP(_timeServer, out host, out port);
            if (port == 0) port = NtpPort;

            byte[] data = new byte[48];
            data[0] = 0x1B; // LI = 0, VN = 3, Mode = 3 (client)
            using (UdpClient udp = new UdpClient())
            {
                udp.Client.ReceiveTimeout = TimeOut * 1000;
                udp.Connect(host, port);
                udp.Send(data, data.Length);
                IPEndPoint remote = null;
                data = udp.Receive(ref remote);
            }
            if (data.Length < 48)
                throw new Exception("Niepoprawna odpowiedź serwera czasu (za krótka).");
            int mode = data[0] & 0x7;
            if (mode != 4 && mode != 5)
                throw new Exception("Niepoprawna odpowiedź serwera czasu (tryb " + mode + ").");
            if (data[1] == 0)
                throw new Exception("Serwer czasu odmówił podania czasu (stratum 0).");

            ulong seconds = ((ulong)data[40] << 24) | ((ulong)data[41] << 16) | ((ulong)data[42] << 8) | data[43];
            ulong fraction = ((ulong)data[44] << 24) | ((ulong)data[45] << 16) | ((ulong)data[46] << 8) | data[47];
            double ms = seconds * 1000.0 + fraction * 1000.0 / 0x100000000L;
            TransmitTimestamp = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ms).ToLocalTime();

            if (UpdateSystemTime && Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetTime(TransmitTimestamp);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        private static void SetTime(DateTime t)
        {
            SYSTEMTIME st = new SYSTEMTIME
            {
                wYear = (short)t.Year, wMonth = (short)t.Month, wDayOfWeek = (short)t.DayOfWeek, wDay = (short)t.Day,
                wHour = (short)t.Hour, wMinute = (short)t.Minute, wSecond = (short)t.Second, wMilliseconds = (short)t.Millisecond
            };
            SetLocalTime(ref st);
        }
    }
}
