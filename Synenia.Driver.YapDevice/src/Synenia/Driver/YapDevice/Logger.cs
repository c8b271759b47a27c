/*
 * Forwards each info, error or debug message, with its arguments unformatted, to the callback set
 * for that level; a level with no callback drops its messages, so logging needs no setup.
 */
using System;

namespace Synenia.Driver.YapDevice
{
    public class Logger
    {
        public Action<string, object[]> OnInfo { get; set; }
        public Action<string, object[]> OnError { get; set; }
        public Action<string, object[]> OnDebug { get; set; }

        public void Info(string message, params object[] args)
        {
            OnInfo?.Invoke(message, args);
        }

        public void Error(string message, params object[] args)
        {
            OnError?.Invoke(message, args);
        }

        public void Debug(string message, params object[] args)
        {
            OnDebug?.Invoke(message, args);
        }
    }
}
