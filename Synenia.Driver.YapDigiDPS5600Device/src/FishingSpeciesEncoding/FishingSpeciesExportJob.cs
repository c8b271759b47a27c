using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace FishingSpeciesEncoding
{
    /// <summary>
    /// Представляет инструмент преобразования внутреннего представления данных вида рыбных продуктов, в данные пригодные для записи.
    /// </summary>
    internal sealed class FishingSpeciesExportJob : Dps5600EncodeJobBase
    {
        /// <summary>
        /// Инициализирует функциональный экземпляр класса <see cref="FishingSpeciesExportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public FishingSpeciesExportJob(YapDigiDevice.YapDigiAbstractDevice device)
            :
            base(device)
        {

        }

        #region ''EXTENSIONS OF abstract Dps5600EncodeJobBase class
        
        /// <summary>
        /// Обработать задание управляемого преобразования.
        /// </summary>
        /// <param name="input">Файл источник.</param>
        /// <param name="output">Поток результата.</param>
        public override void ProcessJob(YapDigiFiles.YapDigiAbstractFile input, Stream output)
        {
            // The input must be a fishing species file; any other type makes sf null and the first
            // member access throws.
            YapDigiFiles.YapDigiFishingSpeciesFile sf = input as YapDigiFiles.YapDigiFishingSpeciesFile;
            string ts = string.Empty;
            // The header is the date, an empty field and a zero, the same three fields the loaders
            // skip.
            ts += DateTime.Now.ToString("yyyyMMdd") + ",";
            ts += ",";
            ts += "0" + ",";

            ts += sf.FishingSpecieNumber + ",";

            ts += Convert.ToByte(sf.FlagForDeleting).ToString() + ",";

            #region ''''name

            ts += ((int)ToDps5600FontSizeType(sf.FishingSpecieName.FontSize)).ToString() + ",";

            // The 80-character cap counts the text after quote doubling; a cut that would split a
            // doubled quote stops one character earlier.
            int maximumLength = 80;

            string toprint = sf.FishingSpecieName.Text;
            // Doubling quotes keeps commas and quotes inside the name from breaking the field
            // apart.
            toprint = toprint.Replace("\"", "\"\"");

            int actuall = toprint.Length;
            if (actuall > maximumLength)
            {
                actuall = maximumLength;
                if (toprint.Substring(0, actuall).Split('"').Length % 2 == 0) actuall--;
            }

            ts += "\"";
            for (int i = 0; i < actuall; i++, maximumLength--)
            {
                ts += toprint[i].ToString();
            }
            ts += "\",";

            #endregion

            // The writer is flushed but not disposed, so the output stream stays open for the
            // caller.
            StreamWriter sw = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            sw.WriteLine(ts);
            sw.Flush();
        }

        #endregion
    }
}
