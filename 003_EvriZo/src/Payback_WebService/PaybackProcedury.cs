using System;
using System.IO;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace Payback_Procedury
{
    public static class Procedury
    {
        public static object XMLDeserializacja(Type typ, string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typ);
            using (StringReader reader = new StringReader(xml))
            {
                return serializer.Deserialize(reader);
            }
        }

        public static string XMLSerializacja(Type typ, object obiekt)
        {
            XmlSerializer serializer = new XmlSerializer(typ);
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
            {
                serializer.Serialize(writer, obiekt);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The message, with the service's fault detail or the first inner message added.
        /// </summary>
        public static string KomunikatBledu(Exception ex)
        {
            string komunikat = ex.Message;
            SoapException sex = ex as SoapException;
            if (sex != null && sex.Detail != null && !string.IsNullOrEmpty(sex.Detail.InnerText))
                komunikat = komunikat + "\r\n" + sex.Detail.InnerText;
            else if (ex.InnerException != null)
                komunikat = komunikat + "\r\n" + ex.InnerException.Message;
            return komunikat;
        }

        /// <summary>
        /// A fresh receipt identifier: the first 30 hex digits of a new GUID.
        /// </summary>
        public static string GUID30ToStr()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 30).ToUpper();
        }
    }
}
