using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace EvriZo.PocztaWewnetrzna
{
    public static class XMLTools
    {
        /// <summary>Serializes an object to XML text.</summary>
        public static string OBJToXml(Type typ, object obiekt)
        {
            XmlSerializer serializer = new XmlSerializer(typ);
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obiekt);
                return writer.ToString();
            }
        }
    }
}
