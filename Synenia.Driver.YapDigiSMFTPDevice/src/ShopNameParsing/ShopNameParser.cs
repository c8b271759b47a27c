/*
 * Decodes one comma-separated line into a shop name file. The CSV helper splits the line, the
 * first field becomes the shop number and the next two are skipped. A font-size and text pair then
 * becomes at most one name. A parse or index failure marks the returned file corrupted instead of
 * throwing.
 */
using System;
using System.Linq;

namespace ShopNameParsing
{
  internal sealed class ShopNameParser : SmftpDecoding.SmftpDecodeJobBase
  {
    public ShopNameParser(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override Synenia.Driver.YapDigiFiles.YapDigiAbstractFile ProcessJob(string line)
    {
      Synenia.Driver.YapDigiFiles.YapDigiShopNameFile file = new Synenia.Driver.YapDigiFiles.YapDigiShopNameFile();

      int index = 0;

      string[] fields = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(line, ',').ToArray();


      try
      {

        file.ShopNumber = int.Parse(fields[index++]);
        index++;
        index++;
        // Runs once, so each line adds at most one name.
        for (int nameIndex = 0; nameIndex < 1; nameIndex++)
        {
          
          if (fields[index+1] != string.Empty)
          {
            Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString name = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString();
            name.FontSize = MapFontSize((Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPFontSizeTypes)int.Parse(fields[index++]));
            name.Text = fields[index++];
            file.Names.Add(name);
          }
          else
          {
            index += 2;
          }
        }
      }
      catch (Exception ex)
      {
        file.IsCorrupted = true;
        // Because index++ runs before each read, the index shown is one past the failing field; a
        // bad shop number reports i: 1.
        file.CorruptedInfo = "i: " + index.ToString() +" - "+ ex.ToString();
      }

      return file;
    }
  }
}
