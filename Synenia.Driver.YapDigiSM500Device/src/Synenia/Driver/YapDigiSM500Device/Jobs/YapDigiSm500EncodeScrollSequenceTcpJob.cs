/*
 * Encodes a scroll sequence file into the buffer starting at i, and moves i past the bytes it
 * writes. The record is a four-byte BCD sequence number, then a two-byte length that is filled in
 * last, then exactly three five-byte scroll text entries. The scroll and display bytes of each
 * entry depend on whether the device type is SM5500.
 */
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSM500Device.Jobs
{
    internal sealed class YapDigiSm500EncodeScrollSequenceTcpJob : YapDigiSM500AbstractEncodeJob
    {
        public YapDigiSm500EncodeScrollSequenceTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            YapDigiScrollSequenceFile scrollSequence = supportedFile as YapDigiScrollSequenceFile;

            // The start is kept so the length can be measured from here, which counts the number
            // and length bytes too, e.g. 4 + 2 + 3 × 5 = 21.
            int startOffset = i;
            
            // Scroll sequence number
            byte[] b = EncodeHelper.IntToBCD(scrollSequence.ScrollSequenceNumber, 4);
            buffer[i++] = b[0];
            buffer[i++] = b[1];
            buffer[i++] = b[2];
            buffer[i++] = b[3];

            // Length (placeholder)
            int lengthOffset = i;
            // These two bytes are skipped now and filled in at the end, once the record's size is
            // known.
            i++;
            i++;

            // Scroll texts (yield 3 scroll text events)
            int missingScrollTexts = 3 - scrollSequence.ScrollTexts.Count;

            // This pads the file's own list with default entries, so the caller's object is
            // changed; a list longer than three is cut to its first three entries below.
            if (missingScrollTexts > 0)
            {
                for (int j = 0; j < missingScrollTexts; j++)
                {
                    scrollSequence.ScrollTexts.Add(new YapDigiScrollText());    
                }                
            }

            // Each entry is five bytes: message group, file, scroll mode, display mask, speed.
            for (int j = 0; j < 3; j++)
            {
                buffer[i++] = (byte)scrollSequence.ScrollTexts[j].MessageGroup;
                buffer[i++] = (byte)scrollSequence.ScrollTexts[j].File;

                // For SM5500, scroll value 1 becomes 0, 4 becomes 2, and any other value becomes
                // 1.
                if (Device.DeviceType == "SM5500")
                {
                    if ((byte)scrollSequence.ScrollTexts[j].Scroll == 1)
                    {
                        buffer[i++] = 0; // immediate    
                    }
                    else if ((byte)scrollSequence.ScrollTexts[j].Scroll == 4)
                    {
                        buffer[i++] = 2; // shift
                    }
                    else
                    {
                        buffer[i++] = 1; // scroll    
                    }
                }
                else
                {
                    // Other devices swap two values: 4 is sent as 1 and 3 as 2, while any other
                    // value passes through unchanged, e.g. 2 stays 2.
                    if ((byte) scrollSequence.ScrollTexts[j].Scroll == 4)
                    {
                        buffer[i++] = 1;
                    }
                    else if ((byte) scrollSequence.ScrollTexts[j].Scroll == 3)
                    {
                        buffer[i++] = 2;
                    }
                    else
                    {
                        buffer[i++] = (byte)scrollSequence.ScrollTexts[j].Scroll;    
                    }
                        
                }
                
                // SM5500 takes the entry's own display value; other devices get a mask chosen from
                // the scroll value.
                if (Device.DeviceType == "SM5500")
                {
                    buffer[i++] = (byte)scrollSequence.ScrollTexts[j].Display;
                }
                else
                {
                    if ((byte)scrollSequence.ScrollTexts[j].Scroll == 4)
                        // scroll only mask on id 4 (Up shift of a blank screen)
                    {
                        buffer[i++] = 0;
                    }
                    else
                    { // mask on the two upper lines
                        buffer[i++] = 1;
                    }    
                }
                
                buffer[i++] = (byte)scrollSequence.ScrollTexts[j].Speed;
            }

            // Length field
            b = EncodeHelper.IntToHexBigEndian(i - startOffset, 2);
            buffer[lengthOffset++] = b[0];
            buffer[lengthOffset] = b[1];
        }
    }
}
