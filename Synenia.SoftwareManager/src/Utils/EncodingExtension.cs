namespace Synenia.SoftwareManager.Utils
{
    using System;
    using System.Linq;
    using System.Numerics;

    /// <summary>
    /// Base62 text (digits, upper-case, lower-case letters) to bytes.
    /// </summary>
    public static class EncodingExtension
    {
        const string Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        /// <summary>
        /// Each leading '0' gives a leading zero byte. A character outside the alphabet throws
        /// FormatException.
        /// </summary>
        public static byte[] FromBase62(string value)
        {
            BigInteger number = BigInteger.Zero;
            foreach (var c in value)
            {
                var digit = Alphabet.IndexOf(c);
                if (digit < 0)
                {
                    throw new FormatException("Invalid Base62 character: " + c);
                }

                number = number * 62 + digit;
            }

            var leadingZeros = value.TakeWhile(c => c == '0').Count();
            var bytes = number.IsZero ? new byte[0] : number.ToByteArray(isUnsigned: true, isBigEndian: true);
            return new byte[leadingZeros].Concat(bytes).ToArray();
        }
    }
}
