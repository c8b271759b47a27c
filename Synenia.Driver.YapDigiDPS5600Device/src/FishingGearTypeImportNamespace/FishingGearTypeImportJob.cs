/*
 * Parses one comma-separated line into a fishing species file object. It skips the three leading
 * tokens, reads the record number, skips the deletion flag, and then reads the font size code and
 * the name text. Any failure is caught, and the partly filled object comes back marked corrupted,
 * along with the token position and the exception text.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Tools;
using Dps5600Printing;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace FishingGearTypeImportNamespace
{
    /// <summary>
    /// Представляет инструмент загрузки и преобразования данных описывающих рыбные продукты.
    /// </summary>
    internal sealed class FishingGearTypeImportJob : Dps5600FormatJob
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="FishingGearTypeImportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public FishingGearTypeImportJob(YapDigiDevice.YapDigiAbstractDevice device)
            :
            base(device)
        {

        }

        #region ''EXTENSIONS OF abstract Dps5600FormatJob class

        /// <summary>
        /// Обработать задание управляемой загрузки.
        /// </summary>
        /// <param name="input">Данные источник.</param>
        /// <returns>Сгенерированный файл, содержащий информацию из источника.</returns>
        public override YapDigiFiles.YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiFiles.YapDigiFishingSpeciesFile sf = new YapDigiFiles.YapDigiFishingSpeciesFile();
            int position = 0;

            string[] csvtokens = YapCSVKontroler.Interpretuj(input, ',').ToArray();
            try
            {
                // Tokens 0 to 2 are the date, the empty field and the constant 0 that the export
                // side writes.
                position++;
                position++;
                position++;
                // The post-increment runs before Int32.Parse, so a parse failure on token 3 is
                // reported as "i: 4".
                sf.FishingSpecieNumber = Int32.Parse(csvtokens[position++]);
                position++;

                YapDigiFiles.CustomDataTypes.YapDigiDeviceString fs = new YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
                // The device font size code is cast to the device enum and then mapped to the
                // internal font size type.
                fs.FontSize = ToFontSizeType((Synenia.Driver.YapDigiDPS5600Device.Enums.YapDigiDPS5600FontSizeTypes)Int32.Parse(csvtokens[position++]));

                fs.Text = csvtokens[position++];
                sf.FishingSpecieName = fs;
            }
            catch (Exception exc)
            {
                // Fields assigned before the failure keep their values; an index past the end of
                // the token array lands here as well.
                sf.IsCorrupted = true;
                sf.CorruptedInfo = "i: " + position.ToString() + " - " + exc.ToString();
            }

            return sf;
        }

        #endregion
    }
}
