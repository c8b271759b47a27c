/*
 * Maps a data-update preset layout to its device layout record, identified by the layout number.
 * Deleted layouts return with only that number and the delete flag. Live ones get the code,
 * template code, position, size and key code copied, with the key mode translated through
 * EnumUtils.Map into YapRMPresetKeyMode.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using System;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateKeyboardPresetLayoutToDigiRMPresetLayoutFileConverter : IFileConverter<DataUpdateKeyboardPresetLayout, YapDigiRMPresetLayoutFile>
    {
        public YapDigiRMPresetLayoutFile Convert(DataUpdateKeyboardPresetLayout source)
        {
            var item = new YapDigiRMPresetLayoutFile();
            // This is set before the deleted check because the number is all a deletion record
            // keeps.
            item.PresetLayoutNumber = source.PresetLayoutNumber;

            if (source.IsDeleted)
            {
                item.FlagForDeleting = true;
                return item;
            }
            
            item.PresetLayoutCode = source.PresetLayoutCode;
            item.PresetKeyMode = EnumUtils.Map<YapRMPresetKeyMode>(source.PresetKeyMode);
            item.PresetBtnTemplateCode = source.PresetBtnTemplateCode;
            item.PositionX = source.PositionX;
            item.PositionY = source.PositionY;
            item.PresetButtonWidth = source.PresetButtonWidth;
            item.PresetButtonHeight = source.PresetButtonHeight;
            item.PresetKeyCode = source.PresetKeyCode;
            return item;
        }
    }
}
