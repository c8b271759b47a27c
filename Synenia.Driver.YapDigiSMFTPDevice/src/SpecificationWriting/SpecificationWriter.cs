/*
 * Encodes each specification field as number, delete flag as 0 or 1, and value. Every line ends in
 * a comma and CRLF, and the text uses the device's character encoding.
 */
using System.IO;
using System;
using System.Text;

namespace SpecificationWriting
{
  internal sealed class SpecificationWriter : SmftpEncoding.SmftpEncodeJobBase
  {
    public SpecificationWriter(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override void ProcessJob(Synenia.Driver.YapDigiFiles.YapDigiAbstractFile abstractFile, Stream output)
    {
      Synenia.Driver.YapDigiFiles.YapDigiSpecificationFile file = abstractFile as Synenia.Driver.YapDigiFiles.YapDigiSpecificationFile;

      string content = string.Empty;

      foreach (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiSpecificationField field in file.SpecificationFields)
      {

        content += field.SpecificationNumber + ",";
        content += Convert.ToByte(file.FlagForDeleting) + ",";
        content += field.SpecificationValue + ",\r\n";
      }

      StreamWriter writer = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
      // WriteLine adds one more line break, so the output ends with an empty line, and an empty
      // field list writes only a line break.
      writer.WriteLine(content);
      writer.Flush();
    }
  }
}
