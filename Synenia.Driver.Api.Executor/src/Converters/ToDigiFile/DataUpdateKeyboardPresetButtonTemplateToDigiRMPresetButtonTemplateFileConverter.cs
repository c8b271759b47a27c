/*
 * Turns a data-update preset button template into its device file record; the template code is
 * always set, a deleted template returns with just that code and the delete flag, and a live one
 * also gets its button width and height.
 */
using System;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateKeyboardPresetButtonTemplateToDigiRMPresetButtonTemplateFileConverter : IFileConverter<DataUpdateKeyboardPresetButtonTemplate, YapDigiRMPresetButtonTemplateFile>
    {
        public YapDigiRMPresetButtonTemplateFile Convert(DataUpdateKeyboardPresetButtonTemplate source)
        {
            var item = new YapDigiRMPresetButtonTemplateFile();
            item.PresetBtnTemplateCode = source.PresetBtnTemplateCode;
            if (source.IsDeleted)
            {
                item.FlagForDeleting = true;
                return item;
            }
            item.PresetButtonWidth = source.PresetButtonWidth;
            item.PresetButtonHeight = source.PresetButtonHeight;            

            return item;
        }
    }
}
