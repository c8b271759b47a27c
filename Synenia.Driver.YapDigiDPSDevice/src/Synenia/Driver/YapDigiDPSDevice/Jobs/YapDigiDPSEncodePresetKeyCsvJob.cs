/*
 * Encodes one preset-key record as a single CSV line and writes it to the given stream. A page, X
 * or Y position left at zero is derived from the preset number, on a grid of 50 keys per page and
 * 10 keys per row. The derived page feeds the Y calculation, so the page must be settled first.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Кодирование записи клавиши быстрого доступа в строку CSV.
    /// </summary>
    internal sealed class YapDigiDPSEncodePresetKeyCsvJob :
        YapDigiDPSAbstractEncodeJob
    {
        #region Constructors

        public YapDigiDPSEncodePresetKeyCsvJob(YapDigiAbstractDevice device) : base(device) { }

        #endregion

        #region Public Methods

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // The input must be a YapDigiPresetKeyFile; otherwise the as-cast gives null and
            // reading PageNumber throws.
            YapDigiPresetKeyFile preset = supportedFile as YapDigiPresetKeyFile;

            int page = 0;
            int posX = 0;
            int posY = 0;

            if (preset.PageNumber == 0)
            {
                // Page is the ceiling of PresetNumber/50. Preset 50 gives page 1, and preset 51
                // gives page 2.
                page = (preset.PresetNumber % 50) == 0 ?
                    (preset.PresetNumber / 50) :
                    (1 + preset.PresetNumber / 50);
            }
            else
            {
                page = preset.PageNumber;
            }

            if (preset.PositionX == 0)
            {
                // X cycles every 10 presets, and a remainder of 0 maps to 10. Preset 23 gives 3,
                // and preset 30 gives 10.
                posX = (preset.PresetNumber % 10) == 0 ?
                    (10) : (preset.PresetNumber % 10);
            }
            else
            {
                posX = preset.PositionX;
            }

            if (preset.PositionY == 0)
            {
                // Y is the row of the preset's offset from the first preset of the page. Preset 73
                // on page 2 has offset 22, which gives row 3.
                posY = (1 + ((preset.PresetNumber - 1 - ((page - 1) * 50)) / 10));
            }
            else
            {
                posY = preset.PositionY;
            }

            string line = String.Empty;
            //Дата - 1
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            //Время - 2
            line += ",";
            //Config record # - 3
            line += "0,";
            //Preset Number - 4
            line += preset.PresetNumber + ",";
            //Flag for delete - 5
            line += Convert.ToByte(preset.FlagForDeleting) + ",";
            //Q - 6
            line += "0,";
            //Page Number - 7
            line += page + ",";
            //X Position - 8
            line += posX + ",";
            //Y Position - 9
            line += posY + ",";
            //Preset Status - 10
            line += (int)GetPresetStatusType(preset.PresetStatus) + ",";
            //Color - 11
            line += (int)preset.PresetColor + ",";
            //Preset Key Switch 12
            line += preset.PresetKeySwitch + ",";
            //Preset Status - 13
            line += "0,";
            //Keyboard - 14
            line += "0,";
            //Terminal Number - 15
            line += "1,";
            // Flush pushes the buffered line into dataStream; without it the text could stay in
            // the writer's buffer.
            StreamWriter f = new StreamWriter(dataStream, this.CharacterEncoding);
            f.WriteLine(line);
            f.Flush();
        }

        #endregion

    }
}
