/*
 * Drives Payback_WykonajMetode with request XML built by Request and parses the XML it returns,
 * covering balance, redemption, voucher lookup, reversal and an unknown card. Every test but
 * GetBalance uses the shared card in Card, so its balance moves from test to test. Each test
 * therefore reads the balance it compares with right before acting, instead of relying on a fixed
 * number. Call fails the test on a non-zero result, using the error text as the message.
 */
using System.Xml.Linq;
using Xunit;

namespace Synenia.Tests.EvriZo
{
    /// <summary>E4: loyalty service through Payback_WykonajMetode against stubs/evrizo-payback.</summary>
    [Collection("EvriZo")]
    public class PaybackTests
    {
        private const string Card = "3083012345678901";

        /// <summary>
        /// LINQ to XML skips null content, so ReverseData is left out unless reverseDate is given,
        /// and Voucher stays empty unless voucherId is given; Points is always sent, 0 by default.
        /// </summary>
        private static string Request(string metoda, string card, int points = 0, string voucherId = null, string reverseDate = null)
        {
            return new XElement("PaybackWebServiceRequest",
                new XElement("Information", new XElement("Metoda", metoda), new XElement("Points", points),
                    reverseDate == null ? null : new XElement("ReverseData", reverseDate)),
                new XElement("Config",
                    new XElement("Webservice", new XElement("Adres", StandIns.Payback)),
                    new XElement("Proxy"),
                    new XElement("Partner", new XElement("Branch", "01"), new XElement("BusinessUnitCode", "BU1"),
                        new XElement("PartnerCode", "P1"), new XElement("TerminalKey", "TK-0001"))),
                new XElement("Customer", new XElement("CardNumber", card), new XElement("DateOfBirth", "1980-05-01"), new XElement("ZIPCode", "00-950")),
                new XElement("Voucher", voucherId == null ? null : new XElement("ID", voucherId))).ToString();
        }

        /// <summary>
        /// Fails on any non-zero result before parsing, so callers only ever get a successful
        /// answer.
        /// </summary>
        private static XElement Call(string xml)
        {
            string xmlOut, err;
            int res = new _COMSeldeTec.EvriZo().Payback_WykonajMetode(xml, out xmlOut, out err);
            Assert.True(res == 0, err);
            return XElement.Parse(xmlOut);
        }

        private static int Available()
        {
            // The balance comes from a PB_GET_BALANCE call for the shared card.
            return (int)Call(Request("PB_GET_BALANCE", Card)).Element("Points").Element("Available");
        }

        [Fact]
        public void GetBalance_ReturnsThePointsOfTheCard()
        {
            XElement resp = Call(Request("PB_GET_BALANCE", "3083012345678902"));
            Assert.Equal("PB_GET_BALANCE", (string)resp.Element("Information").Element("Metoda"));
            // This card is used only in this test, so the other tests never change its balance of
            // 40.
            Assert.Equal(40, (int)resp.Element("Points").Element("Available"));
            Assert.Equal("3083012345678902", (string)resp.Element("Customer").Element("CardNumber"));
            // an empty proxy address means no proxy
            resp = Call(Request("PB_GET_BALANCE", "3083012345678902").Replace("<Proxy />", "<Proxy><Adres /></Proxy>"));
            Assert.Equal(40, (int)resp.Element("Points").Element("Available"));
        }

        [Fact]
        public void PointsRedemption_UsesAVoucherAndLowersTheBalance()
        {
            int before = Available();
            // Redeeming 100 points: with, say, 500 available before, the answer must show a USED
            // voucher for 100 and 400 available.
            XElement resp = Call(Request("PB_POINTS_REDEMPTION", Card, 100));
            Assert.Equal("T", (string)resp.Element("Information").Element("VoucherRedemValidated"));
            Assert.Equal(100, (int)resp.Element("Voucher").Element("Points"));
            Assert.Equal("USED", (string)resp.Element("Voucher").Element("Status"));
            Assert.Equal(before - 100, (int)resp.Element("Points").Element("Available"));
        }

        [Fact]
        public void CheckVoucher_ReportsTheVoucherState()
        {
            // A fresh voucher is made first so that its ID, and therefore the lookup, belongs to
            // this test alone.
            string id = (string)Call(Request("PB_POINTS_REDEMPTION", Card, 10)).Element("Voucher").Element("ID");
            XElement resp = Call(Request("PB_CHECK_VOUCHER", Card, voucherId: id));
            Assert.Equal(id, (string)resp.Element("Voucher").Element("ID"));
            Assert.Equal(10, (int)resp.Element("Voucher").Element("Points"));
            Assert.Equal("USED", (string)resp.Element("Voucher").Element("Status"));
        }

        [Fact]
        public void RedemptionReversal_GivesThePointsBack()
        {
            string id = (string)Call(Request("PB_POINTS_REDEMPTION", Card, 50)).Element("Voucher").Element("ID");
            // Read after the redemption, so the reversal must raise this already lowered balance
            // by the same 50 points.
            int before = Available();
            // The reversal names the redeemed voucher by its ID and passes a ReverseData time.
            XElement resp = Call(Request("PB_POINTS_REDEMPTION_REV", Card, 50, id, "2024-03-01 12:00:00"));
            Assert.Equal(before + 50, (int)resp.Element("Points").Element("Available"));
            Assert.Equal("REVERSED", (string)resp.Element("Voucher").Element("Status"));
        }

        [Fact]
        public void UnknownCard_EndsInMinusOneWithTheServiceFault()
        {
            string xmlOut, err;
            // An unknown card makes the call return -1, with the service's fault text in err and
            // an empty xmlOut; Call is not used because it would fail on the -1.
            int res = new _COMSeldeTec.EvriZo().Payback_WykonajMetode(Request("PB_GET_BALANCE", "999"), out xmlOut, out err);
            Assert.Equal(-1, res);
            Assert.Contains("Card 999 not found", err);
            Assert.Equal(string.Empty, xmlOut);
        }
    }
}
