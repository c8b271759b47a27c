/*
 * Reads one description record into a YapDigiTextFile. Field 0 is the text number and fields 1 and
 * 2 are skipped; the font-size and text pair in fields 3 and 4 is added to TextNames when its text
 * is not empty.
 */
using System;
using System.Linq;
using SmftpDecoding;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace TextFileReading
{
    /// <summary>
    /// Czytaj opisy
    /// </summary>
    internal sealed class TextFileReader : SmftpDecodeJobBase
    {
        public TextFileReader(YapDigiAbstractDevice device) : base(device)
        {   /// Do nothing
        }

        /// <summary>
        /// Wykonaj właściwa operację
        /// </summary>
        /// <param name="input">Wejśćie danch</param>
        public override YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiTextFile inputObject = new YapDigiTextFile();
            int i = 0;

            string[] splitString = YapCSVKontroler.Interpretuj(input, ',').ToArray();

            try
            {
                inputObject.TextNumber = int.Parse(splitString[i++]);
                i++; //Ilość tekstów
                i++;  //Flaga usunięcia

                // The loop runs exactly once, so only the first pair is read even when more
                // follow.
                for (int j = 0; j < 1; j++)
                {
                    // The text at i + 1 is checked before the font size is parsed; a record
                    // shorter than five fields throws here and leaves i at 3.
                    if (splitString[i + 1] != string.Empty)
                    {
                        Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString deviceString = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();

                        deviceString.FontSize = MapFontSize((Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPFontSizeTypes)int.Parse(splitString[i++]));
                        deviceString.Text = splitString[i++];

                        inputObject.TextNames.Add(deviceString);
                    }
                    else
                    {
                        // An empty text skips both fields of the pair without adding an entry.
                        i += 2;
                    }
                }
            }
            catch (Exception e)
            {
                inputObject.IsCorrupted = true;
                inputObject.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return inputObject;
        }
    }
}
