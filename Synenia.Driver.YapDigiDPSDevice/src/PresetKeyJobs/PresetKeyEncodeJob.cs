/*
 * Encodes one preset key record as a single comma-separated line written to the output stream. A
 * page or grid position left at zero is derived from the preset number, taking 50 presets per page
 * in rows of 10, and nonzero values are written as given.
 */
using System;
using System.IO;
using System.Text;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;


namespace PresetKeyJobs
{
    internal sealed class PresetKeyEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public PresetKeyEncodeJob(YapDigiAbstractDevice i) : base(i) { }

        // Methods (1) 
        public override void ProcessJob(YapDigiAbstractFile i, Stream o)
        {
            var file = i as YapDigiPresetKeyFile;

            int pageNumber = 0;
            int positionX = 0;
            int positionY = 0;

            if (file.PageNumber == 0)
            {
                // This is the ceiling of PresetNumber / 50, so preset 50 gives page 1 and preset
                // 57 gives page 2.
                pageNumber = (file.PresetNumber % 50 == 0) ? file.PresetNumber / 50 : (1 + (file.PresetNumber / 50));
            }
            else
            {
                pageNumber = file.PageNumber;
            }

            if (file.PositionX == 0)
            {
                // This gives the column from 1 to 10 in the row, so preset 57 gives 7 and preset
                // 50 gives 10 rather than 0.
                positionX = (file.PresetNumber % 10 == 0) ? 10 : file.PresetNumber % 10;
            }
            else
            {
                positionX = file.PositionX;
            }
            
            if (file.PositionY == 0)
            {
                // This gives the row in the page from pageNumber, whether derived or given. Preset
                // 57 on page 2 gives 1 + (56 - 50) / 10 = 1, and preset 50 on page 1 gives 1 + 49
                // / 10 = 5.
                positionY = 1 + ((((file.PresetNumber) - 1 - ((pageNumber - 1) * 50)) / 10));
            }
            else
            {
                positionY = file.PositionY;
            }

            String output = String.Empty;
            output += DateTime.Now.ToString("yyyyMMdd") + ",";
            output += ",";
            output += "0,";
            output += file.PresetNumber + ",";
            output += Convert.ToByte(file.FlagForDeleting) + ",";
            output += "0,";
            output += pageNumber + ",";
            output += positionX + ",";
            output += positionY + ",";
            output += (int)GetPresetStatusType(file.PresetStatus) + ",";
            output += (int)file.PresetColor + ",";
            output += file.PresetKeySwitch + ",";
            output += "0,";
            output += "0,";
            output += "1,";

            StreamWriter sw = new StreamWriter(o, System.Text.Encoding.GetEncoding((Int32)(this.Device.EncodingCharacters)));

            sw.WriteLine(output);
            // The writer is not closed here, so this flush is what moves the buffered line into o.
            sw.Flush();
        }
    }
}
