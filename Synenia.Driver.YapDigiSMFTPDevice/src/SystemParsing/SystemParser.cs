/*
 * Decodes one comma-separated line into a system file of a code and a date and time. After the
 * code and one skipped field come year, month, day, hour and minute. Each is passed through
 * StringNumberToSpecialFormat with width 2, and a parse failure marks the file corrupted.
 */
using System;
using System.Linq;

namespace SystemParsing
{
  internal sealed class SystemParser : SmftpDecoding.SmftpDecodeJobBase
  {
    public SystemParser(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override Synenia.Driver.YapDigiFiles.YapDigiAbstractFile ProcessJob(string line)
    {
      Synenia.Driver.YapDigiFiles.YapDigiSystemFile file = new Synenia.Driver.YapDigiFiles.YapDigiSystemFile();

      int index = 0;

      string[] fields = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(line, ',').ToArray();

      try
      {

        file.SystemCode = int.Parse(fields[index++]);
        index++;
        string year = StringNumberToSpecialFormat(fields[index++], 2);
        string month = StringNumberToSpecialFormat(fields[index++], 2);
        string day = StringNumberToSpecialFormat(fields[index++], 2);
        string hour = StringNumberToSpecialFormat(fields[index++], 2);
        string minute = StringNumberToSpecialFormat(fields[index++], 2);

        // The parts are joined day first to match the ddMMyyHHmm pattern, so each must be exactly
        // two digits for ParseExact to succeed.
        file.SystemDateTime = DateTime.ParseExact(day + month + year + hour + minute, "ddMMyyHHmm", System.Globalization.CultureInfo.InvariantCulture);
      }
      catch (Exception ex)
      {
        file.IsCorrupted = true;
        file.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
      }

      return file;
    }
  }
}
