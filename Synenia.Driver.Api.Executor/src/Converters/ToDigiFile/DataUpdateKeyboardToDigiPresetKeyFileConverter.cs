/*
 * Expands one data-update keyboard into a list of device preset key records, one per item in
 * source.Items and in the same order. Each record gets the keyboard's type and number plus the
 * key's own number. The key's action picks a preset status, and that status decides whether the
 * key's Value string is read as an integer switch or as the name of a function enum member.
 * Optional image number, system file and text are copied only when present. Any unsupported type,
 * unsupported action or unparsable value throws and aborts the whole list, so no partial result is
 * returned.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateKeyboardToDigiPresetKeyFileConverter : IFileConverter<DataUpdateKeyboard, IList<YapDigiPresetKeyFile>>
    {
        public IList<YapDigiPresetKeyFile> Convert(DataUpdateKeyboard source)
        {
            // An empty Items collection yields an empty list.
            var keyFile = new List<YapDigiPresetKeyFile>();

            foreach (var sourceKey in source.Items)
            {
                var item = new YapDigiPresetKeyFile();

                // The keyboard type is checked per key inside the loop, so an unsupported type
                // only throws when the keyboard has at least one item.
                switch (source.KeyboardType)
                {
                    case DataUpdateKeyboardType.GeneralKeyboard:
                        item.PresetType = YapDigiFiles.Enums.YapPresetTypes.FreeStyle2GKeyboard;
                        break;
                    case DataUpdateKeyboardType.InternetKeyboard:
                        item.PresetType = YapDigiFiles.Enums.YapPresetTypes.FreeStyle2IKeyboard;
                        break;
                    default:
                        throw new NotImplementedException();
                }

                item.PresetNumber = sourceKey.Number;
                item.KeyboardNumber = source.Number;

                // Each action maps to the status with the same name; any action outside these
                // eight throws NotImplementedException.
                switch (sourceKey.Action)
                {
                    case DataUpdateKeyboardKeyAction.Switch:
                        item.PresetStatus = YapDigiFiles.Enums.YapPresetStatusTypes.Switch;
                        break;
                    case DataUpdateKeyboardKeyAction.Function:
                        item.PresetStatus = YapDigiFiles.Enums.YapPresetStatusTypes.Function;
                        break;
                    case DataUpdateKeyboardKeyAction.CustomFunction:
                        item.PresetStatus = YapDigiFiles.Enums.YapPresetStatusTypes.CustomFunction;
                        break;
                    case DataUpdateKeyboardKeyAction.Disabled:                        
                        item.PresetStatus = YapDigiFiles.Enums.YapPresetStatusTypes.Disabled;
                        break;
                    case DataUpdateKeyboardKeyAction.Macro:                        
                        item.PresetStatus = YapDigiFiles.Enums.YapPresetStatusTypes.Macro;
                        break;
                    case DataUpdateKeyboardKeyAction.Digit:
                        item.PresetStatus = YapDigiFiles.Enums.YapPresetStatusTypes.Digit;
                        break;
                    case DataUpdateKeyboardKeyAction.Symbol:
                        item.PresetStatus = YapDigiFiles.Enums.YapPresetStatusTypes.Symbol;
                        break;
                    case DataUpdateKeyboardKeyAction.InternetSwitch:
                        item.PresetStatus = YapDigiFiles.Enums.YapPresetStatusTypes.InternetSwitch;
                        break;
                    default:
                        throw new NotImplementedException();
                }

                switch (item.PresetStatus)
                {
                    case YapDigiFiles.Enums.YapPresetStatusTypes.Switch:
                    case YapDigiFiles.Enums.YapPresetStatusTypes.Macro:
                    case YapDigiFiles.Enums.YapPresetStatusTypes.CustomFunction:
                    case YapDigiFiles.Enums.YapPresetStatusTypes.Symbol:
                    case YapDigiFiles.Enums.YapPresetStatusTypes.Digit:
                    case YapDigiFiles.Enums.YapPresetStatusTypes.Disabled:
                    case YapDigiFiles.Enums.YapPresetStatusTypes.InternetSwitch:
                        // For every status except Function, Value must hold a decimal integer:
                        // "12" gives PresetKeySwitch 12, while null throws ArgumentNullException
                        // and text such as "F1" throws FormatException.
                        item.PresetKeySwitch = Int32.Parse(sourceKey.Value);
                        break;

                    case YapDigiFiles.Enums.YapPresetStatusTypes.Function:

                        // Here Value is the name of a YapPresetFunctionTypes member, parsed
                        // case-sensitively, and an unknown name throws ArgumentException. A value
                        // of "CustomFunction" also copies the key's CustomFunctionCode, so that
                        // code is only carried for Function-status keys with that exact value, not
                        // for CustomFunction-status keys.
                        if (sourceKey.Value == "CustomFunction")
                        {                            
                            item.CustomFunctionCode = sourceKey.CustomFunctionCode;
                            item.PresetKeyFunction = (YapDigiFiles.Enums.YapPresetFunctionTypes)Enum.Parse(typeof(YapDigiFiles.Enums.YapPresetFunctionTypes), sourceKey.Value);
                            break;
                        }
                        
                        item.PresetKeyFunction = (YapDigiFiles.Enums.YapPresetFunctionTypes)Enum.Parse(typeof(YapDigiFiles.Enums.YapPresetFunctionTypes), sourceKey.Value);                        
                        break;

                    default:
                        throw new NotImplementedException();
                }
                
                // Image number, system file and text are copied only when set; otherwise the
                // record keeps its defaults, and empty strings are treated like null.
                if (sourceKey.ImageNumber.HasValue)
                {
                    item.ImageNumber = sourceKey.ImageNumber.Value;
                }

                if (!string.IsNullOrEmpty(sourceKey.SystemFile))
                {
                    item.SystemFile = sourceKey.SystemFile;
                }
                
                if (!string.IsNullOrEmpty(sourceKey.Text))
                {
                    item.PresetName = sourceKey.Text;                 
                }

                keyFile.Add(item);
            }

            return keyFile;
        }
    }
}
