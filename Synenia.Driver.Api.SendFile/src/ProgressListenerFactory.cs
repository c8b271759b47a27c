/*
 * Chooses the progress listener for a run from the --listener and --listenerargs strings, matched
 * case-sensitively. The value webservice gives a WebServiceDeviceTransmissionListener, null gives
 * a NullDeviceTransmissionListener, and anything else gives the logging listener.
 */
using System;
using System.Linq;
using Synenia.Driver.Api.Executor.Listeners;
using Synenia.Driver.Api.SendFile.Listeners;

namespace Synenia.Driver.Api.SendFile
{
    public class ProgressListenerFactory
    {
        public IDeviceTransmissionListener GetListener(string type, string rawArgs)
        {
            if (type == "webservice")
            {
                var args = rawArgs?.Split(new[] { ';' }); // url[;threshold]
                var url = GetUrl(args);
                var threshold = GetThreshold(args);
                return new WebServiceDeviceTransmissionListener(url, threshold);
            }
            if (type == "null")
            {
                return new NullDeviceTransmissionListener();
            }
            return new LoggingDeviceTransmissionListener();
        }

        private static string GetUrl(string[] args)
        {
            if (args == null || !args.Any())
            {
                Console.Error.Write("No url for web service.");
                throw new ArgumentException("No url specified for webservice listener");
            }

            return args[0];
        }

        /// <summary>
        /// A missing second part means an interval of 0, so every notification is posted; a
        /// non-integer second part is written to standard error and throws.
        /// </summary>
        private int GetThreshold(string[] args)
        {
            if (args == null || args.Length < 2)
            {
                return 0;
            }

            var value = args[1];
            int result;
            if (!int.TryParse(value, out result))
            {
                Console.Error.Write("Invalid threshold value "+value);
                throw new ArgumentException("Invalid threshold value " + value);
            }
            return result;
        }
    }
}
