namespace Synenia.SoftwareManager.Licensing
{
    using System;
    using System.Globalization;

    /// <summary>
    /// One named value of the licence's Parameters list, kept as text and converted on request.
    /// </summary>
    public class LicenceParameter
    {
        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Converts Value to the requested type (a nullable type gives its underlying type boxed).
        /// A null Value gives null.
        /// </summary>
        public object GetValue(Type type)
        {
            if (Value == null)
            {
                return null;
            }

            var target = Nullable.GetUnderlyingType(type) ?? type;
            return Convert.ChangeType(Value, target, CultureInfo.InvariantCulture);
        }
    }
}
