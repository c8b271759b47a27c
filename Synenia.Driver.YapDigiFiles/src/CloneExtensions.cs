/*
 * Makes a deep copy of any serializable object by writing it to a memory stream with a binary
 * formatter and reading it back.
 */
namespace Synenia.Driver.YapDigiFiles
{
    using System.Runtime.Serialization.Formatters.Binary;
    using System.IO;

    public static class CloneExtensions
    {
        /// <summary>
        /// Extension for cloning every serializable object
        /// </summary>
        public static T Clone<T>(this T file)
        {
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, file);
                // Rewind the stream so that deserializing reads the bytes just written instead of
                // starting at their end.
                ms.Position = 0;

                return (T)formatter.Deserialize(ms);
            }
        }
    }
}
