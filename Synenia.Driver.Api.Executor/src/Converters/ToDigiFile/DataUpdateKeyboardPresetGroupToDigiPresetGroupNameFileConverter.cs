/*
 * Converts a data-update preset group into a device group-name record keyed by the group number. A
 * deleted group gets only that number and the delete flag. Otherwise the plain name and four
 * language names are copied, and each language name is re-encoded with its own codepage and paired
 * with the matching Encoding object.
 */
using System;
using System.Text;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateKeyboardPresetGroupToDigiPresetGroupNameFileConverter : IFileConverter<DataUpdateKeyboardPresetGroup, YapDigiPresetGroupNameFile>
    {
        public YapDigiPresetGroupNameFile Convert(DataUpdateKeyboardPresetGroup source)
        {
            var item = new YapDigiPresetGroupNameFile();
            item.PresetGroupNumber = source.Number;
            if (source.IsDeleted)
            {
                item.FlagForDeleting = source.IsDeleted;
                return item;
            }
           
            item.Name = source.Name;                
            item.Name1 = source.Language1Name.ConvertToEncoding(source.Language1NameCodepage);
            // A null codepage leaves the encoding null; a non-null codepage name goes through
            // Encoding.GetEncoding, which throws ArgumentException when the name is not
            // recognised, so one bad codepage fails the whole conversion.
            item.Name1Encoding = source.Language1NameCodepage == null ? null : Encoding.GetEncoding(source.Language1NameCodepage);
            item.Name2 = source.Language2Name.ConvertToEncoding(source.Language2NameCodepage);
            item.Name2Encoding = source.Language2NameCodepage == null ? null : Encoding.GetEncoding(source.Language2NameCodepage);
            item.Name3 = source.Language3Name.ConvertToEncoding(source.Language3NameCodepage);
            item.Name3Encoding = source.Language3NameCodepage == null ? null :  Encoding.GetEncoding(source.Language3NameCodepage);
            item.Name4 = source.Language4Name.ConvertToEncoding(source.Language4NameCodepage);
            item.Name4Encoding = source.Language4NameCodepage == null ? null :  Encoding.GetEncoding(source.Language4NameCodepage);

            return item;
        }
    }
}
