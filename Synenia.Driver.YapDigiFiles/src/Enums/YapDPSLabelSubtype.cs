/*
 * Enumerates label subtypes; Standard is zero, so it is the default value.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapDPSLabelSubtype
    {
        Standard,
        Beltlabel,
        Taglabel,
        Rgwlabel
    }
}
