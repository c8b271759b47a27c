/*
 * Decodes one comma-separated line into a storage temperature file whose two names hold the
 * minimum and maximum as text in the large font. After the number and one skipped field, each
 * limit is read as an enabled flag, a sign flag and a magnitude.
 */
using System;
using System.Linq;

namespace StorageTemperatureParsing
{
  internal sealed class StorageTemperatureParser : SmftpDecoding.SmftpDecodeJobBase
  {
    public StorageTemperatureParser(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
    {
    }

    public override Synenia.Driver.YapDigiFiles.YapDigiAbstractFile ProcessJob(string line)
    {
      Synenia.Driver.YapDigiFiles.YapDigiStorageTemperatureFile file = new Synenia.Driver.YapDigiFiles.YapDigiStorageTemperatureFile();

      int index = 0;

      // These defaults are used when a limit is disabled. StorageTemperatureWriter writes these
      // out-of-range values back as disabled.
      int minTemperature = -127, maxTemperature = 127;

      string[] fields = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(line, ',').ToArray();


      try
      {

        file.TemperatureNumber = int.Parse(fields[index++]);
        index++;

        bool minEnabled = Convert.ToBoolean(int.Parse(fields[index++]));
        bool minNegative = Convert.ToBoolean(int.Parse(fields[index++]));

        if (minEnabled == true)
        {
          minTemperature = int.Parse(fields[index++]);
          if (minNegative == true)
          {
            minTemperature = -minTemperature;
          }
        }
        else
        {
          index++;
        }

        file.TemperatureNames.Add(new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString(minTemperature.ToString(), Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes.Large));

        bool maxEnabled = Convert.ToBoolean(int.Parse(fields[index++]));
        bool maxNegative = Convert.ToBoolean(int.Parse(fields[index++]));

        if (maxEnabled == true)
        {
          maxTemperature = int.Parse(fields[index++]);
          if (maxNegative == true)
          {
            maxTemperature = -maxTemperature;
          }
        }
        else
        {
          index++;
        }

        // A failure while reading the maximum leaves only the minimum name, and a failure before
        // that leaves none.
        file.TemperatureNames.Add(new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString(maxTemperature.ToString(), Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes.Large));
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
