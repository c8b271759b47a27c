/*
 * Encodes a production-place file as one CSV row: date, spare, 0, place number and deletion flag,
 * then the first name's font code. All place names follow, joined by single spaces in one quoted
 * column of at most 110 characters, and an empty spare ends the row.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600EncodeProductionPlaceCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeProductionPlaceCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // PlaceNames must hold at least one entry, because the font code is read from its
            // first element before the loop.
            YapDigiProductionPlaceFile ProductionPlace = supportedFile as YapDigiProductionPlaceFile;

            string result = string.Empty;
            result += DateTime.Now.ToString("yyyyMMdd") + ",";
            result += ",";//Spare
            result += "0,";//Separator
            result += ProductionPlace.PlaceNumber + ",";
            result += ((Byte)Convert.ToByte(ProductionPlace.FlagForDeleting)).ToString() + ",";
            result += ((int)GetFontSize(ProductionPlace.PlaceNames[0].FontSize)).ToString() + ",";

            // 110 bytes
            int stringLength = 110;
            // All names share one 110-character budget, and each joining space takes one from it;
            // "North" and "Farm" give "North Farm" and use 10. Once the budget is spent, later
            // names add only their separating space.
            for (int i = 0; i < ProductionPlace.PlaceNames.Count; i++)
            {
                if (i == 0)
                {
                    result += "\"";
                }
                else
                {
                    result += " ";
                    stringLength--;
                }

                string strName = ProductionPlace.PlaceNames[i].Text;
                {
                    // Quotes are doubled first, so the budget counts each embedded quote as two
                    // characters.
                    strName = strName.Replace("\"", "\"\"");

                    int len = strName.Length;
                    if (len > stringLength)
                    {
                        len = stringLength;
                    }

                    for (int k = 0; k < len; k++)
                    {
                        result += strName[k];
                        stringLength--;
                    }
                }
            }

            result += "\",";
            result += ",";//Spare

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(result);
            streamWriter.Flush();
        }
    }
}
