namespace Synenia.SoftwareManager.Licensing
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Licence manager.
    /// </summary>
    public sealed class LicenceManager
    {
        /// <summary>
        /// The shown members are all static, so an instance of this class carries no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenceManager()
        {
        }

        /// <summary>
        /// Creates a new instance of ILicenceManager which works with a specific licencetype.
        /// </summary>
        /// <param name="productName">The product name.</param>
        /// <param name="publicKey">The public key.</param>
        /// <param name="apiUrl">The API url.</param>
        /// <returns>ILicenceManager object.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILicenceManager<ILicence> Create(string productName, string publicKey, string apiUrl = null)
        {
            // Binds the interface ILicence to the concrete Licence type, which is the type the
            // manager instantiates for licences. apiUrl may stay null.
            return new LicenceManager<ILicence, Licence>(productName, LicenceManager<ILicence, Licence>.GetPublicKey(publicKey), apiUrl);
        }

        /// <summary>
        /// Creates a new instance of ILicenceManager which works with a specific licencetype.
        /// </summary>
        /// <typeparam name="TLicence">Licence Interface</typeparam>
        /// <typeparam name="TLicenceObj">Licence implementation</typeparam>
        /// <param name="productName">The product name.</param>
        /// <param name="publicKey">The public key.</param>
        /// <param name="apiUrl">The API url.</param>
        /// <returns>ILicenceManager object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILicenceManager<TLicence> Create<TLicence, TLicenceObj>(string productName, string publicKey, string apiUrl = null) where TLicence : ILicence where TLicenceObj : Licence, TLicence, new()
        {
            // The constraints require TLicenceObj to derive from Licence, implement TLicence and
            // have a parameterless constructor, so the manager can create instances that satisfy
            // the interface.
            return new LicenceManager<TLicence, TLicenceObj>(productName, LicenceManager<TLicence, TLicenceObj>.GetPublicKey(publicKey), apiUrl);
        }
    }
}
