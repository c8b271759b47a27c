/*
 * Declares a COM-visible interface with a fixed Guid, so COM clients can bind to it, for running
 * terminal operations. Every method except Wersja takes one parameter string and returns an int.
 * Status, operation data and message strings come back through out parameters.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using QuaraNor;
using QuaraNor.Payment;


namespace PePTerminalNet
{
    //Delegata dla eventu statusu
    public delegate void StatusChange(string txt);

    //API do komunikacji z terminalami
    [Guid("747A2157-F73A-4061-9BFB-3CB91D8620AD")]
    [ComVisible(true)]
    public interface IPePTerminal
    {
        #region interface

        string Wersja();
        int TEST_CONN_2(string pep_parametry, out string komunikat);

        int SALE_2(string pep_parametry, out string StatOperation, out string DataOperation, out string komunikat);
        int REVERSAL_2(string pep_parametry, out string StatOperation, out string DataOperation, out string komunikat);
        int REFUND_2(string pep_parametry, out string StatOperation, out string DataOperation, out string komunikat);

        int REPORT_2(string pep_parametry, out string StatOperation, out string DataOperation, out string komunikat);
        int END_OF_DAY_2(string pep_parametry, out string StatOperation, out string komunikat);


        #endregion
    }
}
