/*
 * Process exit codes: 0 means success, and each kind of failure has its own fixed nonzero value.
 */
namespace Synenia.Driver.Api.Executor
{
    public sealed class ProgramExitCodes
    {
        public const int Success = 0;
        public const int UnhandledException = 1;
        public const int InvalidArguments = 2;
        public const int InvalidInputFile = 3;
        public const int ConnectionFailed = 4;
        public const int NoData = 7;
    }
}
