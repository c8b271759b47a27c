using System;

namespace Synenia.Driver.YapDevice.Utils
{
    public static class ConversionUtils
    {
        /// <summary>
        /// Hex text of the bytes, two upper-case digits per byte without separators.
        /// </summary>
        public static string ByteArrayToString(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }
    }
}
