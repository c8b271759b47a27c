/*
 * Converts a keyboard preset key update into a device preset key record. The preset number is
 * always copied. A deleted key yields only the delete flag. A live key gets its mode and code
 * enums converted with EnumUtils.Map. Its grouping, template, read-only flag, position, size and
 * layout values are copied unchanged.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateKeyboardKey2ToDigiRMPresetKeyFileConverter : IFileConverter<DataUpdateKeyboardKey2, YapDigiRMPresetKeyFile>
    {
        public YapDigiRMPresetKeyFile Convert(DataUpdateKeyboardKey2 source)
        {
            var target = new YapDigiRMPresetKeyFile();
            target.PresetNumber = source.PresetNumber;

            // When deleting, the layout and geometry fields are not filled in.
            if (source.IsDeleted)
            {
                target.FlagForDeleting = true;
                return target;
            }

            target.PresetGroupNumber = source.PresetGroupNumber;
            target.PresetKeyMode = EnumUtils.Map<YapRMPresetKeyMode>(source.PresetKeyMode);
            target.PresetPageNumber = source.PresetPageNumber;
            target.PresetKeyCode = EnumUtils.Map<YapRMPresetKeyCode>(source.PresetKeyCode);
            target.PresetKeyParametr = source.PresetKeyParameter;
            // This record takes a template code, where the element converter takes
            // PresetBtnTemplate.
            target.PresetBtnTemplateCode = source.PresetBtnTemplateCode;
            target.ReadOnly = source.ReadOnly;
            // Position and button size are copied as given, with no range checks.
            target.PositionX = source.PositionX;
            target.PositionY = source.PositionY;
            target.PresetButtonWidth = source.PresetButtonWidth;
            target.PresetButtonHeight = source.PresetButtonHeight;
            target.PresetLayoutCode = source.PresetLayoutCode;

            return target;
        }
    }
}
