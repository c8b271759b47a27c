namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Normal is the first member and so the default.
    /// </summary>
    public enum YapDataKeyboardTypeTypes { Normal, Additional, Mechanical,
        // Names the scales' preset types go by (keys are converted by name): PLU keys are normal keys, the
        // scale's currency and function key groups are additional keys.
        PLU = Normal, InNormalLayer = Normal, Currency = Additional, Function = Additional };
}
