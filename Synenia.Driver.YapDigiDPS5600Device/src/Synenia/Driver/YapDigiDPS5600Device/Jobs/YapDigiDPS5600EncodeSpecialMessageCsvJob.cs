/*
 * Writes a YapDigiSpecialMessageFile to the stream as one DPS5600 CSV line. The line has the date
 * header with the message number and delete flag, then a font-size and quoted-text pair for each
 * of Max40NameStrings slots, then two trailing empty fields. Each pair is filled from
 * SpecialMessageNames in order, and slots beyond the list are left empty. The line is written once
 * in the base class's CharacterEncoding. The as-cast needs a YapDigiSpecialMessageFile, or file is
 * null and the header line throws.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    internal sealed class YapDigiDPS5600EncodeSpecialMessageCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeSpecialMessageCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiSpecialMessageFile file = supportedFile as YapDigiSpecialMessageFile;
            string info = string.Empty;
            // The encoding date is taken from the local clock as yyyyMMdd. It is followed by an
            // empty field and "0".
            info += System.DateTime.Now.ToString("yyyyMMdd") + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += "0" + YapDigiDPS5600CSVFile.CharacterSeparator;
            info += file.SpecialMessageNumber.ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            // Convert.ToByte gives 1 when FlagForDeleting is true and 0 otherwise.
            info += System.Convert.ToByte(file.FlagForDeleting).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
            int maxLength;
            int countToWrite = file.SpecialMessageNames.Count;
            YapDigiDeviceString currentString;
            // The slot count is fixed, so three messages produce three filled pairs and the
            // remaining slots become empty pairs.
            for (int i = 0; i < YapDigiDPS5600CSVFile.Max40NameStrings; i++)
            {
                if (i < countToWrite)
                {
                    // The limit of 110 characters is reset for each slot and checked against the
                    // escaped text.
                    maxLength = 110;
                    currentString = file.SpecialMessageNames[i];
                    // Quotes are doubled on a local copy of the text, so `a"` becomes `a""`.
                    string escapedText = currentString.Text.Replace(YapDigiDPS5600CSVFile.CharacterDoubleQuotation,
                        YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterDoubleQuotation);
                    int actualLength = escapedText.Length;
                    if (actualLength > maxLength)
                    {
                        actualLength = maxLength;
                    }
                    // The font code returned by GetFontSize is cast to int and written ahead of
                    // the opening quote.
                    info += ((int)(GetFontSize(currentString.FontSize))).ToString() + YapDigiDPS5600CSVFile.CharacterSeparator;
                    info += YapDigiDPS5600CSVFile.CharacterDoubleQuotation;
                    for (int j = 0; j < actualLength; j++)
                    {
                        info += escapedText[j];
                        maxLength--;
                    }
                    info += YapDigiDPS5600CSVFile.CharacterDoubleQuotation + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
                else
                {
                    // Two separators stand for the empty font and text fields of an unused slot.
                    info += YapDigiDPS5600CSVFile.CharacterSeparator + YapDigiDPS5600CSVFile.CharacterSeparator;
                }
            }
            // Two more empty fields are appended after the last slot, before the line break.
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            info += YapDigiDPS5600CSVFile.CharacterSeparator;
            // Flush sends the line into dataStream. The writer is not disposed, so the stream
            // remains open.
            StreamWriter sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(info);
            sw.Flush();
        }
    }
}
