/*
 * Writes one main group file as a single comma-separated line in the device encoding. The fields
 * are the date, an empty field, 0, the group code, a 0/1 deletion flag, the quoted name, 0, an
 * empty field, the code type as an integer, and the linked department code. The name carries no
 * font size field. Its quotes are doubled, and it is cut to 110 escaped characters without
 * splitting a doubled quote.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace MainGroupEncoding
{
    /// <summary>
    /// Представляет инструмент преобразования внутреннего представления данных вида основной группы, в данные пригодные для записи.
    /// </summary>
    internal sealed class MainGroupExportJob : Dps5600EncodeJobBase
    {
        /// <summary>
        /// Инициализирует функциональный экземпляр класса <see cref="MainGroupExportJob"/>.
        /// </summary>
        /// <param name="device">Устройство к которому будет принадлежать данный экземпляр.</param>
        public MainGroupExportJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            YapDigiFiles.YapDigiMainGroupFile mg = input as YapDigiFiles.YapDigiMainGroupFile;
            string ts = string.Empty;
            ts += DateTime.Now.ToString("yyyyMMdd") + ",";
            ts += ",";
            ts += "0" + ",";

            ts += mg.MainGroupCode + ",";

            ts += Convert.ToByte(mg.FlagForDeleting).ToString() + ",";

            #region ''''name

            // The cap counts the escaped text, so a name full of quotes keeps fewer original
            // characters.
            int maximumLength = 110;

            string toprint = mg.MainGroupName.Text;
            toprint = toprint.Replace("\"", "\"\"");

            int actuall = toprint.Length;
            if (actuall > maximumLength)
            {
                actuall = maximumLength;
                // An odd quote count in the 110-character prefix shows the cut split a doubled
                // quote, so the last character is dropped. For example, 109 letters and one quote
                // become 111 characters, and 109 characters are kept.
                if (toprint.Substring(0, actuall).Split('"').Length % 2 == 0)
                {
                    actuall--;
                }
            }

            ts += "\"";
            for (int i = 0; i < actuall; i++, maximumLength--)
            {
                ts += toprint[i].ToString();
            }
            ts += "\",";

            #endregion
            
            // The 0 and the empty field are the two tokens the main group import skips before it
            // reads the code type.
            ts += "0" + ",";
            ts += "" + ",";
            ts += (int)mg.CodeType + ",";
            // The line ends with a trailing comma, so one more empty token follows the department
            // code.
            ts += mg.LinkedDepartmentCode + ",";

            // Flush writes the buffered line into output; disposing the writer would also close
            // output.
            StreamWriter sw = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            sw.WriteLine(ts);
            sw.Flush();
        }

        #endregion
    }
}
