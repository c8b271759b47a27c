/*
 * Driver exit code and accumulated output text.
 */
using Synenia.Driver.Api.Executor;

namespace Formaty2.App.Services
{
    public class SyncResults
    {
        public SyncResult ExitCode { get; set; }

        public string Logs { get; set; } = "";
    }
}
