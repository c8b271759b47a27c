/*
 * Builds command frames for a device link: one command byte, one file-type byte, then optionally
 * four record-number bytes. The buffer overloads write at index i and advance it, so callers can
 * append a frame into a larger buffer; the array overloads allocate exactly the frame size.
 */
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice
{
    public class DigiSmTcpEncoder
	{
		public byte[] EncodeCommand(YapTcpCommandTypes command, YapDigiSMTCPSupportedFileTypes fileType)
		{
			var bytesToSend = new byte[2];
			var i = 0;
			EncodeCommandToBuffer(ref bytesToSend, ref i, command, fileType);
			return bytesToSend;
		}

		public void EncodeCommandToBuffer(ref byte[] sendBuffer, ref int i, YapTcpCommandTypes command, YapDigiSMTCPSupportedFileTypes fileType)
		{
			// Each enum is cast to one byte, so only its low eight bits are sent.
			sendBuffer[i++] = (byte) command;
			sendBuffer[i++] = (byte) fileType;
		}

        public byte[] EncodeCommand(YapTcpCommandTypes command, YapDigiSMTCPSupportedFileTypes fileType, long recordNumber)
        {
            // Two header bytes plus four record-number bytes; i ends at 6.
            var bytesToSend = new byte[6];
			var i = 0;
			EncodeCommandToBuffer(ref bytesToSend, ref i, command, fileType, recordNumber);
			return bytesToSend;
        }

		public void EncodeCommandToBuffer(ref byte[] sendBuffer, ref int i, YapTcpCommandTypes command, YapDigiSMTCPSupportedFileTypes fileType, long recordNumber)
		{
			EncodeCommandToBuffer(ref sendBuffer, ref i, command, fileType);
			// The header is written first, so these four bytes land at offsets i+2 to i+5 of the
			// original index.
			var bytes = Driver.EncodeHelper.LongToBCD(recordNumber,4);
			sendBuffer[i++] = bytes[0];
			sendBuffer[i++] = bytes[1];
			sendBuffer[i++] = bytes[2];
			sendBuffer[i++] = bytes[3];
		}
    }
}
