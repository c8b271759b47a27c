/*
 * Turns a caught exception into three static results that COM callers read back: a numeric error
 * code, a short message and a detailed multi-line report. Handle overwrites all three on each
 * call, so they describe only the latest exception handled.
 */
using System;
using System.Threading;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace POS.Sklep.COM
{
    class ExceptionHandler
    {
        /// <summary>
        /// Code of the last handled error: 54002 marks a non-SQL exception, and 0 remains when
        /// every SQL error was skipped.
        /// </summary>
        public static int NrBledu = 0;
        public static string Komunikat_1 = "";
        public static string Komunikat_2 = "";

        private static void OnThreadException(object sender, ThreadExceptionEventArgs exa)
        {
            Handle(exa.Exception);
        }

        public static void Handle(Exception exe)
        {
            NrBledu = 0;
            Komunikat_1 = "";
            Komunikat_2 = "";
            StringBuilder SB = new StringBuilder();

            if (exe is SqlException)
            {
                foreach (SqlError sqlerr in ((SqlException)exe).Errors)
                {
                    // Errors numbered 3621 are left out of both the report and the code selection.
                    if (!sqlerr.Number.Equals(3621))
                    {
                        if (!SB.Length.Equals(0)) SB.AppendLine();

                        SB.AppendLine("Komunikat: " + sqlerr.Message);
                        SB.AppendLine("Źródło: " + sqlerr.Source);
                        SB.AppendLine("Serwer: " + sqlerr.Server);
                        SB.AppendLine("Nr lini: " + sqlerr.LineNumber);
                        SB.AppendLine("Numer błędu: " + sqlerr.Number);
                        SB.AppendLine("Nazwa procedury: " + sqlerr.Procedure);
                        // Later errors overwrite earlier ones until one numbered 54000 or more is
                        // stored, which then stays; errors 547, 50000 give 50000, while 54005, 547
                        // keep 54005.
                        if (NrBledu < 54000)
                        {
                            NrBledu = sqlerr.Number;
                            Komunikat_1 = sqlerr.Message;
                        }
                    }
                }

            }
            else
            {
                NrBledu = 54002;
                Komunikat_1 = "Wystąpił błąd aplikacji";
                SB.AppendLine("Komunikat: " + exe.Message);
                SB.AppendLine("Źródło: " + exe.Source);
            }

            // The stack trace is taken from the outer exception only and goes after all the error
            // blocks.
            if (exe.StackTrace != null)
                SB.AppendLine().AppendLine("Ślad stosu: ").AppendLine(exe.StackTrace);

            Komunikat_2 = SB.ToString();
        }
    }
}
