/*
 * Makes a deep copy of an object by writing it to an in-memory stream with a data contract
 * serializer and reading it back.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    public static class ExtensionMethods
    {
        public static T Clone<T>(this T yapDigiFile)
        {
            if (yapDigiFile == null)
            {
                return default(T);
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Uses the runtime type so subclass fields are copied; the true fifth argument
                // preserves shared references and cycles.
                DataContractSerializer serializer = new DataContractSerializer(yapDigiFile.GetType(), null, int.MaxValue, false, true, null);

                serializer.WriteObject(memoryStream, yapDigiFile);
                memoryStream.Position = 0;

                return (T)serializer.ReadObject(memoryStream);
            }
        }
    }
}
