/*
 * Decodes one PLU record into a YapDigiPLU2File, walking one read index through fixed-width fields
 * in the order Plu2FileWriter writes them. The image number is four bytes wide only when the
 * device reports the matching firmware string or specification flag. Otherwise it is two bytes
 * followed by two skipped bytes, so both branches consume four bytes and every later field keeps
 * its offset. A read past the end of the buffer is caught and reported as a corrupted file.
 */
using System;
using DecodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Plu2Reading
{
    internal sealed class Plu2FileReader : YapDigiSM5500AbstractDecodeJob
    {
        public Plu2FileReader(YapDigiAbstractDevice device) : base(device)
        {
        }
        
        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiPLU2File file = new YapDigiPLU2File();

            int i = 0; // reader index
            try
            {
                // PLU number
                // first receiveds are the LSB
                byte[] d = new byte[4];
                d[0] = data[i++];
                d[1] = data[i++];
                d[2] = data[i++];
                d[3] = data[i++];
                file.PLUNumber = BCDToInt(d);
				
                // Data size
                int data_i = (data[i++] << 8) + data[i++];
				
                // Image number
                if (this.Device.Firmware == "6.29.27-10" || this.Device.Specifications.HasValue("141C029", 1))
				{
					// This condition must match the one in Plu2FileWriter, or the image number is
					// read with the wrong width.
					d = new byte[4];
					d[0] = data[i++];
					d[1] = data[i++];
					d[2] = data[i++];
					d[3] = data[i++];
					// ok! good alignment
					file.ImageNumber = BCDToInt(d);
				}
				else
				{
					d = new byte[2];
					d[0] = data[i++];
					d[1] = data[i++];
					file.ImageNumber = BCDToInt(d);
					
					// This keeps the branch at four bytes in total, like the four-byte image
					// number.
					i += 2; // Probably Item Number
				}
				

                // Skip Other Values
                // Probably...
				//--------------------
                i += 2; // 3E Quantity
                i += 2; // 99 Message Number
                i += 2; // 3E Set Value

                // Name
                // Requirement 1-16 characters. Then 32 bytes (space)
                string s = string.Empty;
                // After the six skipped bytes, the name starts at offset 16. The text fields that
                // follow take 32, 80, 80 and 33 bytes, so the record ends at offset 241.
                d = new byte[32];
                for (int j = 0; j < 32; j++)
                {
                    d[j] = data[i++];
                }
                s = BytesToString(d);
                // Only trailing zero bytes are removed; any other trailing padding, such as
                // spaces, stays in the text.
                file.Name = s.TrimEnd(new char[] { (char)0 });
                
                // Html file name
                // Requirement 1-244 char. Then 244 bytes spaces
                s = string.Empty;
                d = new byte[80];
                for (int j = 0; j < 80; j++)
                {
                    d[j] = data[i++];
                }
                s = BytesToString(d);
                file.HTMLFile = s.TrimEnd(new char[] { (char)0 });
                
                // Video file name
                // Requirement 1-244 char. Then 244 bytes spaces
                s = string.Empty;
                d = new byte[80];
                for (int j = 0; j < 80; j++)
                {
                    d[j] = data[i++];
                }
                s = BytesToString(d);
                file.VideoFile = s.TrimEnd(new char[] { (char)0 });
                
                // Preset name (Ex: default)
                // Requirement 1-32 characters, then 33 bytes space
                s = string.Empty;
                d = new byte[33];
                for (int j = 0; j < 33; j++)
                {
                    d[j] = data[i++];
                }
                s = BytesToString(d);
                file.PresetName = s.TrimEnd(new char[] { (char)0 });


            }
            catch (Exception ex)
            {
                // Earlier fields stay filled in, and i shows how far the read got.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
