/*
 * Decodes one comma-separated line into a slaughterhouse file of number, linked country and name.
 * Any parse or index failure marks the file corrupted.
 */
using System;
using System.Linq;

namespace SlaughterhouseParsing
{
  internal sealed class SlaughterhouseParser : SmftpDecoding.SmftpDecodeJobBase
  {
    public SlaughterhouseParser(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override Synenia.Driver.YapDigiFiles.YapDigiAbstractFile ProcessJob(string line)
    {
      Synenia.Driver.YapDigiFiles.YapDigiSlaughterhouseFile file = new Synenia.Driver.YapDigiFiles.YapDigiSlaughterhouseFile();

      int index = 0;

      string[] fields = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(line, ',').ToArray();

      try
      {
        file.SlaughterhouseNumber = int.Parse(fields[index++]);
        // Skips the field where SlaughterhouseWriter puts the delete flag.
        index++;
        file.LinkedSlaughterhouseCountry = int.Parse(fields[index++]);
        // The name is taken as the helper returns it, without the 16-character cut the writer
        // applies.
        file.SlaughterhouseName.Text = fields[index++];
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
