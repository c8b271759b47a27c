/*
 * Makes a deep copy of an object graph by serialising it with BinaryFormatter into memory and
 * reading it back as new objects.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.CompilerServices;

namespace Synenia.YapTools
{
    public static class YapObjectCloneController
    {
        /// <summary>
        /// Klonuje obiekt
        /// </summary>
        /// <param name="Data">Obiekt do sklonowania</param>
        /// <returns>Klon obiektu</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Clone(object Data)
        {
            object DataX = Data;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                // Every object reached in the graph must be serializable, or Serialize throws and
                // no copy is returned.
                bf.Serialize(ms, Data);
                // Rewinding is needed because Serialize leaves the position at the end, where
                // Deserialize would find no data.
                ms.Position = 0;
                DataX = bf.Deserialize(ms);
            }
            return DataX;
        }
    }
}
