/*
 * Names the kinds of file the RM5800 driver recognises, from images and preset keys to PLU,
 * playlist, print-format and password data.
 */
namespace Synenia.Driver.YapDigiRM5800Device.Enums
{
    public enum YapDigiRm5800SupportedFileTypes
    {
        Unknown,
        ImageFile,
        PresetKeyFile,
        PresetKeyElementFile,
        PresetLayoutFile,
        PresetButtonTemplateFile,
        PresetButtonTemplateElementFile,
        PlaylistHeaderFile,
        PlaylistFile,
        PLUFile,
        PrintFormatFieldFile,
        PrintFormatFile,
        ScaleDataFile,
        MainGroupAdvancedContainerFile,
        PluMainGroupContainerFile,
        PluContainerFile,
        PasswordFile,
        PluMultiMedia,
        /// <summary>
        /// An alias holding Unknown's value, so the two compare equal.
        /// </summary>
        NoFileType = Unknown
    }
}
