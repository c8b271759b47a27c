/*
 * Turns the lines of a PC-scale version file into a DeviceModelInfoPcScale. Each line is matched
 * against fixed key prefixes, and the text after the key and one separator character is kept.
 * Lines with no known key are skipped, and fields whose key never appears stay null.
 */
using System;

namespace Synenia.Driver.Api.Executor.ModelDetector
{
    public class DetectDeviceHelper
    {
        public DeviceModelInfoPcScale Mapper(string[] text)
        {
            var model = new DeviceModelInfoPcScale();
            foreach (var line in text)
            {
                if (line.StartsWith("name"))
                {
                    // Offset 5 skips the four-letter key and its separator, so "name DPS1234X"
                    // gives the model "DPS1234X".
                    model.DeviceModel = line.Substring(5);
                    // DPS names keep seven characters as the type and all others keep six, so the
                    // example above yields the type "DPS1234".
                    if (model.DeviceModel.StartsWith("DPS"))
                    {
                        model.DeviceType = line.Substring(5, 7);
                    }
                    else
                    {
                        model.DeviceType = line.Substring(5, 6);
                    }
                }
                else if (line.StartsWith("pcscale"))
                {
                    model.PcScaleVersion = line.Substring(8);
                }
                else if (line.StartsWith("qt"))
                {
                    // Prefix checks are case-sensitive, so a "QT_TYPE" line does not match here
                    // and reaches its own branch below.
                    model.QtVersion = line.Substring(3);
                }
                else if (line.StartsWith("QT_TYPE"))
                {
                    model.QtType = line.Substring(8);
                }
                else if (line.StartsWith("date"))
                {
                    // The first date line sets the setup date, and every later one overwrites
                    // PatchDate, so with three date lines the third one wins.
                    if (model.SetupDate == null)
                    {
                        model.SetupDate = line.Substring(5);
                    }
                    else
                    {
                        model.PatchDate = line.Substring(5);
                    }
                }
                else if (line.StartsWith("time"))
                {
                    // Time lines follow the same rule as dates: the first is the setup time and
                    // the last is the patch time.
                    if (model.SetupTime == null)
                    {
                        model.SetupTime = line.Substring(5);
                    }
                    else
                    {
                        model.PatchTime = line.Substring(5);
                    }
                }
                else if (line.StartsWith("PLATFORM"))
                {
                    model.Platform = line.Substring(9);
                }
                else if (line.StartsWith("CPU"))
                {
                    model.Cpu = line.Substring(4);
                }
                else if (line.StartsWith("DISTRIBUTION"))
                {
                    model.Distribution = line.Substring(13);
                }
                else if (line.StartsWith("ARCHOS"))
                {
                    model.Archos = line.Substring(7);
                }
                else if (line.StartsWith("PRODUCT"))
                {
                    model.Product = line.Substring(8);
                }
                else if (line.StartsWith("DATABASE"))
                {
                    model.DatabaseType = line.Substring(9);
                }
                else if (line.StartsWith("TWS_DATABASE_VER"))
                {
                    // The offset is the key's 16 characters plus one separator.
                    model.DatabaseVersion = line.Substring(17);
                }
            }
            return model;
        }
    }
}
