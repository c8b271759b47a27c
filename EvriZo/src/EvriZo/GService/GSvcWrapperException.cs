/*
 * Defines an exception that derives from ApplicationException and carries an optional integer
 * error number alongside the message and inner exception.
 */
using System;
using System.ServiceModel;

namespace EvriZo.GService
{
    public class GSvcWrapperException : System.ApplicationException
    {
        /// <summary>
        /// Stays 0 unless a constructor taking ErrNumber is used or the public setter assigns it
        /// later.
        /// </summary>
        private int __ErrNumber;
        public GSvcWrapperException() { }
        public GSvcWrapperException(string message) : base(message) { }
        public GSvcWrapperException(string message, System.Exception innerEx) : base(message, innerEx) { }
        public GSvcWrapperException(string message, int ErrNumber) : base(message) { __ErrNumber = ErrNumber; }
        public int ErrNumber { get { return __ErrNumber; } set { __ErrNumber = value; } }
        public GSvcWrapperException(string message, int ErrNumber, System.Exception innerEx) : base(message, innerEx) { __ErrNumber = ErrNumber; }
    }
}
