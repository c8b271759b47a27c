using System;
using System.IO;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace EvriZo.KEX
{
    /// <summary>
    /// XML and error-text helpers of the KEX wrapper; GeisService uses them too.
    /// </summary>
    public static class KexProcedury
    {
        /// <summary>
        /// Deserializes an XML document into an object of the given type.
        /// </summary>
        public static object XMLDoObiektu(string xml, Type typ)
        {
            XmlSerializer serializer = new XmlSerializer(typ);
            using (StringReader reader = new StringReader(xml))
            {
                return serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// The message of an inner exception, or an empty text when there is none.
        /// </summary>
        public static string IsNullInnerExceptMsg(Exception ex)
        {
            return ex == null ? string.Empty : ex.Message;
        }

        /// <summary>
        /// Joins the message of the exception and of every inner exception, outermost first. A
        /// top-level KexSvcWrapperException gets its number in brackets, e.g. "[101]...".
        /// </summary>
        public static string ParseException(Exception ex)
        {
            return EvriZo.GService.GServiceProcedury.ParseException(ex);
        }

        /// <summary>
        /// The fault code, the fault text and the service's detail, if it sent one.
        /// </summary>
        public static string ParseSoapException(SoapException ex)
        {
            string result = "[" + ex.Code.Name + "]" + ex.Message;
            if (ex.Detail != null && !string.IsNullOrEmpty(ex.Detail.InnerText))
                result += Environment.NewLine + ex.Detail.InnerText;
            return result;
        }
    }
}
