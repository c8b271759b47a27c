/*
 * Decodes one comma-separated line into a special message file. The first field is the message
 * number, two fields are skipped, and then a font-size and text pair adds at most one name. Any
 * parse or index failure marks the file corrupted, recording the index reached and the exception
 * text.
 */
using System;
using System.Linq;

namespace SpecialMessageParsing
{
  internal sealed class SpecialMessageParser : SmftpDecoding.SmftpDecodeJobBase
  {
    public SpecialMessageParser(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override Synenia.Driver.YapDigiFiles.YapDigiAbstractFile ProcessJob(string line)
    {
      Synenia.Driver.YapDigiFiles.YapDigiSpecialMessageFile file = new Synenia.Driver.YapDigiFiles.YapDigiSpecialMessageFile();

      int index = 0;

      string[] fields = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(line, ',').ToArray();

      try
      {

        file.SpecialMessageNumber = int.Parse(fields[index++]);
        index++;
        index++;
        for (int nameIndex = 0; nameIndex < 1; nameIndex++)
        {

          // An empty text field adds no name. The index is not advanced, which changes nothing
          // since no further field is read.
          if (fields[index + 1] != string.Empty)
          {
            Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString name = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
            name.FontSize = MapFontSize((Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPFontSizeTypes)int.Parse(fields[index++]));
            name.Text = fields[index++];

            file.SpecialMessageNames.Add(name);
          }
        }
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
