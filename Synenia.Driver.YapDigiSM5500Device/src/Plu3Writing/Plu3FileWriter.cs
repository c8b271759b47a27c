/*
 * Encodes a YapDigiPLU3File into the caller's buffer at position i, in the layout Plu3FileReader
 * decodes: BCD PLU number, a two-byte length, a status byte, a zero byte and up to four name
 * lines. The length slot is skipped at first and filled in at the end, once i - length_i gives the
 * size of the whole record. Because i is passed by ref, it points just past this record on return.
 * Before writing, each name-line flag is cleared when its list has no non-empty text, so the
 * status byte matches the lines actually written. Within each line, entries are packed into a
 * 412-byte budget tracked by count.
 */
using System.Linq;
using EncodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Plu3Writing
{
	internal sealed class Plu3FileWriter : YapDigiSM5500AbstractEncodeJob
	{
		public Plu3FileWriter(YapDigiAbstractDevice device) : base(device)
		{
		}

		
		/// <summary>
		/// Prepare a PLU3 file to be sent to the device.
		/// The file is analized and parsed here.
		/// 
		/// FROM YAP:
        /// - PLU number    4 digits (BCD)
        /// - Data size     2 bytes
		/// - not clear     1 byte
        /// - Name line 1   412 bytes FontSize (char) + Start code (char) + Length (char) + Data
        /// - Name line 2   412 bytes FontSize (char) + Start code (char) + Length (char) + Data
        /// - Name line 3   412 bytes FontSize (char) + Start code (char) + Length (char) + Data
        /// - Name line 4   412 bytes FontSize (char) + Start code (char) + Length (char) + Data
		/// </summary>
        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] data, ref int i)
		{
			YapDigiPLU3File plu = file as YapDigiPLU3File;

            // This marks the start of the record, and the length written at the end is measured
            // from here.
            int length_i = i;
			
            // PLU number
            // The firsts sended/received are the LSB
            byte[] d = IntToBCD(plu.PLUNumber, 4);
            data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];
			
            // Skip length
            int skip_i = i;
            // These two bytes hold the record length and are overwritten at the end.
            i++; i++; // D0, D1
			
			YapPlu3StatusTypes status = plu.Status;
			// Without this step, a flagged list whose texts are all empty would emit only the 12
			// terminator, and the reader would take that byte as a font size.
			if ((status & YapPlu3StatusTypes.NameLine1) == YapPlu3StatusTypes.NameLine1 && !plu.Names1.Any(n => n.Text != string.Empty))
				status &= ~YapPlu3StatusTypes.NameLine1;
			if ((status & YapPlu3StatusTypes.NameLine2) == YapPlu3StatusTypes.NameLine2 && !plu.Names2.Any(n => n.Text != string.Empty))
				status &= ~YapPlu3StatusTypes.NameLine2;
			if ((status & YapPlu3StatusTypes.NameLine3) == YapPlu3StatusTypes.NameLine3 && !plu.Names3.Any(n => n.Text != string.Empty))
				status &= ~YapPlu3StatusTypes.NameLine3;
			if ((status & YapPlu3StatusTypes.NameLine4) == YapPlu3StatusTypes.NameLine4 && !plu.Names4.Any(n => n.Text != string.Empty))
				status &= ~YapPlu3StatusTypes.NameLine4;
			data[i++] = (byte)status; // 0x0F con "01 02 03 04" / 0x01 con "01" / 0x03 con "01 02"
            // This zero byte matches the padding byte that Plu3FileReader skips.
            data[i++] = 0;
			
            if ((status & YapPlu3StatusTypes.NameLine1) == YapPlu3StatusTypes.NameLine1)
			{
                // Maximum length is 412 bytes, do not overwrite

                int count = 412;
				int namesLength = plu.Names1.Count;
				if (namesLength > 0)
				{
					for (int z = 0; z < namesLength; z++)
					{
						YapDigiDeviceString str = plu.Names1[z];
						if (str.Text != string.Empty)
						{
							string s = str.Text;
							d = this.StringToBytes(s);
							int j = d.Length;

                            // count below 412 means an entry has already been written on this
                            // line, so a 13 separates it from the new one. The first non-empty
                            // entry gets no separator, and empty entries write nothing at all.
                            if (count < 412)
                            {
                                data[i++] = 13;
                                count --;
                            }
                            data[i++] = (byte)this.GetFontSize(str.FontSize);
                            count--;
                            // The length travels in a single byte, so longer text is cut to 255
                            // bytes.
                            if (j > 255)
                            {
                                j = 255;
                            }
                            // count has already paid for the font byte, and count - 1 leaves
                            // exactly one byte for the length. For example, with count 10 and 20
                            // text bytes, j becomes 9 and count ends at 0.
                            if (j > count)
                            {
                                j = count - 1;
                            }
                            data[i++] = (byte) (j); // length (required)
                            count--;
                            for (int x = 0; x < j; x++, count--)
							{
								data[i++] = d[x];
							}
						}

                        // Fewer than four bytes cannot hold another separator, font byte, length
                        // byte and at least one text byte, so the line stops here even if entries
                        // remain.
                        if (count < 4)
                            break;
					}
				
				    // The 12 terminator is written after the loop and is not charged against the
				    // 412-byte budget. Plu3FileReader looks for it to end the line.
				    data[i++] = 12; // from emulation
				}				
			}
			if ((status & YapPlu3StatusTypes.NameLine2) == YapPlu3StatusTypes.NameLine2)
			{
                // Maximum length is 412 bytes, do not overwrite

                int count = 412;
				int namesLength = plu.Names2.Count;
				if (namesLength > 0)
				{
					for (int z = 0; z < namesLength; z++)
					{
						YapDigiDeviceString str = plu.Names2[z];
						if (str.Text != string.Empty)
						{
							string s = str.Text;
							d = this.StringToBytes(s);
							int j = d.Length;

                            if (count < 412)
                            {
                                data[i++] = 13;
                                count--;
                            }
                            data[i++] = (byte)this.GetFontSize(str.FontSize);
                            count--;
                            if (j > 255)
                            {
                                j = 255;
                            }
                            if (j > count)
                            {
                                j = count - 1;
                            }
                            data[i++] = (byte)(j); // length (required)
                            count--;
                            for (int x = 0; x < j; x++, count--)
							{
								data[i++] = d[x];
							}
						}

                        if (count < 4)
                            break;
					}

                    data[i++] = 12; // from emulation
				}				
			}
			if ((status & YapPlu3StatusTypes.NameLine3) == YapPlu3StatusTypes.NameLine3)
			{
                // Maximum length is 412 bytes, do not overwrite

                int count = 412;
				int namesLength = plu.Names3.Count;
				if (namesLength > 0)
				{
      				for (int z = 0; z < namesLength; z++)
					{
						YapDigiDeviceString str = plu.Names3[z];
						if (str.Text != string.Empty)
						{
							string s = str.Text;
							d = this.StringToBytes(s);
							int j = d.Length;

                            if (count < 412)
                            {
                                data[i++] = 13;
                                count--;
                            }
                            data[i++] = (byte)this.GetFontSize(str.FontSize);
                            count--;
                            if (j > 255)
                            {
                                j = 255;
                            }
                            if (j > count)
                            {
                                j = count - 1;
                            }
                            data[i++] = (byte)(j); // length (required)
                            count--;
                            for (int x = 0; x < j; x++, count--)
							{
								data[i++] = d[x];
							}
						}

                        if (count < 4)
                            break;
					}

                    data[i++] = 12; // from emulation
				}				
			}
			if ((status & YapPlu3StatusTypes.NameLine4) == YapPlu3StatusTypes.NameLine4)
			{
                // Maximum length is 412 bytes, do not overwrite

                int count = 412;
				int namesLength = plu.Names4.Count;
				if (namesLength > 0)
				{
					for (int z = 0; z < namesLength; z++)
					{
						YapDigiDeviceString str = plu.Names4[z];
						if (str.Text != string.Empty)
						{
							string s = str.Text;
							d = this.StringToBytes(s);
							int j = d.Length;

                            if (count < 412)
                            {
                                data[i++] = 13;
                                count--;
                            }
                            data[i++] = (byte)this.GetFontSize(str.FontSize);
                            count--;
                            if (j > 255)
                            {
                                j = 255;
                            }
                            if (j > count)
                            {
                                j = count - 1;
                            }
                            data[i++] = (byte)(j); // length (required)
                            count--;
                            for (int x = 0; x < j; x++, count--)
							{
								data[i++] = d[x];
							}
						}

                        if (count < 4)
                            break;
                    }

                    data[i++] = 12; // from emulation
                }
			}
            
			// Skip length
			d = IntToHexBigEndian(i - length_i, 2);
			data[skip_i++] = d[0]; data[skip_i] = d[1];
		}


	}
}
