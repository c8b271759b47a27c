/*
 * Decodes one comma-separated line into a specification file holding one field. The number comes
 * first, the next field is skipped, and the value is read as an unsigned 64-bit number. A failure
 * marks the file corrupted, recording the index reached and the exception text.
 */
using System;
using System.Linq;

namespace SpecificationParsing
{
  internal sealed class SpecificationParser : SmftpDecoding.SmftpDecodeJobBase
  {
    public SpecificationParser(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override Synenia.Driver.YapDigiFiles.YapDigiAbstractFile ProcessJob(string line)
    {
      Synenia.Driver.YapDigiFiles.YapDigiSpecificationFile file = new Synenia.Driver.YapDigiFiles.YapDigiSpecificationFile();

      int index = 0;

      string[] fields = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(line, ',').ToArray();


      try
      {

        Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiSpecificationField field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiSpecificationField();
        field.SpecificationNumber = int.Parse(fields[index++]);
        index++;
        field.SpecificationValue = ulong.Parse(fields[index++]);

        // The field is added only after both numbers parse, so a corrupted file has no fields.
        file.SpecificationFields.Add(field);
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
