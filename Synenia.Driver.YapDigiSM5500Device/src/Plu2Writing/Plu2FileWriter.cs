using EncodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Plu2Writing
{
    /// <summary>
    /// Encodes a PLU2 record, mirroring Plu2FileReader's field widths and image-number rule.
    /// </summary>
    internal sealed class Plu2FileWriter : YapDigiSM5500AbstractEncodeJob
    {
        public Plu2FileWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
		/// Prepare a PLU file to be sent to the device.
		/// The file is analized and parsed here.
        /// 
        /// make_plu2_cmd
        /// 
        /// FROM YAP:
        /// - PLU number    4 digits (BCD)
        /// - Data size     2 bytes
        /// - Image number  4 digits (BCD)
        /// - Link Number   2 digits (BCD)
        /// - Item number   2 digits (BCD)
        /// - Currency      2 digits (BCD)
        /// - Name          256bytes (32chars) 82h startingbyte
        /// - HTML file     256bytes (80chars)
        /// - Video         256bytes (80chars)
        /// - Preset name   256bytes (33chars) condition "default"
        ///
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] data, ref int i)
        {
            YapDigiPLU2File plu = file as YapDigiPLU2File;

            int length_i = i;

            // PLU number
            // The firsts sended/received are the LSB
            byte[] d = IntToBCD(plu.PLUNumber, 4);
            data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];

            // skip length
            int skip_i = i;
            i += 2; // D0, D1

            // Image number
            if (this.Device.Firmware == "6.29.27-10" || this.Device.Specifications.HasValue("141C029", 1))
			{
				d = IntToBCD(plu.ImageNumber, 4);
				data[i++] = d[0]; data[i++] = d[1]; data[i++] = d[2]; data[i++] = d[3];
			}
			else
			{
				d = IntToBCD(plu.ImageNumber, 2);
				data[i++] = d[0]; data[i++] = d[1];
				
				i += 2; // Probably Item Number
			}
			

            // Skip Other Values
            // Probably...
            i += 2; // Quantity
            i += 2; // Message Number
            i += 2; // Set Value

            // Name
            // Requirement 1-16 characters. Then 32 bytes (space)
            string s = plu.Name;
            d = this.StringToBytes(s);
            int length = d.Length;
            // Text longer than the 32-byte slot is cut; shorter text leaves the rest of the slot
            // as the buffer holds it.
            for (int j = 0; j < 32; j++)
            {
                if (j < length)
                {
                    data[i++] = d[j];
                }
                else
                {
                    i++;
                }
            }

            // Html file name
            // Requirement 1-244 char. Then 244 bytes spaces
            string filename = System.IO.Path.GetFileName(plu.HTMLFile);
            d = this.StringToBytes(filename);
            length = d.Length;
            for (int j = 0; j < 80; j++)
            {
                if (j < length)
                {
                    data[i++] = d[j];
                }
                else
                {
                    i++;
                }
            }

            // Video file name
            // Requirement 1-244 char. Then 244 bytes spaces
            filename = System.IO.Path.GetFileName(plu.VideoFile);
            d = this.StringToBytes(filename);
            length = d.Length;
            for (int j = 0; j < 80; j++)
            {
                if (j < length)
                {
                    data[i++] = d[j];
                }
                else
                {
                    i++;
                }
            }

            // Preset name (Ex: default)
            // Requirement 1-32 characters, then 33 bytes space
            s = plu.PresetName;
            d = this.StringToBytes(s);
            length = d.Length;
            for (int j = 0; j < 33; j++)
            {
                if (j < length)
                {
                    data[i++] = d[j];
                }
                else
                {
                    i++;
                }
            }
            // Thirty-two trailing bytes are reserved and counted in the record length without
            // being written.
            i += 4;
            i += 4;
            i += 4;
            i += 4;
            i += 4;
            i += 4;
            i += 4;
            i += 4;

            // Skip length
            d = IntToHexBigEndian(i - length_i, 2);
            data[skip_i++] = d[0]; data[skip_i] = d[1];
        }
        
    }
}
