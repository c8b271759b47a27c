/*
 * Detects a local clock that is more than a day away from network time. IsClockTampered queries
 * NTP servers in random order over UDP, takes the first answer and compares it with DateTime.Now;
 * if no server answers, it reports false. GetNtpTime(string) sends a 48-byte client request and
 * turns the reply's transmit timestamp into local time.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using Synenia.SoftwareManager.Utils;
using System.Runtime.CompilerServices;

namespace Synenia.SoftwareManager.Licensing.Utils
{
    class TimeHelper
    {
        static readonly string[] ntpServers = new[] { "c.ntp.org.cn", "h.ntp.org.cn" };
        public static bool IsClockTampered {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                var ntpTime = GetNtpTime();
                // Unreachable servers give null, so having no network never counts as tampering.
                if ((ntpTime != null) && (DiffersTooMuch(DateTime.Now, ntpTime.Value)))
                    return true;

                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool DiffersTooMuch(DateTime t1, DateTime t2)
        {
            // 24 * 60 * 60 is 86400 seconds; a difference of exactly one day still passes.
            return Math.Abs((t1 - t2).TotalSeconds) > 24 * 60 * 60;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DateTime? GetNtpTime()
        {
            var random = new Random();
            // Random order spreads queries across servers; the first server that answers wins, and
            // any exception moves on to the next one.
            foreach (var server in ntpServers.OrderBy(x => random.Next()))
            {
                try
                {
                    return GetNtpTime(server);
                }
                catch { }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DateTime GetNtpTime(string ntpServer)
        {
            var ntpData = new byte[48];

            // Setting the Leap Indicator, Version Number and Mode values
            ntpData[0] = 0x1B; // LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode)

            var addresses = Dns.GetHostEntry(ntpServer).AddressList;
            // Only the first resolved address is used, on NTP port 123; the socket is IPv4, so an
            // IPv6 first address would throw and fall through to the next server.
            var ipEndPoint = new IPEndPoint(addresses[0], 123);
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Connect(ipEndPoint);
                // Without a timeout Receive could block indefinitely; after 3000 ms it throws, and
                // the caller moves on to the next server.
                socket.ReceiveTimeout = 3000;
                socket.Send(ntpData);
                socket.Receive(ntpData);
                socket.Close();
            }

            // Offset to get to the "Transmit Timestamp" field (time at which the reply 
            // departed the server for the client, in 64-bit timestamp format."
            const byte serverReplyTime = 40;

            // Get the seconds part
            ulong intPart = BitConverter.ToUInt32(ntpData, serverReplyTime);

            // Get the seconds fraction
            ulong fractPart = BitConverter.ToUInt32(ntpData, serverReplyTime + 4);

            // Convert From big-endian to little-endian
            intPart = SwapEndianness(intPart);
            fractPart = SwapEndianness(fractPart);

            // Seconds and fraction combine into milliseconds since 1900; the fraction counts
            // 1/2^32 of a second, so 0x80000000 adds 500 ms.
            var milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

            //**UTC** time
            var networkDateTime = (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);

            // Converted to local time so it can be compared directly with DateTime.Now.
            return networkDateTime.ToLocalTime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static uint SwapEndianness(ulong x)
        {
            // Reverses the order of the four low bytes, e.g. 0x11223344 becomes 0x44332211,
            // because NTP fields are sent big-endian.
            return (uint)(((x & 0x000000ff) << 24) +
                           ((x & 0x0000ff00) << 8) +
                           ((x & 0x00ff0000) >> 8) +
                           ((x & 0xff000000) >> 24));
        }
    }
}
