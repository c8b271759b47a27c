/*
 * Parses one comma-separated allergen record into a YapDigiAllergenFile: the number, a skipped
 * field, the text, and a font style mapped from its device code. A parsing failure is not
 * rethrown; the returned object is marked corrupted instead and keeps the fields read before the
 * error.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class AllergenFileReader : SmftpDecodeJobBase
    {
        #region Constructor
        public AllergenFileReader(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override YapDigiAbstractFile ProcessJob(string fileContent)
        {
            YapDigiAllergenFile result = new YapDigiAllergenFile();
            int index = 0;
            string[] parts = YapCSVKontroler.Interpretuj(fileContent, ',').ToArray();
            try
            {
                result.AllergenNumber = int.Parse(parts[index++]);
                // Skips the second field, where AllergenFileWriter puts the delete flag.
                index++;
                result.OriginalText = parts[index++];
                result.FontStyle = MapFontStyle((YapDigiSMFTPFontStyleTypes)int.Parse(parts[index++]));
            }
            catch (Exception ex)
            {
                // index++ runs before the parse or the array access throws, so the logged index is
                // one past the failing field; a bad first number gives "i: 1 - ...".
                result.IsCorrupted = true;
                result.CorruptedInfo = string.Format("i: {0} - {1}", index, ex.ToString());
            }
            return result;
        }
        #endregion
    }
}
