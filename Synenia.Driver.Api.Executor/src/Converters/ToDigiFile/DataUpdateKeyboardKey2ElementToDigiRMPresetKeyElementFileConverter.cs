/*
 * Converts a keyboard preset key element update into a device preset key element record. The
 * preset number is always copied. Deleted entries stop after the delete flag. Live entries get
 * their numbers copied directly and their four enum fields converted with EnumUtils.Map.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateKeyboardKey2ElementToDigiRMPresetKeyElementFileConverter : IFileConverter<DataUpdateKeyboardKey2Element, YapDigiRMPresetKeyElementFile>
    {
        public YapDigiRMPresetKeyElementFile Convert(DataUpdateKeyboardKey2Element source)
        {
            var target = new YapDigiRMPresetKeyElementFile();
            target.PresetNumber = source.PresetNumber;

            // A deletion record carries only the preset number and the flag.
            if (source.IsDeleted)
            {
                target.FlagForDeleting = true;
                return target;
            }

            target.PresetGroupNumber = source.PresetGroupNumber;
            // Enum values are converted by EnumUtils.Map into the device enum type, not cast
            // directly.
            target.PresetKeyMode = EnumUtils.Map<YapRMPresetKeyMode>(source.PresetKeyMode);
            target.PresetPageNumber = source.PresetPageNumber;
            target.PresetKeyCode = EnumUtils.Map<YapRMPresetKeyCode>(source.PresetKeyCode);
            // The target property is named PresetKeyParametr and receives PresetKeyParameter.
            target.PresetKeyParametr = source.PresetKeyParameter;
            target.PresetBtnTemplate = source.PresetBtnTemplate;
            target.PresetElementType = EnumUtils.Map<YapRMPresetElementType>(source.PresetElementType);
            target.PresetElementValue = EnumUtils.Map<YapRMPresetElementValue>(source.PresetElementValue);
            // This raw value is copied as is, separate from the mapped PresetElementValue enum
            // just above.
            target.PresetElementValueValue = source.PresetElementValueValue;

            return target;
        }
    }
}
