/*
 * Encodes a slaughterhouse file as one line in the device's character encoding: number, delete
 * flag as 0 or 1, linked country, then the name in quotes.
 */
using System.IO;
using System;
using System.Text;

namespace SlaughterhouseWriting
{
  internal sealed class SlaughterhouseWriter : SmftpEncoding.SmftpEncodeJobBase
  {
    public SlaughterhouseWriter(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override void ProcessJob(Synenia.Driver.YapDigiFiles.YapDigiAbstractFile abstractFile, Stream output)
    {
      Synenia.Driver.YapDigiFiles.YapDigiSlaughterhouseFile file = abstractFile as Synenia.Driver.YapDigiFiles.YapDigiSlaughterhouseFile;
      string content = string.Empty;

      content += file.SlaughterhouseNumber + ",";
      content += Convert.ToByte(file.FlagForDeleting) + ",";
      content += file.LinkedSlaughterhouseCountry + ",";

      int maxLength = 16;
      string name = file.SlaughterhouseName.Text;
      name = name.Replace("\"", "\"\"");
      int length = name.Length;
      if (length > maxLength)
      {
        length = maxLength;
        // Quotes are doubled before the 16-character cut, and an odd quote count in the cut means
        // it splits a doubled quote. So 15 plain characters then a quote keep only the 15.
        if (name.Substring(0, length).Split('"').Length % 2 == 0) length--;
      }
      content += "\"";
      for (int charIndex = 0; charIndex < length; charIndex++, maxLength--)
      {
        content += name[charIndex];
      }
      content += "\"";

      StreamWriter writer = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
      writer.WriteLine(content);
      writer.Flush();
    }
  }
}
