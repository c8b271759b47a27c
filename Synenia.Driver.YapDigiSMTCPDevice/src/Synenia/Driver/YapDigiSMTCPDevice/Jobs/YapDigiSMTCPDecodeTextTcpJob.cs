/*
 * Parses one text record read from the device into a YapDigiTextFile. The record holds a four-byte
 * BCD text number, a two-byte big-endian record length and a two-byte label whose byte order
 * depends on the device type. A run of text segments follows, each a font byte, a length byte and
 * that many encoded bytes, then one more byte that is 12 after the last segment. Any read past the
 * end of the array or failed conversion is caught, and the record is returned marked as corrupted.
 */
using System;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	sealed class YapDigiSMTCPDecodeTextTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		#region							Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPDecodeTextTcpJob"/> class.
		/// </summary>
		/// <param name="device">The device.</param>
		public YapDigiSMTCPDecodeTextTcpJob(YapDigiAbstractDevice device)
			: base(device)
		{
		}

		#endregion						Constructors


		#region							Methods

		/// <summary>
		/// Processes the job.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <returns>Instance of an object</returns>
		public override YapDigiAbstractFile ProcessJob(Byte[] bytes)
		{
			YapDigiTextFile result = new YapDigiTextFile();

			Int32 i = 0;

			try
			{
				// get text number
				Byte[] bytesTextNumber = new Byte[4];
				bytesTextNumber[0] = bytes[i++];
				bytesTextNumber[1] = bytes[i++];
				bytesTextNumber[2] = bytes[i++];
				bytesTextNumber[3] = bytes[i++];

				result.TextNumber = EncodeHelper.BCDToInt(bytesTextNumber);

				// get record length
				Int32 maxSize = (bytes[i++] << 8) + bytes[i++];

				// get label type
				Byte[] bytesSpTxt = new Byte[2];
				bytesSpTxt[0] = bytes[i++];
				bytesSpTxt[1] = bytes[i++];
				Int32 labelSize = 0;

				// byte order depends on the device type
                if (base.Device.DeviceType == "SM5500" || base.Device.DeviceType == "SM780")
                {
                    // SM5500 and SM780 send the label high byte first; other models send it low
                    // byte first, the same choice the encoder makes.
                    labelSize = EncodeHelper.HexBigEndianToInt(bytesSpTxt);
                }
                else
                {
                    labelSize = EncodeHelper.HexLittleEndianToInt(bytesSpTxt);
                }

				// A label value of zero means no label, so TextLabelNumber keeps its default.
				if (labelSize > 0)
				{
					result.TextLabelNumber = GetLabelType((YapDigiSMTCPLabelTypes)labelSize);
				}

				// get text
				while (i < (maxSize - 1))
				{
					// Each pass reads one segment; the loop ends at the 12 terminator or once the
					// offset, counted from the start of the array, reaches one byte short of the
					// record length.
					YapDigiDeviceString textString = new YapDigiDeviceString();

					String temp = String.Empty;

					Byte fontFlag = bytes[i++];
                    // Flags above 0x3F have 0x40 taken off, since the encoder adds 64 to the font
                    // size for SM5500 and SM780; for example 0x42 becomes 2.
                    if (fontFlag > 0x3f)
                        fontFlag -= 0x40;

					textString.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes)fontFlag);

					// A single length byte limits a segment to 255 text bytes.
					Byte size = bytes[i++];
					Byte[] bytesSpCmd = new Byte[size];

					for (Int32 id = 0; id < size; id++)
					{
						bytesSpCmd[id] = bytes[i++];
					}
					temp = EncodeHelper.BytesToString(bytesSpCmd, base.CharacterEncoding);

					textString.Text = temp;
					result.TextNames.Add(textString);
					// The byte after the text is 12 at the end of the record; any other value,
					// which the encoder writes as 13, only separates segments.
					if (bytes[i++] == (Byte)12)
					{
						break;
					}
				} // while
			}
			catch (Exception ex)
			{
				result.IsCorrupted = true;
				// The message holds the offset reached when the exception was thrown, showing
				// where reading stopped.
				result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}

			return result;
		} // function ProcessJob()

		#endregion						Methods
	} // class YapDigiSMTCPDecodeTextTcpJob
} // namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
