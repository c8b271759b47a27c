using System;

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
    }
}
