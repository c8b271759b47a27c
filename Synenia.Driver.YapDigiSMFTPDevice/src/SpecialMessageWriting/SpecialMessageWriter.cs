/*
 * Encodes a special message file in the device's character encoding, in the same layout as the
 * shop name writer. A kept file gives one line per name with number, line number, flag 0, font
 * size and quoted text. A file flagged for deletion gives a single number,1,2 line.
 */
using System.IO;
using System;
using System.Linq;
using System.Text;

namespace SpecialMessageWriting
{
  internal sealed class SpecialMessageWriter : SmftpEncoding.SmftpEncodeJobBase
  {
    public SpecialMessageWriter(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override void ProcessJob(Synenia.Driver.YapDigiFiles.YapDigiAbstractFile abstractFile, Stream output)
    {
      Synenia.Driver.YapDigiFiles.YapDigiSpecialMessageFile file = abstractFile as Synenia.Driver.YapDigiFiles.YapDigiSpecialMessageFile;
      string content = string.Empty;
      int lineNumber = 1;

      if (file.FlagForDeleting == false)
      {
        for (int nameIndex = 0; nameIndex < file.SpecialMessageNames.Count; nameIndex++)
        {
          content += file.SpecialMessageNumber + ",";
          content += lineNumber++ + ",";
          byte deleteFlag = Convert.ToByte(file.FlagForDeleting);
          if (deleteFlag > 0)
            deleteFlag++;
          // The flag is 0 here and 2 in the deletion branch, where true converts to 1 and is then
          // incremented.
          content += deleteFlag + ",";
          int maxLength = 100;

          Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString name = file.SpecialMessageNames[nameIndex];
          // Quotes are doubled in a copy, so the stored string keeps its quotes.
          string text = name.Text.Replace("\"", "\"\"");
          int length = text.Length;
          if (length > maxLength)
          {
            length = maxLength;
            // Drops one more character when the 100-character cut holds an odd number of quotes,
            // so a doubled quote is never split in half.
            if (text.Substring(0, length).Split('"').Length % 2 == 0) length--;
          }

          content += (int)ToSmftpFontSize(name.FontSize) + ",";
          content += "\"";
          for (int charIndex = 0; charIndex < length; charIndex++, maxLength--)
          {
            content += text[charIndex];
          }
          content += "\"" + ",";
          if (nameIndex + 1 < file.SpecialMessageNames.Count)
          {
            // CRLF goes only between names, and WriteLine after the loop ends the last line. With
            // no names, only a line break is written.
            content += "\r\n";
          }
        }
      }
      else
      {
        content += file.SpecialMessageNumber + ",";
        content += lineNumber++ + ",";
        byte deleteFlag = Convert.ToByte(file.FlagForDeleting);
        if (deleteFlag > 0)
          deleteFlag++;
        content += deleteFlag;
      }
      StreamWriter writer = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
      writer.WriteLine(content);
      writer.Flush();
    }
  }
}
