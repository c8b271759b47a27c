using System;
using System.Runtime.CompilerServices;

namespace Synenia.YapTools.YapException
{
    public static class YapExceptionController
    {
        /// <summary>
        /// Analizuje wyjątek i wyświetla treść wyjątku rozbijając go na części
        /// </summary>
        /// <param name="ex">Wyjątek</param>
        /// <returns>Tekstowa wersja parsowanego wyjątku</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExceptionMessageParse(Exception ex)
        {
            string BladInfo = String.Empty;
            // Wiadomośc
            BladInfo += ex.Message;
            // Only the first inner exception is appended, giving "Outer: Inner", and deeper levels
            // are dropped. A null ex throws NullReferenceException.
            if (ex.InnerException != null)
            {
                BladInfo += ": " + ex.InnerException.Message;
            }
            return BladInfo;
        }
    }
}
