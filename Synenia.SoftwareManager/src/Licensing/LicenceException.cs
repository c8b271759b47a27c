namespace Synenia.SoftwareManager.Licensing
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///     A generic Licensing exception.
    /// </summary>
    [Serializable()]
    public class LicenceException : Exception
    {
        // Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenceException"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenceException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenceException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenceException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenceException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
