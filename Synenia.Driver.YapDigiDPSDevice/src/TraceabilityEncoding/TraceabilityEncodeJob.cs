/*
 * Writes a YapDigiTraceabilityFile as one comma-separated line in the device encoding, in the
 * order TraceabilityDecodeJob reads it. After the usual date, empty, "0", number and deletion-flag
 * header, fields are emitted in a fixed layout. The lot number and reference code are written
 * unquoted and cut to 20 characters. The cutting, fatten and breed groups always take 18, 5 and 3
 * fields, padded with empty fields. Zero or MinValue optional values become empty fields. Weight
 * and consumption date are each written twice, and four reserved empty fields end the line.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace TraceabilityEncoding
{
    internal sealed class TraceabilityEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TraceabilityEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile objectToEncode, System.IO.Stream result)
        {
            // The as-cast yields null unless a YapDigiTraceabilityFile is passed.
            YapDigiTraceabilityFile file = objectToEncode as YapDigiTraceabilityFile;

            string temp = string.Empty;

            temp += System.DateTime.Now.ToString("yyyyMMdd") + ",";
            temp += "" + ",";   // Miejsce na numera firmy
            temp += "0" + ",";
            temp += file.Number + ",";
            temp += (System.Convert.ToByte(file.FlagForDeleting)) + ",";

            int totalCharactersToSend;


            // Nr.partii
            totalCharactersToSend = 20;
            // The lot number is written without quotes or escaping and cut to its first 20
            // characters, so a 25-character lot number loses its last 5.
            string itemText = file.LotNumber;
            int itemLength = itemText.Length;
            if (itemLength > totalCharactersToSend)
            {
                itemLength = totalCharactersToSend;
            }
            for (int i = 0; i < itemLength; ++i, --totalCharactersToSend)
            {
                temp += itemText[i];
            }
            // Closes the lot-number field.
            temp += "" + ",";
            // Rzeźnia
            temp += file.Slaughterhouse + ",";
            // Kraj uboju
            temp += file.SlaughterCountry + ",";
            // Rozbiór
            int itemCount = file.CuttingHalls.Count;
            for (int i = 0; i < 9; ++i)
            {
                // A pair is written only when both values are nonzero; otherwise it becomes two
                // empty fields. CuttingCountries is read with the same index, so it needs at least
                // as many items as CuttingHalls. Entries past the ninth are ignored.
                if (i < itemCount && file.CuttingHalls[i] != 0 && file.CuttingCountries[i] != 0)
                {
                    temp += file.CuttingHalls[i] + ",";
                    temp += file.CuttingCountries[i] + ",";
                }
                else
                {
                    temp += "" + "," + "" + ",";
                }
            }
            // Kraj pochodzenia
            if(file.CountryOfOrigin > 0)
            {
                // Values of zero or below are written as an empty field, which the decoder leaves
                // unset.
                temp += file.CountryOfOrigin + ",";
            }
            else
            {
                temp += "" + ",";
            }
            // Urodzony
            if(file.BornCountry > 0)
            {
                temp += file.BornCountry + ",";
            }
            else
            {
                temp += "" + ",";
            }
            // Tuczony
            itemCount = file.FattenCountries.Count;
            for (int i = 0; i < 5; ++i)
            {
                // Zero entries become empty fields. For example, [0,5] gives ",5,,,,", and
                // decoding that yields only [5].
                if (i < itemCount && file.FattenCountries[i] != 0)
                {
                    temp += (file.FattenCountries[i]).ToString() + ",";
                }
                else
                {
                    temp += "" + ",";
                }
            }
            // Numer GTIN
            temp += file.GTINNumber + ",";
            // Gatunek
            temp += file.KindNumber + ",";
            // Kategoria
            temp += file.CategoryNumber + ",";
            // Typ
            temp += file.TypeNumber + ",";
            // Rasa - max:3
            itemCount = file.Breeds.Count;
            for (int i = 0; i < 3; ++i)
            {
                // The same padding rule applies: zero or missing breeds become empty fields, three
                // fields in total.
                if (i < itemCount && file.Breeds[i] != 0)
                {
                    temp += file.Breeds[i] + ",";
                }
                else 
                {   
                    temp += "" + ",";
                }
            }
            temp += "" + ",";   // Opakowanie
            
            // Waga
            temp += file.Weight + ",";
            // Waga dokładna
            temp += file.Weight + ",";

            // Data spożycia
            if (file.EatDate != System.DateTime.MinValue)
            {
                temp += file.EatDate.ToString("yyMMdd") + ",";
            }
            else
            {
                temp += "" + ",";
            }
            // Data minimalnej przydatności
            if (file.EatDate != System.DateTime.MinValue)
            {
                temp += file.EatDate.ToString("yyMMdd") + ",";
            }
            else
            {
                temp += "" + ",";
            }
            // Data przygotowania
            temp += "" + ",";
            
            // KOD niestandardowy
            totalCharactersToSend = 20;
            // The reference code follows the same rule as the lot number: written raw, at most 20
            // characters.
            itemText = file.ReferenceCode;
            itemLength = itemText.Length;
            if (itemLength > totalCharactersToSend)
            {
                itemLength = totalCharactersToSend;
            }
            for (int i = 0; i < itemLength; ++i, --totalCharactersToSend)
            {
                temp += itemText[i];
            }
            temp += "" + ",";
            temp += "" + ",";   // Reserved
            temp += "" + ",";   // Reserved
            temp += "" + ",";   // Reserved
            temp += "" + ",";   // Reserved

            #region Wypchnij do strumienia

            // The writer is flushed and left undisposed, so the caller's stream stays open.
            var stream = new StreamWriter(result, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
            stream.WriteLine(temp);
            stream.Flush();
            #endregion
        }

    }
}
