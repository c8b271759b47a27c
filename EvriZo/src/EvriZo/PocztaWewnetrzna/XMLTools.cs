using System;

namespace EvriZo.PocztaWewnetrzna
{
    public static class XMLTools
    {
        /// <summary>Serializes an object to XML text.</summary>
        public static string OBJToXml(Type typ, object obiekt)
        {
            return GService.GeisService.ObiektDoXml2(typ, obiekt, false);
        }
    }
}
