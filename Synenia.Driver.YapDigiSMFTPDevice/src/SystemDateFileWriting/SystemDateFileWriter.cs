/*
 * Writes a single line for a YapDigiSystemFile to the output stream in the device's code page: the
 * fixed value 255, the delete flag as 0 or 1, then the date and time fields, all separated by
 * commas.
 */
using System;
using System.IO;
using SmftpEncoding;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace SystemDateFileWriting
{
    /// <summary>
    /// Środowisko pracy ftp smf
    /// </summary>
    internal sealed class SystemDateFileWriter : SmftpEncodeJobBase
    {
        public SystemDateFileWriter(YapDigiAbstractDevice device) : base(device)
        {   /// Do nothing
        }

        /// <summary>
        /// Wykonaj właściwa operację
        /// </summary>
        /// <param name="input">Wejśćie danch</param>
        /// <param name="output">Wyjśćie danych</param>
        public override void ProcessJob(YapDigiAbstractFile input, Stream output)
        {
            // The as cast gives null for any other file type, and the next access then throws
            // NullReferenceException.
            YapDigiSystemFile inputObject = input as YapDigiSystemFile;

            //Generujemy odpowiedz serwera
            string strResponse = String.Empty;

            strResponse += "255,";
            strResponse += Convert.ToByte(inputObject.FlagForDeleting) + ",";

            // For a four-digit year only the last two digits remain; month, day, hour and minute
            // follow without zero padding, so 7 stays 7.
            strResponse += inputObject.SystemDateTime.Year.ToString().Substring(2) + ",";
            strResponse += inputObject.SystemDateTime.Month + ",";
            strResponse += inputObject.SystemDateTime.Day + ",";
            strResponse += inputObject.SystemDateTime.Hour + ",";
            strResponse += inputObject.SystemDateTime.Minute + ",";

            // These two commas leave two empty fields after the minute, so the line ends with
            // three commas.
            strResponse += ",";
            strResponse += ",";

            StreamWriter streamWriter = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            streamWriter.WriteLine(strResponse);
            streamWriter.Flush();
        }
    }
}
