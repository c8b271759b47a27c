/*
 * Writes one preset key record as a single comma-separated line in the device's code page. Page, X
 * and Y values of zero are replaced by positions worked out from the preset number, using 50 keys
 * per page in rows of 10. The field positions are the ones PresetKeyImportJob reads back.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;

namespace PresetKeyEncoding
{
    /// <summary>
    /// Konvertor YAP 005D Preset &amp; Key souboru do pozadovaneho formatu
    /// </summary>
    sealed class PresetKeyExportJob : Dps5600EncodeJobBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PresetKeyExportJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiPresetKeyFile plu = file as YapDigiPresetKeyFile;

            string ban = string.Empty;

            ban += DateTime.Now.ToString("yyyyMMdd") + ",";
            ban += ",";

            ban += "0,"; // DstFile, kam soubor odeslat - nepotrebuji to
            ban += plu.PresetNumber + ",";
            ban += Convert.ToByte(plu.FlagForDeleting) + ",";
            ban += "0,";

            int pagenumber = 0;
            int posx = 0;
            int posy = 0;
            if (plu.PageNumber == 0)
            {
                // The page is the preset number divided by 50, rounded up. For example, preset 73
                // goes on page 2 and preset 50 on page 1.
                pagenumber = plu.PresetNumber % 50 == 0 ? plu.PresetNumber / 50 : (1 + (plu.PresetNumber / 50));
            }
            else
            {
                pagenumber = plu.PageNumber;
            }

            if (plu.PositionX == 0)
            {
                // The column runs from 1 to 10, so preset 73 is in column 3 and preset 50 in
                // column 10.
                posx = plu.PresetNumber % 10 == 0 ? 10 : plu.PresetNumber % 10;
            }
            else
            {
                posx = plu.PositionX;
            }

            if (plu.PositionY == 0)
            {
                // The row uses the page computed or given above. For preset 73 on page 2 it is 1 +
                // (72 - 50) / 10 = 3, and for preset 50 on page 1 it is 1 + 49 / 10 = 5.
                posy = 1 + ((plu.PresetNumber - 1 - ((pagenumber - 1) * 50)) / 10);
            }
            else
            {
                posy = plu.PositionY;
            }

            ban += pagenumber + ",";
            ban += posx + ",";
            ban += posy + ",";
            ban += (int)GetPresetStatusType(plu.PresetStatus) + ",";
            ban += (int)plu.PresetColor + ",";
            ban += plu.PresetKeySwitch + ",";
            ban += "0,";
            ban += "0,";
            ban += "1,";

            // The writer is flushed and not closed, so the line reaches the stream while the
            // caller keeps ownership of the stream.
            var sw = new StreamWriter(stream,
                Encoding.GetEncoding((int)Device.EncodingCharacters));

            sw.WriteLine(ban);
            sw.Flush();

            return;
        }
    }
}
