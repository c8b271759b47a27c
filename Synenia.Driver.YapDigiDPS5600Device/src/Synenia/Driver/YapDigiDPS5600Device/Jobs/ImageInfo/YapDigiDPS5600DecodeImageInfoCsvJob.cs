/*
 * Decodes one comma-separated image info row into an image info file. The image number comes from
 * column 3 and the image type from column 10, which are the positions the image info encoder
 * writes them to. A parse or index failure marks the file corrupted instead of throwing.
 */
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs.ImageInfo
{
    sealed class YapDigiDPS5600DecodeImageInfoCsvJob : Dps5600Printing.Dps5600FormatJob
    {
        public YapDigiDPS5600DecodeImageInfoCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string line)
        {
            string[] fields = Synenia.Driver.YapDigiDevice.Utils.CsvHelper.ParseRow(line, ',').ToArray();
            YapDigiImageInfoFile file = new YapDigiImageInfoFile();
            int field = 0;

            try
            {

                file.ImageNumber = int.Parse(fields[3]);
                // Enum.Parse accepts the numeric text that the encoder writes, as well as a member
                // name.
                file.Type = 
                    (YapImageTypes)System.Enum.Parse(typeof(YapImageTypes), fields[10]);

            }
            catch (System.Exception exc)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + field + " - " + exc.ToString();
            }
            return file;
        }
    }
}
