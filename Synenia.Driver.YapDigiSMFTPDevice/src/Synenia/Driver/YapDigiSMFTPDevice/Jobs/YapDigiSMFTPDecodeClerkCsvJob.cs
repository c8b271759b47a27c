/*
 * Maps clerk CSV records to YapDigiClerkFile and back. The decoder reads the number, skips the
 * flag, then reads the name, numeric password and status by index. A missing field or non-numeric
 * value sets IsCorrupted and stores the index and the exception. The encoder writes the number,
 * the delete flag, the quoted name cut to 16 escaped characters, the password and the status code
 * on one line.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeClerkCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeClerkCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var file = new YapDigiClerkFile();
            var i = 0;

            try
            {
                file.ClerkNumber = int.Parse(fields[i++]);
                i++; // Flag
                file.ClerkName = fields[i++];
                file.ClerkPassword = int.Parse(fields[i++]);
                // The parsed integer is cast straight to the enum, so a number with no named
                // member is kept as it is.
                file.ClerkStatus = (YapClerkStatusTypes)int.Parse(fields[i++]);
            }
            catch (Exception e)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + e;
            }
            return file;
        }
    }

    internal sealed class YapDigiSMFTPEncodeClerkCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeClerkCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // A file of any other type gives null here, and the first member access throws.
            var file = supportedFile as YapDigiClerkFile;
            var strBuf = string.Empty;
            strBuf = strBuf + file.ClerkNumber + ",";
            strBuf = strBuf + Convert.ToByte(file.FlagForDeleting) + ",";

            const int maxChar = 16;
            var clerkName = file.ClerkName.Replace("\"", "\"\"");
            var textLenght = clerkName.Length;
            if (textLenght > maxChar)
                textLenght = maxChar;
            // Example: a name of fifteen letters plus one quote doubles to 17 characters. It is
            // cut to 16, ending in a single quote, and then drops to 15.
            if (clerkName.Substring(0, textLenght).Split('"').Length % 2 == 0) textLenght--;

            strBuf += '"';

            var i = 0;
            while (i < textLenght)
            {
                strBuf += clerkName[i];
                ++i;
            };

            strBuf += "\",";

            // Password and status are written unquoted as plain integers.
            strBuf = strBuf + file.ClerkPassword + ',';
            strBuf += (int) file.ClerkStatus;

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(strBuf);
            streamWriter.Flush();
        }
    }
}
