/*
 * Builds a button template update by copying only the template code, width and height. That code
 * is the same PresetBtnTemplateCode carried by the key and layout converters in this folder.
 */
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiRMPresetButtonTemplateFileToDataUpdateKeyboardPresetButtonTemplateConverter : IFileConverter<YapDigiRMPresetButtonTemplateFile, DataUpdateKeyboardPresetButtonTemplate>
{
    public DataUpdateKeyboardPresetButtonTemplate Convert (YapDigiRMPresetButtonTemplateFile source)
    {
        return new ()
        {
            PresetBtnTemplateCode = source.PresetBtnTemplateCode,
            PresetButtonWidth = source.PresetButtonWidth,
            PresetButtonHeight = source.PresetButtonHeight,
        };
    }


}
