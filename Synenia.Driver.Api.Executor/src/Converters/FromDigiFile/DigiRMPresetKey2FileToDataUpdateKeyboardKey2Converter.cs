/*
 * Maps a preset key record to a DataUpdateKeyboardKey2. PresetKeyMode and PresetKeyCode go through
 * EnumUtils.Map into the update model's enums; every other value is copied unchanged, and the
 * source's PresetKeyParametr lands in PresetKeyParameter. The result keeps both
 * PresetBtnTemplateCode and PresetLayoutCode, which are the same codes that the template and
 * layout converters in this folder emit.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiRMPresetKey2FileToDataUpdateKeyboardKey2Converter : IFileConverter<YapDigiRMPresetKeyFile, DataUpdateKeyboardKey2>
{
    public DataUpdateKeyboardKey2 Convert (YapDigiRMPresetKeyFile source)
    {
        return new ()
        {
            PresetNumber = source.PresetNumber,
            PresetGroupNumber = source.PresetGroupNumber,
            PresetKeyMode = EnumUtils.Map<DataUpdateKeyboard2KeyMode>(source.PresetKeyMode),
            PresetPageNumber = source.PresetPageNumber,
            PresetKeyCode = EnumUtils.Map<DataUpdateKeyboard2KeyCode>(source.PresetKeyCode),
            PresetKeyParameter = source.PresetKeyParametr,
            PresetBtnTemplateCode = source.PresetBtnTemplateCode,
            ReadOnly = source.ReadOnly,
            PositionX = source.PositionX,
            PositionY = source.PositionY,
            PresetButtonWidth = source.PresetButtonWidth,
            PresetButtonHeight = source.PresetButtonHeight,
            PresetLayoutCode = source.PresetLayoutCode
        };
    }
}
