/*
 * Decodes a PLU3 record into a YapDigiPLU3File: a BCD PLU number, a two-byte record size, a status
 * byte whose flags say which of four name lines follow, and a padding byte. Each flagged line is
 * then read as a run of entries. An entry is a font-size byte, a length byte, that many text bytes
 * and a separator, where 0x0C ends the line and any other value (Plu3FileWriter writes 13) means
 * another entry follows. No new entry starts once i reaches dataSize - 1.
 */
using System;
using DecodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Plu3Reading
{
	internal sealed class Plu3FileReader : YapDigiSM5500AbstractDecodeJob
	{
		public Plu3FileReader(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] data)
		{
			YapDigiPLU3File file = new YapDigiPLU3File();

			int i = 0;
			try
			{
				byte[] d;

				// PLU number
				d = new byte[4];
				d[0] = data[i++];
				d[1] = data[i++];
				d[2] = data[i++];
				d[3] = data[i++];
				file.PLUNumber = this.BCDToInt(d);

				// Skip data size
				int dataSize = ((data[i++] << 8) + data[i++]);


				// Skip other values
				file.Status = (YapPlu3StatusTypes)data[i++];
				// Name data therefore begins at offset 8.
				i++; // Padding 0x00


				// Requested lines            
				if ((file.Status & YapPlu3StatusTypes.NameLine1) == YapPlu3StatusTypes.NameLine1)
				{
					while (true)
					{
						// dataSize counts the whole record from the PLU number on, matching i,
						// which starts at zero for the record.
						if ((i < dataSize - 1) == false)
						{
							break;
						}

						YapDigiDeviceString str = new YapDigiDeviceString();
						string s = string.Empty;
						
						str.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)data[i++]);
						
						// A zero length gives an empty entry. A length beyond the buffer throws
						// and marks the file corrupted.
						byte length = data[i++];
						d = new byte[length];
						for (int z = 0; z < length; z++)
						{
							d[z] = data[i++];
						}
						s = this.BytesToString(d);
						
						str.Text = s;

						file.Names1.Add(str);

						// For example, entries "A" and "B" arrive as font, 1, 'A', 13, font, 1,
						// 'B', 12. The 13 loops back to read the next font byte, and the 12 ends
						// the line.
						if (data[i++] == 0x0C)
						{
							break;
						}
					}
				}
				// Name lines are read in order and only when their flag is set, so the next
				// flagged line starts right after the previous terminator.
				if ((file.Status & YapPlu3StatusTypes.NameLine2) == YapPlu3StatusTypes.NameLine2)
				{
					while (true)
					{
						if ((i < dataSize - 1) == false)
						{
							break;
						}

						YapDigiDeviceString str = new YapDigiDeviceString();
						string s = string.Empty;
						
						str.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)data[i++]);
						
						byte length = data[i++];
						d = new byte[length];
						for (int z = 0; z < length; z++)
						{
							d[z] = data[i++];
						}
						s = this.BytesToString(d);
						
						str.Text = s;
						
						file.Names2.Add(str);
						
						if (data[i++] == 0x0C)
						{
							break;
						}
					}
				}
				if ((file.Status & YapPlu3StatusTypes.NameLine3) == YapPlu3StatusTypes.NameLine3)
				{
					while (true)
					{
						if ((i < dataSize - 1) == false)
						{
							break;
						}

						YapDigiDeviceString str = new YapDigiDeviceString();
						string s = string.Empty;
						
						str.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)data[i++]);
						
						byte length = data[i++];
						d = new byte[length];
						for (int z = 0; z < length; z++)
						{
							d[z] = data[i++];
						}
						s = this.BytesToString(d);
						
						str.Text = s;
						
						file.Names3.Add(str);
						
						if (data[i++] == 0x0C)
						{
							break;
						}
					}
				}
				if ((file.Status & YapPlu3StatusTypes.NameLine4) == YapPlu3StatusTypes.NameLine4)
				{
					while (true)
					{
						if ((i < dataSize - 1) == false)
						{
							break;
						}

						YapDigiDeviceString str = new YapDigiDeviceString();
						string s = string.Empty;
						
						str.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)data[i++]);
						
						byte length = data[i++];
						d = new byte[length];
						for (int z = 0; z < length; z++)
						{
							d[z] = data[i++];
						}
						s = this.BytesToString(d);
						
						str.Text = s;
						
						file.Names4.Add(str);
						
						if (data[i++] == 0x0C)
						{
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				file.IsCorrupted = true;
				file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}

			return file;
		}
	}
}
