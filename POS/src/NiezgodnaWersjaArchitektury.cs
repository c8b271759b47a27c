using System;
using System.Runtime.Serialization;

namespace POS
{
    /// <summary>
    /// Wyjatek sigana, gdy wersja architektury systemu POS jest niezgodna.
    /// </summary>
    [Serializable]    
    public class NiezgodnaWersjaArchitektury : Exception
    {
        public NiezgodnaWersjaArchitektury(string mes) : 
            base(mes)
        {
        }

        protected NiezgodnaWersjaArchitektury(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
