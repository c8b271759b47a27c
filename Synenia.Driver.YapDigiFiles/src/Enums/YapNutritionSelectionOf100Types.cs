/*
 * Two codes; Gram is 0 and so is the type's default.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapNutritionSelectionOf100Types
    {
        Gram = 0,

        MilliLiter = 1
    }
}
