/*
 * Encodes a storage temperature file as one line in the device's character encoding. It writes the
 * number and the delete flag as 0 or 1, followed by an enabled, negative and magnitude triple for
 * the minimum and another for the maximum.
 */
using System.IO;
using System;
using System.Text;

namespace StorageTemperatureWriting
{
  internal sealed class StorageTemperatureWriter : SmftpEncoding.SmftpEncodeJobBase
  {
    public StorageTemperatureWriter(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override void ProcessJob(Synenia.Driver.YapDigiFiles.YapDigiAbstractFile abstractFile, Stream output)
    {
      Synenia.Driver.YapDigiFiles.YapDigiStorageTemperatureFile file = abstractFile as Synenia.Driver.YapDigiFiles.YapDigiStorageTemperatureFile;

      string content = string.Empty;

      int minTemperature = -127, maxTemperature = 127;

      content += file.TemperatureNumber + ",";
      content += Convert.ToByte(file.FlagForDeleting) + ",";
      if (file.TemperatureNames.Count > 0)
      {
        try
        {
          // Unparsable text is ignored and the default is kept. The defaults -127 and 127 fall
          // outside the accepted range, so they come out as a disabled limit.
          minTemperature = int.Parse(file.TemperatureNames[0].Text);
        }
        catch
        {
        }
      }
      // Only -125 to 125 is written as enabled: -20 becomes 1,1,20, while -126 becomes 0,0,0.
      if (minTemperature > -126 && minTemperature < 126)
      {
        content += "1," + (minTemperature < 0 ? "1" : "0") + "," + Math.Abs(minTemperature) + ",";
      }
      else
      {
        content += "0,0,0,";
      }
      if (file.TemperatureNames.Count > 1)
      {
        try
        {
          maxTemperature = int.Parse(file.TemperatureNames[1].Text);
        }
        catch
        {
        }
      }
      else
      {
        // With a single name, its value serves as both minimum and maximum.
        if (file.TemperatureNames.Count > 0)
        {
          try
          {
            maxTemperature = int.Parse(file.TemperatureNames[0].Text);
          }
          catch
          {
          }
        }
      }
      if (maxTemperature > -126 && maxTemperature < 126)
      {
        content += "1,";
        content += (maxTemperature < 0 ? "1" : "0") + ",";
        content += Math.Abs(maxTemperature);
      }
      else
      {
        content += "0,0,0";
      }

      StreamWriter writer = new StreamWriter(output, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
      writer.WriteLine(content);
      writer.Flush();
    }
  }
}
