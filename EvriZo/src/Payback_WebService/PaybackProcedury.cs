using System;
using System.Web.Services.Protocols;

namespace Payback_Procedury
{
    public static class Procedury
    {
        public static object XMLDeserializacja(Type typ, string xml)
        {
            return EvriZo.KEX.KexProcedury.XMLDoObiektu(xml, typ);
        }

        public static string XMLSerializacja(Type typ, object obiekt)
        {
            return EvriZo.GService.GeisService.ObiektDoXml2(typ, obiekt, false);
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
