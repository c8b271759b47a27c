/*
 * Builds one comma-separated image info row from an image info file and writes it as a single
 * line. Every value ends with a comma, so the row also ends with one.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs.ImageInfo
{
    sealed class YapDigiDPS5600EncodeImageInfoCsvJob : Dps5600Labels.Dps5600EncodeJobBase
    {

        public YapDigiDPS5600EncodeImageInfoCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiImageInfoFile file = supportedFile as YapDigiImageInfoFile;

            string dataRow = string.Empty;
            dataRow += System.DateTime.Now.ToString("yyyyMMdd") + ",";
            dataRow += ",";
            dataRow += "0,";
            dataRow += file.ImageNumber + ",";
            // Convert.ToByte turns the deletion flag into 1 or 0.
            dataRow += System.Convert.ToByte(file.FlagForDeleting) + ",";
            dataRow += ",";
            dataRow += ",";
            dataRow += ",";
            dataRow += "0,";
            dataRow += "0,";
            // The type goes out as its numeric enum value at column 10, counting from 0. The
            // columns before it are date, empty, 0, number, flag, three empties, 0 and 0, so the
            // decoder reads the type from column 10.
            dataRow += (int)file.Type + ",";
            dataRow += "0,";
            dataRow += "0,";

            StreamWriter writer = new StreamWriter(dataStream, CharacterEncoding);
            writer.WriteLine(dataRow);
            writer.Flush();
        }
    }
}
