/*
 * Turns on TCP keep-alive for a socket and sets its idle time and probe interval by packing them
 * into one buffer for the keep-alive IOControl; returns false if a SocketException occurs.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Collections.Concurrent;
using System.IO.Compression;

namespace Synenia.Driver.YapFtpClient {
  public static class SocketExtensions {
    public static bool SetKeepAlive2(this Socket socket, ulong time, ulong interval) {
      try {
        // The on/off flag is 0 when either value is 0, so a zero turns keep-alive probing off.
        ulong[] keepAliveFields = {
          (time == 0) || (interval == 0) ? 0u : 1u,
          time,
          interval
        };

        byte[] values = new byte[3 * 4];

        // Writes each field as 4 little-endian bytes, so only the low 32 bits are kept: 5000
        // (0x1388) becomes 88 13 00 00.
        for (int i = 0; i < keepAliveFields.Length; ++i) {
          values[i * 4 + 3] = (byte)((keepAliveFields[i] >> 8 * 3) & 255);
          values[i * 4 + 2] = (byte)((keepAliveFields[i] >> 8 * 2) & 255);
          values[i * 4 + 1] = (byte)((keepAliveFields[i] >> 8 * 1) & 255);
          values[i * 4 + 0] = (byte)((keepAliveFields[i] >> 8 * 0) & 255);
        }

        byte[] optionOutVallue = BitConverter.GetBytes(0);

        socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
        socket.IOControl(IOControlCode.KeepAliveValues, values, optionOutVallue);

      } catch (SocketException e) {
        // Only SocketException is caught here; any other exception reaches the caller.
        Console.WriteLine("Failed to set keep-alive: {0} {1}", e.ErrorCode, e);
        return false;
      }
      return true;
    }
  }
}
