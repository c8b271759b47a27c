/*
 * Sends an exception to the error-reporting service and swallows any failure, so reporting never
 * throws.
 */
using System;
using Bugsnag;

namespace Formaty2.App
{
    class ErrorReporter
    {
        public static void Notify(Exception e)
        {
            var apikey = "YOUR_BUGSNAG_API_KEY";
            try
            {
                new Bugsnag.Client(apikey).Notify(e);
            }
            catch
            {
                // do not throw
            }
        }
    }
}
