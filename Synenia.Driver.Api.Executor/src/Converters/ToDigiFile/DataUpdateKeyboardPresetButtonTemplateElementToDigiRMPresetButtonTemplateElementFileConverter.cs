/*
 * Builds one device file record for a preset button template element from its data-update
 * counterpart, copying fields one by one. Records marked deleted carry only their id plus the
 * delete flag, so the device side can tell which element to remove. All other records get the full
 * geometry, colour, text and font values, and the text key enum is translated through
 * EnumUtils.Map.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using System;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateKeyboardPresetButtonTemplateElementToDigiRMPresetButtonTemplateElementFileConverter : IFileConverter<DataUpdateKeyboardPresetButtonTemplateElement, YapDigiRMPresetButtonTemplateElementFile>
    {
        public YapDigiRMPresetButtonTemplateElementFile Convert(DataUpdateKeyboardPresetButtonTemplateElement source)
        {
            
            var item = new YapDigiRMPresetButtonTemplateElementFile();
            
           
            // The id is copied before the deleted check because it is the only value a deletion
            // record keeps.
            item.PresetButtonTemplateElementId = source.PresetButtonTemplateElementId;

            if (source.IsDeleted)
            {
                item.FlagForDeleting = true;
                return item;
            }
            item.EId = source.ElementId;            
            item.PresetElementCode = source.PresetElementCode;
            item.PresetType = source.PresetType;            
            item.PositionX = source.X;
            item.PositionY = source.Y;
            item.PresetButtonWidth = source.Width;
            item.PresetButtonHeight = source.Height;
            item.BgRgb= source.BgRgb;            
            item.Text = source.Text;
            item.TextRgb= source.TextRgb;            
            item.TextFontName = source.TextFontName;
            item.TextFontSize= source.TextFontSize;  
            item.BgRgbFading= source.BgRgbFading;
            item.BgArcWidth= source.BgArcWidth;
            item.BgArcHeight= source.BgArcHeight;
            // This is the only field that is converted rather than assigned directly: the source
            // text key is mapped into the YapRMPresetElementValue enum.
            item.TextKey = EnumUtils.Map<YapRMPresetElementValue>(source.TextKey);
            return item;
        }
    }
}
