/*
 * Three exclusive codes, 0 to 2; the default value is NormalClerk.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapClerkStatusTypes
    {
        NormalClerk = 0,

        TrainingClerk = 1,

        Supervisor = 2,
    }
}
