using System;

namespace EvriZo.KEX
{
    /// <summary>
    /// Error of the KEX wrapper carrying the number Kex_WS_WykonajMetode returns (same shape as
    /// GSvcWrapperException).
    /// </summary>
    public class KexSvcWrapperException : System.ApplicationException
    {
        private int __ErrNumber;
        public KexSvcWrapperException() { }
        public KexSvcWrapperException(string message) : base(message) { }
        public KexSvcWrapperException(string message, System.Exception innerEx) : base(message, innerEx) { }
        public KexSvcWrapperException(string message, int ErrNumber) : base(message) { __ErrNumber = ErrNumber; }
        public int ErrNumber { get { return __ErrNumber; } set { __ErrNumber = value; } }
        public KexSvcWrapperException(string message, int ErrNumber, System.Exception innerEx) : base(message, innerEx) { __ErrNumber = ErrNumber; }
    }
}
