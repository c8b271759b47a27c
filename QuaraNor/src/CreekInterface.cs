/*
 * Talks to a remote bridge over TCP in place of the native library. Each call builds a TlvBatch
 * request tagged with a packet type, ExchangePacket sends it as a length-prefixed frame and reads
 * back one reply frame, and the result code is taken from the reply. Connect must run before any
 * exchange because client starts null; Close drops the socket and can be called again.
 */
using System;
using System.Net.Sockets;
using System.Net;

namespace QuaraNor
{
    class CreekInterface
    {
        private TcpClient client = null;

        /// <summary>
        /// A frame is a 4-byte length in the machine's byte order (from BitConverter) followed by
        /// the TLV bytes; one request is written and exactly one reply is read, blocking until it
        /// arrives or the receive timeout set in Connect expires.
        /// </summary>
        private PosProtocol.TlvBatch ExchangePacket(PosProtocol.TlvBatch request)
        {
            byte[] buf = request.GetOutputBuffer();
            byte[] length = BitConverter.GetBytes((UInt32)buf.Length);

            client.Client.Send(length);
            client.Client.Send(buf);

            byte[] pp_length = BitConverter.GetBytes((UInt32)0);
            int header_received = 0;
            // Receive may return fewer bytes than asked, so the header and the body are each read
            // in a loop; a return of 0 means the peer closed the connection.
            while (header_received < pp_length.Length)
            {
                int chunk = client.Client.Receive(pp_length, header_received, pp_length.Length - header_received, SocketFlags.None);
                if (chunk == 0)
                    throw new PosProtocol.PosCommException("Połączenie zostało przerwane");
                header_received += chunk;
            }
            int pp_len = BitConverter.ToInt32(pp_length, 0);
            // The header is read as signed, so a length above Int32.MaxValue comes out negative
            // and is rejected before allocation; a length of 0 skips the body loop.
            if (pp_len < 0)
                throw new PosProtocol.PosCommException("Nieprawidłowa długość pakietu");
            byte[] pp = new byte[pp_len];
            int received = 0;
            while (received < pp.Length)
            {
                int chunk = client.Client.Receive(pp, received, pp.Length - received, SocketFlags.None);
                if (chunk == 0)
                    throw new PosProtocol.PosCommException("Połączenie zostało przerwane");
                received += chunk;
            }

            return new PosProtocol.TlvBatch(pp);
        }

        /// <summary>
        /// timeout is in seconds and applies only to receives, so 30 gives a 30000 ms
        /// ReceiveTimeout; a previously connected client is closed first, and only IPv4 is used.
        /// </summary>
        public void Connect(IPEndPoint endpoint, int timeout)
        {
            if (client != null && client.Connected)
                client.Close();

            client = new TcpClient(AddressFamily.InterNetwork);
            client.Client.ReceiveTimeout = timeout * 1000;
            client.Connect(endpoint);
        }

        public void Close()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }

        /// <summary>
        /// Sends the application id and returns the reply's result code, or POS_RC__ERROR when that
        /// tag is absent; tid is filled from the reply's application-id tag, or an empty string
        /// when it is missing.
        /// </summary>
        public uint ConnectionTest(UInt32 application, ref string tid)
        {
            PosProtocol.TlvBatch request = new PosProtocol.TlvBatch();
            request.Add((UInt16)PosProtocol.POS_TAG.PACKET_TYPE, (Int32)PosProtocol.POS_PACKET_TYPE.CONNECTION_TEST, null, true);
            request.Add((UInt16)PosProtocol.POS_TAG.TLV_TAG_APPLICATION_ID, (Int32)application, null, true);

            PosProtocol.TlvBatch response = ExchangePacket(request);

            tid = response.GetItemAsString((int)PosProtocol.POS_TAG.TLV_TAG_APPLICATION_ID, 1, false, "");
            return (uint)response.GetItemAsInt((int)PosProtocol.POS_TAG.TLV_TAG_RESULT_CODE, 1, false, (int)PosProtocol.POS_RESULT_CODE.POS_RC__ERROR);
        }

        /// <summary>
        /// response_code falls back to 0 and the result to POS_RC__ERROR when the reply lacks those
        /// tags; the graphics call below follows the same pattern.
        /// </summary>
        public uint UtaAppPrintReceipt(string formatted_text, ref int response_code, uint flags)
        {
            PosProtocol.TlvBatch request = new PosProtocol.TlvBatch();
            request.Add((UInt16)PosProtocol.POS_TAG.PACKET_TYPE, (Int32)PosProtocol.POS_PACKET_TYPE.UTA_APP_PRINT_RECEIPT, null, true);
            request.Add((UInt16)PosProtocol.POS_TAG.PP__FORM_TEXT, formatted_text, true);
            request.Add((UInt16)PosProtocol.POS_TAG.TLV_TAG_FLAGS, (Int32)flags, null, true);
            PosProtocol.TlvBatch response = ExchangePacket(request);

            response_code = response.GetItemAsInt((int)PosProtocol.POS_TAG.TLV_TAG_RESPONSE_CODE, 1, false, 0);
            return (uint)response.GetItemAsInt((int)PosProtocol.POS_TAG.TLV_TAG_RESULT_CODE, 1, false, (int)PosProtocol.POS_RESULT_CODE.POS_RC__ERROR);
        }

        public uint UtaAppLoadGraphics(byte[] graphics, uint width, uint height, ref int response_code, uint flags)
        {
            PosProtocol.TlvBatch request = new PosProtocol.TlvBatch();
            request.Add((UInt16)PosProtocol.POS_TAG.PACKET_TYPE, (Int32)PosProtocol.POS_PACKET_TYPE.UTA_APP_LOAD_GRAPHICS, null, true);
            request.Add((UInt16)PosProtocol.POS_TAG.UTA_GRAPHIC_DATA, graphics, true);
            request.Add((UInt16)PosProtocol.POS_TAG.UTA_GRAPHIC_WIDTH, (Int32)width, null, true);
            request.Add((UInt16)PosProtocol.POS_TAG.UTA_GRAPHIC_HEIGHT, (Int32)height, null, true);
            request.Add((UInt16)PosProtocol.POS_TAG.TLV_TAG_FLAGS, (Int32)flags, null, true);
            PosProtocol.TlvBatch response = ExchangePacket(request);

            response_code = response.GetItemAsInt((int)PosProtocol.POS_TAG.TLV_TAG_RESPONSE_CODE, 1, false, 0);
            return (uint)response.GetItemAsInt((int)PosProtocol.POS_TAG.TLV_TAG_RESULT_CODE, 1, false, (int)PosProtocol.POS_RESULT_CODE.POS_RC__ERROR);
        }
    }
}
