namespace System
{
    /// <summary>
    /// Provides extension methods for <see cref="string"/>
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Truncate the string to the specified <paramref name="maxLength" />.
        /// </summary>
        /// <returns>The truncated string.</returns>
        /// <param name="value">Value.</param>
        /// <param name="maxLength">Max length.</param>
        public static string Truncate(this string value, int maxLength)
        {
            // A null value comes back as an empty string, so callers never get null; a maxLength
            // below zero would make Substring throw.
            if (string.IsNullOrEmpty(value))
            {
                return value ?? "";
            }

            if (value.Length > maxLength)
            {
                return value.Substring(0, maxLength);
            }

            return value;
        }
    }
}
