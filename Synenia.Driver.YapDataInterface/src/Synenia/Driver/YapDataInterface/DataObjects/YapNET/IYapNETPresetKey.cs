/*
 * Preset key definition. It holds page, position and button size, a display number, image data,
 * color and status enums from the YapDigiFiles library, a group number, a delete flag, and a
 * YapDataKeyboardTypeTypes type.
 */
using System;
using System.Drawing;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETPresetKey
    {
        int Border { get; set; }
        int DisplayNumber { get; set; }
        int ImageNumber { get; set; }
        /// <summary>
        /// The ImageFile string and the ImageData Bitmap both describe the key image, and nothing
        /// here keeps them in step.
        /// </summary>
        string ImageFile { get; set; }
        Bitmap ImageData { get; set; }
        Synenia.Driver.YapDigiFiles.Enums.YapPresetColorTypes PresetColor { get; set; }
        int PageNumber { get; set; }
        int PositionX { get; set; }
        int PositionY { get; set; }
        /// <summary>
        /// Button height and width are doubles, while PositionX and PositionY are ints.
        /// </summary>
        double PresetButtonHeight { get; set; }
        double PresetButtonWidth { get; set; }
        int PresetCSize { get; set; }
        string PresetKeySwitch { get; set; }
        string PresetName { get; set; }
        int PresetNumber { get; set; }
        int PresetRefererToFile { get; set; }
        Synenia.Driver.YapDigiFiles.Enums.YapPresetStatusTypes PresetStatus { get; set; }
        string SystemFile { get; set; }
        Boolean Delete { get; set; }
        int GroupNumber { get; set; }
        Synenia.Driver.YapDataInterface.Enums.YapDataKeyboardTypeTypes PresetType { get; set; }
    }
}
