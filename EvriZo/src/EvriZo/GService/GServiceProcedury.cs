/*
 * Flattens an exception and its whole chain of inner exceptions into one message string. Each
 * level is added in turn from the outermost inward.
 */
using System;
using System.ServiceModel;

namespace EvriZo.GService
{
    public static class GServiceProcedury
    {
        public static string ParseException(Exception ex)
        {
            // 0. Incjalizacja zmiennych społeczenych
            string result = string.Empty;
            Exception iex = ex;

            // 1. Wczytaj wiadomość z wyjątku najwyższego poziomu
            if (ex is GSvcWrapperException)
            {
                // A GSvcWrapperException gets its error number put in brackets before its message.
                // For example, number 101 with message "X" gives "[101]X". Inner exceptions are
                // added by message only, without a number.
                result = "[" + (ex as GSvcWrapperException).ErrNumber.ToString() + "]" + (ex as GSvcWrapperException).Message;
            }
            else
            {
                result = ex.Message;
            }

            // 2. Przejdź do wyjątków wewnętrznych i sklej wiadomości
            while (iex.InnerException != null)
            {
                // Each inner level is added after a newline, the INNER_EXCEPT separator and
                // another newline. The loop steps one level down each time and stops at the first
                // exception whose InnerException is null.
                result += Environment.NewLine +
                GServiceStale.INNER_EXCEPT +
                Environment.NewLine +
                iex.InnerException.Message;

                iex = iex.InnerException;
            }

            // Zwróć wiadomość
            return result;
        }
    }

}
