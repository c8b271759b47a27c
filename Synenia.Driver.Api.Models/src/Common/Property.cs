using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Common
{
    /// <summary>
    /// A class that sets up per controller
    /// </summary>
    public class Property
    {
        [Required]
        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Get specified field value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetValue<T>()
        {
            // Convert.ChangeType cannot produce Nullable<T>, so the target is reduced to the
            // underlying type; for int? it is int.
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            // A null Value gives default(T), such as null for int? and 0 for int. Text that cannot
            // be parsed throws.
            return Value == null ? default(T) : (T)Convert.ChangeType(Value, type);
        }
    }
}
