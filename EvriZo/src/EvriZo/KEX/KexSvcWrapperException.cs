using System;

namespace EvriZo.KEX
{
    /// <summary>
    /// Error of the KEX wrapper carrying the number Kex_WS_WykonajMetode returns (a
    /// GSvcWrapperException, so its text is built as GService's).
    /// </summary>
    public class KexSvcWrapperException : EvriZo.GService.GSvcWrapperException
    {
        public KexSvcWrapperException(string message, int ErrNumber) : base(message, ErrNumber) { }
        public KexSvcWrapperException(string message, int ErrNumber, System.Exception innerEx) : base(message, ErrNumber, innerEx) { }
    }
}
