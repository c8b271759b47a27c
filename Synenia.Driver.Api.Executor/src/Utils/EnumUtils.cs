using System;
using System.Linq;

namespace Synenia.Driver.Api.Executor.Utils
{
    class EnumUtils
    {
        /// <summary>
        /// Returns false instead of throwing for blank or unparsable input; throws only when TEnum
        /// is not an enum type.
        /// </summary>
        public static bool TryParse<TEnum>(string value, bool ignoreCase, out TEnum result) where TEnum : struct
        {
            // Ensure T is an enum
            var type = typeof(TEnum);
            if (!type.IsEnum)
            {
                throw new ArgumentException("Type '" + type.FullName + "' is not an enum");
            }

            if (string.IsNullOrWhiteSpace(value))
            {
                result = default(TEnum);
                return false;
            }
           
            try
            {
                // Enum.Parse also accepts numeric strings, including values with no named member.
                result = (TEnum)Enum.Parse(type, value, ignoreCase);
                return true;
            }
            catch (Exception)
            {
                result = default(TEnum);
                return false;
            }
        }

        /// <summary>
        /// Maps a value of one enum to the member of TEnum with the same name (case and
        /// underscores ignored); a value whose name TEnum lacks keeps its number.
        /// </summary>
        public static TEnum Map<TEnum>(Enum value) where TEnum : struct
        {
            var name = value.ToString();
            var names = Enum.GetNames(typeof(TEnum));
            var match = names.FirstOrDefault(n => n == name)
                        ?? names.FirstOrDefault(n => string.Equals(n.Replace("_", ""), name.Replace("_", ""), StringComparison.OrdinalIgnoreCase));
            return match != null
                ? (TEnum)Enum.Parse(typeof(TEnum), match)
                : (TEnum)Enum.ToObject(typeof(TEnum), Convert.ToInt64(value));
        }
    }
}
