using System;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDevice
{
    /// <summary>
    /// Base of the device resolvers; tells which file type a record object belongs to.
    /// </summary>
    public class SupportedFileTypeResolver
    {
        /// <summary>
        /// The record's class name without "YapDigi" names its file type, with or without the
        /// "File" ending and in any letter case (YapDigiPluFile gives PLUFile, YapDigiRMPresetKeyFile
        /// gives RMPresetKey). A class with no such name gives Unknown.
        /// </summary>
        public YapDeviceSupportedFileTypes GetFileType(YapDigiAbstractFile supportedFile)
        {
            string name = supportedFile.GetType().Name;
            if (name.StartsWith("YapDigi"))
            {
                name = name.Substring("YapDigi".Length);
            }

            YapDeviceSupportedFileTypes fileType;
            if (Enum.TryParse(name, true, out fileType))
            {
                return fileType;
            }
            if (name.EndsWith("File") && Enum.TryParse(name.Substring(0, name.Length - "File".Length), true, out fileType))
            {
                return fileType;
            }
            return YapDeviceSupportedFileTypes.Unknown;
        }
    }
}
