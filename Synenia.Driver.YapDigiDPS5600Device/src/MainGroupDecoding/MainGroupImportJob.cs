/*
 * Parses one comma-separated main group line into a main group file object. Token layout: 3 code,
 * 4 deletion flag (skipped), 5 name, 6 and 7 skipped, 8 code type, 9 linked department code. This
 * is the same order the main group export writes. On any exception the object is marked corrupted,
 * and the token position is recorded.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles.Enums;
using Dps5600Printing;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace MainGroupDecoding
{
    /// <summary>
    /// Представляет инструмент загрузки и преобразования данных описывающих основные группы.
    /// </summary>
    internal sealed class MainGroupImportJob : Dps5600FormatJob
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="MainGroupImportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public MainGroupImportJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            YapDigiFiles.YapDigiMainGroupFile mg = new YapDigiFiles.YapDigiMainGroupFile();
            int position = 0;

            string[] csvtokens = YapCSVKontroler.Interpretuj(input, ',').ToArray();
            try
            {
                position++;
                position++;
                position++;
                mg.MainGroupCode = Int32.Parse(csvtokens[position++]);
                position++;

                // Unlike the other records, the name here has no font size token in front of it.
                mg.MainGroupName.Text = csvtokens[position++];

                // These two tokens correspond to the constant 0 and the empty field that the
                // export writes after the name.
                position++;
                position++;

                // The position has already moved past token 8, so the parse reads position - 1. An
                // empty token leaves CodeType at whatever the new object holds.
                if (csvtokens[position++] != string.Empty)
                {
                    mg.CodeType = (YapCodeTypes)Int32.Parse(csvtokens[position - 1]);
                }

                // An empty or non-numeric department code throws here, so the file is marked
                // corrupted.
                mg.LinkedDepartmentCode = Int32.Parse(csvtokens[position++]);
            }
            catch (Exception exc)
            {
                mg.IsCorrupted = true;
                mg.CorruptedInfo = "i: " + position.ToString() + " - " + exc.ToString();
            }

            return mg;
        }

        #endregion
    }
}
