/*
 * Converts one preset key element record into a DataUpdateKeyboardKey2Element. The preset, group
 * and page numbers, the key parameter, the button template and PresetElementValueValue are copied
 * as they are. Key mode, key code, element type and element value go through EnumUtils.Map into
 * the keyboard model's enums. The mapped PresetElementValue and the raw PresetElementValueValue
 * are separate fields, and both are set on the result.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    /// Конвертер из <see cref="YapDigiRMPresetKeyElementFile"/> в <see cref="DataUpdateKeyboardKey2Element"/>
    /// </summary>
    public class DigiPresetKey2ElementFileToDataUpdateKeyboardKey2ElementConverter : IFileConverter<YapDigiRMPresetKeyElementFile, DataUpdateKeyboardKey2Element>
    {
        public DataUpdateKeyboardKey2Element Convert(YapDigiRMPresetKeyElementFile source)
        {
            return new DataUpdateKeyboardKey2Element()
                       {
                           PresetNumber = source.PresetNumber,
                           PresetGroupNumber = source.PresetGroupNumber,
                           PresetKeyMode = EnumUtils.Map<DataUpdateKeyboard2KeyMode>(source.PresetKeyMode),
                           PresetPageNumber = source.PresetPageNumber,
                           PresetKeyCode = EnumUtils.Map<DataUpdateKeyboard2KeyCode>(source.PresetKeyCode),
                           PresetKeyParameter = source.PresetKeyParametr,
                           PresetBtnTemplate = source.PresetBtnTemplate,
                           PresetElementType = EnumUtils.Map<DataUpdateKeyboard2ElementType>(source.PresetElementType),
                           PresetElementValue = EnumUtils.Map<DataUpdateKeyboard2ElementValue>(source.PresetElementValue),
                           PresetElementValueValue = source.PresetElementValueValue
                       };
        }
    }
}
