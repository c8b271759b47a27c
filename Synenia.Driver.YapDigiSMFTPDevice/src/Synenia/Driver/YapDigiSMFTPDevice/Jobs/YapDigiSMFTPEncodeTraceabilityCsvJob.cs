/*
 * Writes a YapDigiTraceabilityFile as one CSV line in a fixed column order. Numbers, enums and
 * dates are written directly. ReferenceCode and LotNumber go through the same quote-doubling and
 * cut-off steps as the other text fields, and LotNumber is written twice with different limits.
 * List properties supply only their first element, and empty columns keep later columns in place.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodeTraceabilityCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeTraceabilityCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var file = (YapDigiTraceabilityFile)supportedFile;
            var dataString = string.Empty;

            dataString += file.Number.ToString() + ",";
            dataString += Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            dataString += file.ReferenceType.ToString() + ",";
            // The yyMMdd format gives six digits with no separators.
            dataString += file.ReferenceDate.ToString("yyMMdd") + ",";
            #region trim_reference_code
            int maxLength;
            string TrimmedText;
            maxLength = 20;
            // ReferenceCode must not be null, because Replace on it would throw and nothing here
            // catches the exception.
            TrimmedText = file.ReferenceCode;
            TrimmedText = TrimmedText.Replace(@"""", @""""""); //parse quotes by CSV rules
            int length = TrimmedText.Length;
            if (length > maxLength)
            {
                length = maxLength;
                // An odd quote count in the cut prefix means a doubled pair was split, so one more
                // character is dropped.
                if (TrimmedText.Substring(0, length).Split('"').Length % 2 == 0) length--;
            }
            dataString += "\"";
            for (int TrimIndex = 0; TrimIndex < length; TrimIndex++)
            {
                dataString += TrimmedText[TrimIndex];
                maxLength--;
            }
            dataString += "\",";
            #endregion
            #region trim_lot_number
            // The lot number is cut to 30 characters here and to 14 in the later copy. A
            // 20-character lot number without quotes appears whole here and as its first 14
            // characters there.
            maxLength = 30;
            TrimmedText = file.LotNumber;
            TrimmedText = TrimmedText.Replace(@"""", @""""""); //parse quotes by CSV rules
            length = TrimmedText.Length;
            if (length > maxLength)
            {
                length = maxLength;
                if (TrimmedText.Substring(0, length).Split('"').Length % 2 == 0) length--;
            }
            dataString += "\"";
            for (int TrimIndex = 0; TrimIndex < length; TrimIndex++)
            {
                dataString += TrimmedText[TrimIndex];
                maxLength--;
            }
            dataString += "\",";
            #endregion
            dataString += file.TraceLink.ToString() + ",";
            dataString += file.EatDate.ToString("yyMMdd") + ",";
            // An empty column sits between the eat date and the birth country.
            dataString += ",";
            dataString += file.BornCountry.ToString() + ",";
            // The ?. operator yields null for a missing list, and null > 0 is false, so a null
            // list and an empty list both write an empty column; items after the first are not
            // written.
            dataString += (file.FattenCountries?.Count > 0 ? file.FattenCountries[0].ToString() : "") + ",";
            dataString += file.Slaughterhouse.ToString() + ",";
            dataString += file.SlaughterCountry.ToString() + ",";
            dataString += (file.CuttingHalls?.Count > 0 ? file.CuttingHalls[0].ToString() : "") + ",";
            dataString += (file.CuttingCountries?.Count > 0 ? file.CuttingCountries[0].ToString() : "") + ",";
            dataString += file.CountryOfOrigin.ToString() + ",";
            dataString += file.KindNumber.ToString() + ",";
            dataString += file.CategoryNumber.ToString() + ",";
            dataString += (file.Breeds?.Count > 0 ? file.Breeds[0].ToString() : "") + ",";
            #region trim_alternative_lot_number
            maxLength = 14;
            TrimmedText = file.LotNumber;
            TrimmedText = TrimmedText.Replace(@"""", @""""""); //parse quotes by CSV rules
            length = TrimmedText.Length;
            if (length > maxLength)
            {
                length = maxLength;
                if (TrimmedText.Substring(0, length).Split('"').Length % 2 == 0) length--;
            }
            dataString += "\"";
            for (int TrimIndex = 0; TrimIndex < length; TrimIndex++)
            {
                dataString += TrimmedText[TrimIndex];
                maxLength--;
            }
            dataString += "\",";
            #endregion
            // Six empty columns close the line.
            dataString += ",";
            dataString += ",";
            dataString += ",";
            dataString += ",";
            dataString += ",";
            dataString += ",";

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(dataString);
            streamWriter.Flush();
        }
    }
}
