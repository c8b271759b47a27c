/*
 * Copies a preset layout record into a keyboard layout update. Only PresetKeyMode is translated
 * through EnumUtils.Map; PresetKeyCode is assigned directly, unlike the key converter, which maps
 * it. The template code, position and button size pass through unchanged.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiRMPresetLayoutFileToDataUpdateKeyboardPresetLayoutElementConverter : IFileConverter<YapDigiRMPresetLayoutFile, DataUpdateKeyboardPresetLayout>
{
    public DataUpdateKeyboardPresetLayout Convert (YapDigiRMPresetLayoutFile source)
    {
        return new ()
        {
            PresetLayoutNumber = source.PresetLayoutNumber,

            PresetLayoutCode = source.PresetLayoutCode,
            PresetKeyMode = EnumUtils.Map<DataUpdateKeyboard2KeyMode>(source.PresetKeyMode),
            PresetBtnTemplateCode = source.PresetBtnTemplateCode,

            PositionX = source.PositionX,
            PositionY = source.PositionY,
            PresetButtonWidth = source.PresetButtonWidth,
            PresetButtonHeight = source.PresetButtonHeight,
            PresetKeyCode = source.PresetKeyCode,
        };
    }
}
