/*
 * Splits an "address:port" string on colons into the host part and an optional port, and throws
 * when the host is empty or the port is not a positive integer.
 */
using System;
using System.Linq;

namespace EvriZo
{
    public static class Dodatki
    {
        public static void ParsujAdresIP(string AdresIP, out string AdresIPOut, out int Port)
        {
            AdresIPOut = "";
            Port = 0;
            string[] sprlist = AdresIP.Split(new char[] { ':' });
            if (sprlist[0] != "")
            {
                AdresIPOut = sprlist[0];
            }
            else
                throw new Exception("Nie podano adresu IP");

            if (sprlist.Count() > 1)
            {
                if ((sprlist.Count() > 1) && (!int.TryParse(sprlist[1], out Port)))
                    throw new Exception("Niepoprawny port");

                if (Port <= 0)
                    throw new Exception("Niepoprawny port");
            }

        }

    }
}
