using System;

namespace Synenia.Driver.Api.Executor
{
    /// <summary>
    /// Raised when the driver process cannot be run (e.g. its executable is missing).
    /// </summary>
    public class SyncException : Exception
    {
        public SyncException(string message) : base(message)
        {
        }
    }
}
