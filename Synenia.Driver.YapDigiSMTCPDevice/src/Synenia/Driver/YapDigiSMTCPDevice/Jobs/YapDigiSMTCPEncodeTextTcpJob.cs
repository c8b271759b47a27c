/*
 * Writes one text record for the device into the caller's buffer, starting at i and leaving i just
 * past the record. It writes the BCD text number, reserves two bytes for the record length and
 * writes the label in the byte order the device type needs. Each non-empty text segment then
 * follows as a font byte, a length byte and its encoded bytes. Segments after the first are
 * preceded by 13 and the list ends with 12. Last, the reserved bytes get the size of the whole
 * record, which is only known once everything else is written.
 */
using System;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	sealed class YapDigiSMTCPEncodeTextTcpJob : YapDigiSMTCPAbstractEncodeJob
	{
		#region							Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPEncodeTextTcpJob"/> class.
		/// </summary>
		/// <param name="device">The device.</param>
		public YapDigiSMTCPEncodeTextTcpJob(YapDigiAbstractDevice device)
			: base(device)
		{
		}

		#endregion						Constructors


		#region							Methods

		/// <summary>
		/// Processes the job.
		/// </summary>
		/// <param name="supportedFile">The  supported file.</param>
		/// <param name="buffer">The buffer.</param>
		/// <param name="i">The relative start iterator.</param>
		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref Byte[] buffer, ref Int32 i)
		{
			YapDigiTextFile textFile = supportedFile as YapDigiTextFile;

			// Start of the record; the stored length is i - id_0, so it covers the header as well
			// as the text.
			Int32 id_0 = i;

			// text number					0000 ... 9999
			Byte[] bytesTextNumber = EncodeHelper.IntToBCD(textFile.TextNumber, 4);
			buffer[i++] = bytesTextNumber[0];
			buffer[i++] = bytesTextNumber[1];
			buffer[i++] = bytesTextNumber[2];
			buffer[i++] = bytesTextNumber[3];

			// text length
			Int32 id_length = i;
			// These two bytes are filled in at the end, once the record size is known.
			i += 1; // byte_1 = 0x00
			i += 1; // byte_2 = 0x00

			// label							0 ... FF
			if (textFile.TextLabelNumber != YapLabelTypes.Nope)
			{
                if (base.Device.DeviceType == "SM5500" || base.Device.DeviceType == "SM780")
                {
                    bytesTextNumber = EncodeHelper.IntToHexBigEndian((Int32)GetLabelType(textFile.TextLabelNumber), 2);
                }
                else
                {
                    bytesTextNumber = EncodeHelper.IntToHexLittleEndian((Int32)GetLabelType(textFile.TextLabelNumber), 2);
                }
				buffer[i++] = bytesTextNumber[0];
				buffer[i++] = bytesTextNumber[1];
			}
			else
			{
				// Without a label the two label bytes are skipped and left as they already are in
				// the buffer.
				i += 2;
			}

			//END BASE
			Int32 constSize = 4119;

			// text
			Int32 textSectionCount = textFile.TextNames.Count;
			Boolean written = false;

			// constSize is a byte budget for the text part, lowered by one for each byte written;
			// the loop stops once fewer than four bytes remain.
			if (textSectionCount > 0)
			{
				for (Int32 id = 0; id < textSectionCount; id++)
				{
					YapDigiDeviceString text = textFile.TextNames[id];
					// Empty segments write nothing, not even a separator.
					if (text.Text != String.Empty)
					{
						bytesTextNumber = EncodeHelper.StringToBytes(text.Text, base.CharacterEncoding);
						Int32 textLength = bytesTextNumber.Length;

						// Segments after the first written one are preceded by 13 as a separator.
						if (written)
						{
							buffer[i++] = (Byte)13;
							constSize--;
						}

						Int32 checkFontSize = 64;
						if (base.Device.DeviceType == "SM5500" || base.Device.DeviceType == "SM780")
						{
							// SM5500 and SM780 take the font size plus 64; other models take the
							// bare size, and the decoder removes the 64 again.
							checkFontSize += (Int32)GetFontSize(text.FontSize);
						}
						else
						{
							checkFontSize = (Int32)GetFontSize(text.FontSize);
						}
						buffer[i++] = (Byte) checkFontSize;
						written = true;
						constSize--;

						// The length has to fit one byte, so text past 255 bytes is cut off.
						if (textLength > 255)
							textLength = 255;

						// Text is also shortened so it stays one byte under the remaining budget.
						if (textLength > constSize)
						{
							textLength = constSize - 1;
						}

						buffer[i++] = (Byte)textLength;
						constSize--;

						for (Int32 y = 0; y < textLength; y++)
						{
							buffer[i++] = bytesTextNumber[y];
							constSize--;
						}
					}

					if (constSize < (3 + 1))
					{
						break;
					}
				} // for

				// The terminator is written whenever the list has entries, even if every entry was
				// empty.
				buffer[i++] = (Byte)12;
			}
			//END Text

			// update text length
			bytesTextNumber = EncodeHelper.IntToHexBigEndian((i - id_0), 2);
			// Example: a text number, a label and one two-byte segment give 4 + 2 + 2 + 1 + 1 + 2
			// + 1 = 13, stored big-endian as 0x00 0x0D.
			buffer[id_length++] = bytesTextNumber[0];
			buffer[id_length] = bytesTextNumber[1];
		} // void ProcessJob()

		#endregion						Methods
	} // class YapDigiSMTCPEncodeTextTcpJob
} // namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
