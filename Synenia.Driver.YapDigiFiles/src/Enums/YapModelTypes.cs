namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// These model codes are separate from YapMainBoardTypes even though 0 and 5 carry similar
    /// names.
    /// </summary>
    public enum YapModelTypes
    {
        SM90_TWB1600 = 0,

        SM90_SM500_TWB215x = 1,

        SM500LCD = 2,

        SM90TS_SM500TS = 3,

        SM500TS_LCD = 4,

        SM300 = 5,

        SM500_V2 = 6,

        SM500TS_V2 = 7,

        SM500_MK4 = 8,

        SM500MK4 = SM500_MK4,

        // Model names the model detection maps; the scale's codes for them are not known here,
        // so each has a code of its own.
        SM90 = 9,

        SM80 = 10,

        SM80L = 11,

        CM10 = 12,

        SM500 = 13,

        SM500T = 14,

        SM500TC = 15,

        SM320 = 16,
    }
}
