/*
 * Encodes a shop name file as text in the device's character encoding. A file not flagged for
 * deletion gives one line per name: shop number, running line number, delete flag, font size, then
 * the quoted text with a trailing comma. A flagged file gives a single line of shop number, line
 * number 1 and flag 2.
 */
using System.IO;
using System;
using System.Linq;
using System.Text;

namespace ShopNameWriting
{
  internal sealed class ShopNameWriter : SmftpEncoding.SmftpEncodeJobBase
  {
    public ShopNameWriter(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override void ProcessJob(Synenia.Driver.YapDigiFiles.YapDigiAbstractFile abstractFile, Stream output)
    {
      Synenia.Driver.YapDigiFiles.YapDigiShopNameFile file = abstractFile as Synenia.Driver.YapDigiFiles.YapDigiShopNameFile;
      string content = string.Empty;

      int lineNumber = 1;

      if (file.FlagForDeleting == false)
      {
        for (int nameIndex = 0; nameIndex < file.Names.Count; nameIndex++)
        {
          content += file.ShopNumber + ",";
          content += lineNumber++ + ",";
          // FlagForDeleting is false on this branch, so the flag written here is always 0.
          byte deleteFlag = Convert.ToByte(file.FlagForDeleting);
          if (deleteFlag > 0)
            deleteFlag++;
          content += deleteFlag + ",";
          int maxLength = 100;


          Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString name = file.Names[nameIndex];
          string text = name.Text.Replace("\"", "\"\"");
          int length = text.Length;
          if (length > maxLength)
          {
            length = maxLength;
            // An odd number of quote characters in the cut means it ends inside a doubled quote,
            // so one more character is dropped. For example, 99 plain characters then a quote give
            // 101 escaped characters; the 100-character cut ends on a lone quote, so 99 are kept.
            if (text.Substring(0, length).Split('"').Length % 2 == 0) length--;
          }

          content += (int)ToSmftpFontSize(name.FontSize) + ",";
          content += "\"";
          for (int charIndex = 0; charIndex < length; charIndex++, maxLength--)
          {
            content += text[charIndex];
          }
          content += "\"" + ",";
          if (nameIndex + 1 < file.Names.Count)
          {
            content += "\r\n";
          }
        }
      }
      else
      {
        content += file.ShopNumber + ",";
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
