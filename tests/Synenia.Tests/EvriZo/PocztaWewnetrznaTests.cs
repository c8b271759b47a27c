/*
 * Runs each PocztaWewnetrzna_* method against the REST service at StandIns.PwRest with the same
 * point login. Add creates shipments from point CSK0001 to the recipient point Csk, which is new
 * for each run. The code the service hands back is then used to list, read or change the shipment.
 * Besides the XML answer, every call hands back the URL it called and the JSON it sent and got
 * back, and the tests inspect these to check the request itself.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Synenia.Tests.EvriZo
{
    /// <summary>E12-E15: internal post REST service through PocztaWewnetrzna_* against stubs/evrizo-pw-rest.</summary>
    [Collection("EvriZo")]
    public class PocztaWewnetrznaTests
    {
        private const string User = "punkt01", Password = "haslo01";
        // A recipient point of its own for each run.
        private static readonly string Csk = "CSK" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Adds a shipment with the given external ID and both seals filled, fails the test on a
        /// non-zero result, and returns the code element of the XML answer.
        /// </summary>
        private static string Add(string idExternal)
        {
            string url, jsonIn, jsonOut, xmlOut, msg;
            int res = new _COMSeldeTec.EvriZo().PocztaWewnetrzna_DodajNowaPrzesylke(StandIns.PwRest, User, Password, idExternal, "CSK0001", Csk, "PACZKA",
                "dokumenty", "pilne", "OP-1", "PL1", "PL2", out url, out jsonIn, out jsonOut, out xmlOut, out msg);
            Assert.True(res == 0, msg);
            return (string)XElement.Parse(xmlOut).Element("code");
        }

        [Fact]
        public void AddNewShipment_ReturnsItsCode()
        {
            string url, jsonIn, jsonOut, xmlOut, msg;
            // The last four text fields are empty; the request must still carry the number 1234 as
            // the string "1234" and ask for no shipping label.
            int res = new _COMSeldeTec.EvriZo().PocztaWewnetrzna_DodajNowaPrzesylke(StandIns.PwRest, User, Password, 1234, "CSK0001", Csk, "PACZKA",
                "dokumenty", "", "", "", "", out url, out jsonIn, out jsonOut, out xmlOut, out msg);
            Assert.True(res == 0, msg);
            Assert.Equal(StandIns.PwRest + "/api/Exchange/AddNewShipment", url);
            Assert.Contains("\"idExternal\":\"1234\"", jsonIn);
            Assert.Contains("\"generateLabelForShipping\":false", jsonIn);
            // Codes handed out by the service begin with PW.
            Assert.StartsWith("PW", (string)XElement.Parse(xmlOut).Element("code"));
        }

        [Fact]
        public void ShipmentList_ListsTheShipmentsOfThePoint()
        {
            string code = Add("LIST-1");
            string url, jsonIn, jsonOut, xmlOut, msg;
            int res = new _COMSeldeTec.EvriZo().PocztaWewnetrzna_ListaPrzesylek(StandIns.PwRest, User, Password, Csk, out url, out jsonIn, out jsonOut, out xmlOut, out msg);
            Assert.True(res == 0, msg);
            // The listing is requested with the recipient point in the csk query parameter;
            // because Csk is new each run, only shipments added in this run can appear.
            Assert.Equal(StandIns.PwRest + "/api/Exchange/GetShippingNotification?csk=" + Csk, url);
            XElement lista = XElement.Parse(xmlOut);
            Assert.Equal("PRZESYLKI_LISTA", lista.Name.LocalName);
            // The new code must be among the code elements of all PrzesylkaInfo entries.
            Assert.Contains(code, lista.Element("ListaPrzesylek").Elements("PrzesylkaInfo").Select(p => (string)p.Element("code")));
        }

        [Fact]
        public void ShipmentInfo_ReturnsTheStoredShipment()
        {
            string code = Add("INFO-1");
            string url, jsonIn, jsonOut, xmlOut, msg;
            int res = new _COMSeldeTec.EvriZo().PocztaWewnetrzna_PobierzInfoOprzesylce(StandIns.PwRest, User, Password, code, out url, out jsonIn, out jsonOut, out xmlOut, out msg);
            Assert.True(res == 0, msg);
            XElement info = XElement.Parse(xmlOut);
            Assert.Equal("INFO-1", (string)info.Element("idExternal"));
            // sealPrimary must come back as PL1, the first seal that Add sends.
            Assert.Equal("PL1", (string)info.Element("sealPrimary"));
        }

        [Fact]
        public void SetStatus_ChangesStatusAndDamageFlag()
        {
            string code = Add("STATUS-1");
            string url, jsonIn, jsonOut, xmlOut, msg;
            // Status 3 and the damaged flag are sent, then read back through
            // PobierzInfoOprzesylce.
            int res = new _COMSeldeTec.EvriZo().PocztaWewnetrzna_PrzesylkaUstawStatus(StandIns.PwRest, User, Password, Csk, code, 3, true, out url, out jsonIn, out jsonOut, out xmlOut, out msg);
            Assert.True(res == 0, msg);
            new _COMSeldeTec.EvriZo().PocztaWewnetrzna_PobierzInfoOprzesylce(StandIns.PwRest, User, Password, code, out url, out jsonIn, out jsonOut, out xmlOut, out msg);
            XElement info = XElement.Parse(xmlOut);
            Assert.Equal(3, (int)info.Element("status"));
            Assert.True((bool)info.Element("isDamaged"));
        }

        [Fact]
        public void WrongPassword_EndsInMinusOneWithTheTokenError()
        {
            string url, jsonIn, jsonOut, xmlOut, msg;
            // The token request fails before any listing, so url names the /token endpoint and msg
            // starts with HTTP status 400 followed by the OAuth error invalid_grant.
            int res = new _COMSeldeTec.EvriZo().PocztaWewnetrzna_ListaPrzesylek(StandIns.PwRest, User, "zle", Csk, out url, out jsonIn, out jsonOut, out xmlOut, out msg);
            Assert.Equal(-1, res);
            Assert.StartsWith("400 ", msg);
            Assert.Contains("invalid_grant", msg);
            Assert.Equal(StandIns.PwRest + "/token", url);
        }
    }
}
