/*
 * Copies a preset button template element record into the keyboard update model, property by
 * property. The only value that is converted is TextKey, which EnumUtils.Map turns into a
 * DataUpdateKeyboard2ElementValue. Everything else passes through under its own name or a close
 * one: EId becomes ElementId, PositionX and PositionY become X and Y, and PresetButtonWidth and
 * PresetButtonHeight become Width and Height. Colors, font and arc settings are copied without
 * change.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiRMPresetButtonTemplateElementFileToDataUpdateKeyboardPresetButtonTemplateElementConverter : IFileConverter<YapDigiRMPresetButtonTemplateElementFile, DataUpdateKeyboardPresetButtonTemplateElement>
{
    public DataUpdateKeyboardPresetButtonTemplateElement Convert (YapDigiRMPresetButtonTemplateElementFile source)
    {
        return new ()
        {
            PresetButtonTemplateElementId = source.PresetButtonTemplateElementId,
            ElementId = source.EId,

            PresetElementCode = source.PresetElementCode,
            PresetType = source.PresetType,

            X = source.PositionX,
            Y = source.PositionY,
            Width = source.PresetButtonWidth,
            Height = source.PresetButtonHeight,

            BgRgb = source.BgRgb,
            Text = source.Text,

            TextRgb = source.TextRgb,
            TextFontName = source.TextFontName,
            TextFontSize = source.TextFontSize,

            BgRgbFading = source.BgRgbFading,
            BgArcWidth = source.BgArcWidth,
            BgArcHeight = source.BgArcHeight,

            TextKey = EnumUtils.Map<DataUpdateKeyboard2ElementValue>(source.TextKey),
        };
    }
}
