using System;
using System.IO;
using SmftpEncoding;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace TaxFileWriting
{
    /// <summary>
    /// Środowisko pracy ftp smf
    /// </summary>
    internal sealed class TaxFileWriter : SmftpEncodeJobBase
    {
        /// <summary>
        /// Writes one tax rate record as a comma-separated line: number, deletion flag, value and
        /// type.
        /// </summary>
        public TaxFileWriter(YapDigiAbstractDevice device) : base(device)
        {   /// Do nothing
        }

        /// <summary>
        /// Wykonaj właściwa operację
        /// </summary>
        /// <param name="input">Wejśćie danch</param>
        /// <param name="output">Wyjśćie danych</param>
        public override void ProcessJob(YapDigiAbstractFile input, Stream output)
        {
            YapDigiTaxFile inputObject = input as YapDigiTaxFile;

            //Generujemy odpowiedz serwera
            string strResponse = String.Empty;

            strResponse += inputObject.TaxNumber + ",";
            strResponse += Convert.ToByte(inputObject.FlagForDeleting) + ",";
            // The rate is scaled by 100 before writing, so 0.23 becomes 23. A fraction left after
            // scaling is written as a decimal in the invariant culture.
            strResponse += Convert.ToString(inputObject.TaxValue * 100, System.Globalization.CultureInfo.InvariantCulture) + ",";
            // The tax type is written as its numeric enum value.
            strResponse += (int)inputObject.TaxType + ",";

            StreamWriter streamWriter = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            streamWriter.WriteLine(strResponse);
            streamWriter.Flush();
        }
    }
}
