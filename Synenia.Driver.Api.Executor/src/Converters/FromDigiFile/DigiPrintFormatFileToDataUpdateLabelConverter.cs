/*
 * Builds a label update from a print format record by copying its number, name and size, and by
 * adding one label field per source field. Each field's position and size are copied as they
 * stand, its rotation type becomes degrees through ConvertAngle, and its remaining settings travel
 * as a list of name and value strings.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.Models.DataUpdate.Labels;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiPrintFormatFileToDataUpdateLabelConverter : IFileConverter<YapDigiPrintFormatFile, DataUpdateLabel>
{
    public DataUpdateLabel Convert (YapDigiPrintFormatFile source)
    {
        var label = new DataUpdateLabel();

        label.Number = source.PrintFormatNumber;
        label.Name = source.Name;
        label.Width = source.PrintFormatWidth;
        label.Height = source.PrintFormatHeight;
        // A gap of zero is treated as absent, so Gap keeps its default.
        if (source.GAP != 0)
        {
            label.Gap = source.GAP;
        }

        foreach (var item in source.Fields)
        {
            // Every setting is sent as a string. Booleans are written by hand as lowercase "true"
            // or "false" rather than through bool.ToString, which would give "True" or "False".
            var parameters = new List<Property>
            {
                new() { Name = "FontSize", Value = item.CharacterSize.ToString() },
                new() { Name = "Linerless", Value = item.Linerless ? "true" : "false" },
                new() { Name = "Thickness", Value = item.ThicknessFrame.ToString() },
                new() { Name = "LinkedTextNumber", Value = item.TextNumber.ToString() },
                new() { Name = "LinkedImageNumber", Value = item.ImageNumber.ToString() },
                new() { Name = "HorizontalAlignment", Value = item.Alignment.ToString() },
                new() { Name = "VerticalAlignment", Value = item.VerticalAlignment.ToString() },
                new() { Name = "PrintTextAsQrCode", Value = item.PrintTextAsQrCode ? "true" : "false" }
            };
            // The anchor is fixed to Center for every field, so the copied X and Y are declared as
            // the field's center point.
            var p = new DataUpdateLabelField
            {
                X = item.X,
                Y = item.Y,
                PositionAnchor = DataUpdateLabelFieldPositionAnchor.Center,
                Width = item.Width,
                Height = item.Height,
                Angle = ConvertAngle(item.Angle),

                Name = item.Fieldname.ToString(),
                Status = item.Status.ToString(),
                Parameters = parameters
            };

            label.Fields.Add(p);
        }


        return label;
    }
    /// <summary>
    /// Only the three listed rotations give a nonzero angle. Any other value, including one not
    /// named in the enum, gives 0; for example Angle270 gives 270.0.
    /// </summary>
    private double ConvertAngle (YapAngleTypes angleType) => angleType switch
    {
        YapAngleTypes.Angle90 => 90,
        YapAngleTypes.Angle180 => 180,
        YapAngleTypes.Angle270 => 270,
        _ => 0,
    };

}
