/*
 * Declares a single synchronous Execute call that takes a ReadUpdateBase and returns a SyncResult.
 * SyncResult has twelve distinct codes from 0 to 12, skipping 6, plus many aliases that reuse
 * those codes.
 */
namespace Synenia.Driver.Api.Executor
{
    using Models.Common;

    public interface ISyncExecutor
    {
        SyncResult Execute(ReadUpdateBase input);
    }

    public enum SyncResult
    {
        Success,

        UnhandledException,

        InvalidArguments,

        InvalidInputFile,

        ConnectionFailed,

        AuthenticationFailed,

        /// <summary>
        /// NoData is pinned to 7, so 6 has no name, and the members after it run from OutOfMemory
        /// (8) to OtherTransmissionInProgress (12).
        /// </summary>
        NoData = 7,

        OutOfMemory,

        ReadError,

        WriteError,

        DeleteError,

        OtherTransmissionInProgress,

        /// <summary>
        /// From here on every member is an alias of an earlier code; for example, ConnectionError
        /// equals ConnectionFailed (4). A switch therefore cannot list two aliases of one value as
        /// separate cases.
        /// </summary>
        FatalFailure = UnhandledException,

        WrongArguments = InvalidArguments,

        WrongInputFile = InvalidInputFile,

        ConnectionFailure = ConnectionFailed,

        ConnectionError = ConnectionFailed,

        AuthenticationFailure = AuthenticationFailed,

        AuthorizationError = AuthenticationFailed,

        NoAction = NoData,

        OperationDataOutOfMemoryFailure = OutOfMemory,

        NoMemory = OutOfMemory,

        OperationDataReadFailure = ReadError,

        ReadRecordData = ReadError,

        OperationDataWriteFailure = WriteError,

        WriteRecordData = WriteError,

        OperationDataDeleteFailure = DeleteError,

        DeleteRecord = DeleteError,

        OtherConnectionInProgress = OtherTransmissionInProgress,

        TransmissionInProgress = OtherTransmissionInProgress
    }
}
