/*
 * Turns one fishing gear type file into a single comma-separated line and writes it to the output
 * stream in the device's character encoding. The line holds today's date, an empty field, a
 * constant 0, the record number, a 0/1 deletion flag, the device font size code and the quoted
 * name.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Dps5600Labels;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace FishingGearTypeEncoding
{
    /// <summary>
    /// Представляет инструмент преобразования внутреннего представления данных вида рыбо-орудие, в данные пригодные для записи.
    /// </summary>
    internal sealed class FishingGearTypeExportJob : Dps5600EncodeJobBase
    {
        /// <summary>
        /// Инициализирует функциональный экземпляр класса <see cref="FishingGearTypeExportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public FishingGearTypeExportJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            YapDigiFiles.YapDigiFishingGearTypeFile sf = input as YapDigiFiles.YapDigiFishingGearTypeFile;
            string ts = string.Empty;
            ts += DateTime.Now.ToString("yyyyMMdd") + ",";
            ts += ",";
            ts += "0" + ",";

            ts += sf.FishingGearTypeNumber + ",";

            // Convert.ToByte on a bool gives 1 for true and 0 for false.
            ts += Convert.ToByte(sf.FlagForDeleting).ToString() + ",";

            #region ''''name

            // The internal font size is mapped to the device enum and written as its integer code.
            ts += ((int)ToDps5600FontSizeType(sf.FishingGearTypeName.FontSize)).ToString() + ",";

            int maximumLength = 80;

            string toprint = sf.FishingGearTypeName.Text;
            // Quotes are doubled so the name can sit inside one quoted field, and the 80-character
            // cap counts this escaped text.
            toprint = toprint.Replace("\"", "\"\"");

            int actuall = toprint.Length;
            // An odd number of quotes in the first 80 characters means the cut fell inside a
            // doubled pair, so one more character is dropped. For example, 79 letters followed by
            // one quote become 81 characters with quotes at 79 and 80. The prefix then holds one
            // quote, Split gives 2 parts, and 79 characters are kept.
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

            // The code page comes from the device setting. Flush pushes the buffered line into
            // output; disposing the writer would also close that stream.
            StreamWriter sw = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            sw.WriteLine(ts);
            sw.Flush();
        }

        #endregion
    }
}
