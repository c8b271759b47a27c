namespace System.Net.Sockets
{
    /// <summary>
    /// Provides extension methods to Socket.
    /// </summary>
    public static class SocketExtensions
    {
        private const int BytesPerLong = 4; // 32 / 8
        private const int BitsPerByte = 8;

        /// <summary>
        /// Sets the keep-alive settings on the underlying Socket.
        /// </summary>
        /// <param name="socket">The underlying Socket.</param>
        /// <param name="time">The keep-alive time in ms.</param>
        /// <param name="interval">The keep-alive interval in ms.</param>
        public static bool SetKeepAlive(this Socket socket, ulong time, ulong interval)
        {
            try
            {
                // the native structure
                // struct tcp_keepalive {
                // ULONG onoff;
                // ULONG keepalivetime;
                // ULONG keepaliveinterval;
                // };

                // marshal the equivalent of the native structure into a byte array
                ulong on = (time == 0 || interval == 0) ? 0UL : 1UL;
                // Each value is packed into four little-endian bytes, giving the twelve-byte
                // tcp_keepalive layout; bits above 32 are dropped.
                var inValue = new ulong[] { on, time, interval };
                var inValueBytes = new byte[BytesPerLong * inValue.Length];
                for (int i = 0; i < inValue.Length; i++)
                {
                    inValueBytes[(i * BytesPerLong) + 3] = (byte)((inValue[i] >> ((BytesPerLong - 1) * BitsPerByte)) & 0xff);
                    inValueBytes[(i * BytesPerLong) + 2] = (byte)((inValue[i] >> ((BytesPerLong - 2) * BitsPerByte)) & 0xff);
                    inValueBytes[(i * BytesPerLong) + 1] = (byte)((inValue[i] >> ((BytesPerLong - 3) * BitsPerByte)) & 0xff);
                    inValueBytes[(i * BytesPerLong) + 0] = (byte)((inValue[i] >> ((BytesPerLong - 4) * BitsPerByte)) & 0xff);
                }
                // create bytes that can be used to set the keep-alive settings on the underlying socket
                var outValue = BitConverter.GetBytes((int)0);

                // set the keep-alive settings on the underlying socket
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                // Turning keep-alive on alone keeps the system timings; this call sets time and
                // interval in ms, and a zero in either turns the probes off.
                socket.IOControl(IOControlCode.KeepAliveValues, inValueBytes, outValue);
            }
            catch (SocketException ex)
            {
                Console.WriteLine("Failed to set keep-alive: {0} {1}", ex.ErrorCode, ex);
                // Only SocketException is caught; any other exception, such as on a disposed
                // socket, still reaches the caller.
                return false;
            }
            return true;
        }
    }
}
