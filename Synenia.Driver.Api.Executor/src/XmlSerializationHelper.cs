/*
 * Writes result objects as timestamped XML files and reads them back. When the XML's type is not
 * known, it tries DataUpdate before DataRead. Readers prohibit DTDs and use no resolver for
 * external resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.Models.DataRead;
using Synenia.Driver.Api.Models.DataUpdate;

namespace Synenia.Driver.Api.Executor
{
    public class XmlSerializationHelper
    {
        public static string SerializeFile<T>(T result, string outputDirectory) where T : ReadUpdateBase
        {
            var serializer = new XmlSerializer(typeof(T));

            // Names follow yyyyMMdd_HHmmss_<Id>_<TypeName>.xml in local time, and a null Id is
            // left out, giving timestamp_TypeName.xml.
            var filename = MakeFilename(result.Id, typeof(T).Name);

            if (!string.IsNullOrEmpty(outputDirectory))
            {
                Directory.CreateDirectory(outputDirectory);
            }

            // With an empty output directory the path is just the file name, so the file lands in
            // the current working directory.
            var filepath = Path.Combine(outputDirectory, filename);

            using (var fs = File.OpenWrite(filepath))
            {
                serializer.Serialize(fs, result);
            }

            return filepath;
        }

        public static string MakeFilename(params string[] values)
        {
            var all = new List<string>();
            all.Add(DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            all.AddRange(values);

            return string.Join("_", all.Where(m => m != null).ToArray()) + ".xml";
        }

        /// <summary>
        /// Shared by both deserializers: a DTD causes an error instead of being processed, and no
        /// resolver is used for external references.
        /// </summary>
        private static XmlReaderSettings CreateReaderSettings()
        {
            return new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        }

        /// <summary>
        /// Deserialze XML to a DataRead/DataUpdate type
        /// </summary>
        /// <param name="content">Content of file</param>
        /// <returns>DataRead/DataUpdate object</returns>
        public static ReadUpdateBase DeserializeString(string content)
        {
            // Any exception from the DataUpdate attempt is swallowed, including one from XML whose
            // root is a DataRead. The same content is then parsed again as DataRead, and a failure
            // there propagates to the caller.
            try
            {
                using (var reader = new StringReader(content))
                {
                    var serializer = new XmlSerializer(typeof(DataUpdate));
                    return (ReadUpdateBase)serializer.Deserialize(XmlReader.Create(reader, CreateReaderSettings()));
                }
            }
            catch
            {
                // Swallow, try DataRead
            }
  
            using (var reader = new StringReader(content))
            {
                var serializer = new XmlSerializer(typeof(DataRead));
                return (ReadUpdateBase)serializer.Deserialize(XmlReader.Create(reader, CreateReaderSettings()));
            }
        }

        /// <summary>
        /// Deserialze XML to a DataRead/DataUpdate type
        /// </summary>
        /// <param name="file">Full path to XML file</param>
        /// <returns>Returns DataRead/DataUpdate object</returns>
        public static ReadUpdateBase DeserializeFile(string file)
        {
            // Opens the file twice, once per attempt, in the same DataUpdate-then-DataRead order
            // as DeserializeString; only a DataRead failure reaches the caller.
            try
            {
                using (var fs = File.OpenRead(file))
                {
                    var serializer = new XmlSerializer(typeof(DataUpdate));
                    return (ReadUpdateBase)serializer.Deserialize(XmlReader.Create(fs, CreateReaderSettings()));
                }
            }
            catch
            {
                // Swallow, try DataRead
            }

            using (var fd = File.OpenRead(file))
            {
                var serializer = new XmlSerializer(typeof(DataRead));
                return (ReadUpdateBase)serializer.Deserialize(XmlReader.Create(fd, CreateReaderSettings()));
            }
        }
    }
}
