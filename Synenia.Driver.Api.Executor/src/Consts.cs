/*
 * Two compile-time integer defaults: a department number and a main group code.
 */
namespace Synenia.Driver.Api.Executor
{
    public static class Consts
    {
        public const int DefaultDepartmentNumber = 97;
        public const int DefaultMainGroupCode    = 997;
    }
}
