/*
 * Re-encodes a string into a target character set by going through UTF-8 bytes and decoding the
 * converted bytes with the target encoding.
 */
using System.Text;

namespace Synenia.Driver.Api.Executor.Utils
{
    static class StringUtils
    {
        public static string ConvertToEncoding(this string text, string codePage)
        {
            // Null or empty text yields an empty string, and an empty code page returns the text
            // unchanged.
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            if (string.IsNullOrEmpty(codePage))
            {
                return text;
            }

            return ConvertToEncoding(text, Encoding.GetEncoding(codePage));
        }

        public static string ConvertToEncoding(this string text, Encoding targetEncoding)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            if (targetEncoding == null)
            {
                return text;
            }

            var originEncoding = Encoding.UTF8;
            var inputBytes = originEncoding.GetBytes(text);
            // Characters the target encoding cannot represent are replaced by its fallback, so the
            // result may differ from the input.
            var outputBytes = Encoding.Convert(originEncoding, targetEncoding, inputBytes);

            return targetEncoding.GetString(outputBytes);
        }
    }
}
