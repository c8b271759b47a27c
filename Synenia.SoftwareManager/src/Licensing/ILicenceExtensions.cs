namespace Synenia.SoftwareManager.Licensing
{
    using System.Runtime.CompilerServices;

    /// <summary>
    ///     Provides additional methods for the licence.
    /// </summary>
    public static class ILicenceExtensions
    {
        /// <summary>
        /// Gets the value of the parameter in a safe manner
        /// </summary>
        /// <typeparam name="T">The return type</typeparam>
        /// <param name="licence">The licence</param>
        /// <param name="key">The key</param>
        /// <param name="defaultValue">The default value to return if it is not found</param>
        /// <returns>The value corrosponding to the key of the specified type otherwise the default value</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetParameterSafe<T>(this ILicence licence, string key, T defaultValue = default)
        {
            // Catches every exception, including a blank key and a failed cast, and turns them
            // into defaultValue. A key that is simply absent throws nothing, so the caller gets
            // default(T), not defaultValue.
            try
            {
                return licence.GetParameter<T>(key);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Gets the value of the parameter in a safe manner
        /// </summary>
        /// <param name="licence">The licence</param>
        /// <param name="type">The type the value should be returned as</param>
        /// <param name="key">The key</param>
        /// <param name="defaultValue">The default value to return if it is not found</param>
        /// <returns>The value corrosponding to the key of the specified type otherwise the default value</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetParameterSafe(this ILicence licence, System.Type type, string key, object defaultValue = null)
        {
            try
            {
                // A missing key returns null from GetParameter without throwing, so defaultValue
                // is only used when an exception occurs, such as a blank key, a null type or a
                // failed conversion.
                return licence.GetParameter(type, key);
            }
            catch
            {

                return defaultValue;
            }
        }
    }
}
