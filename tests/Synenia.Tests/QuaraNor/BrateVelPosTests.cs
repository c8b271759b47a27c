/*
 * Runs BrateVel's terminal applications: payment with a DCC decision, gift card operations,
 * management and fleet printing. Create builds a terminal from a config with its own files folder
 * per terminal ID. Each TrxEndEvent handler only queues what it gets, and Take waits for the next
 * queued result. An operator question arrives as an OK_WAIT_FOR_OPERATOR_DECISION event carrying a
 * dialog, and once it is answered the final result follows as a second event. The fleet tests
 * print through a creek server and read what it stored under /tmp/creek.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using QuaraNor;
using QuaraNor.Gift;
using QuaraNor.Payment;
using Synenia.Tests.PePTerminal;
using Xunit;
using GiftTrx = QuaraNor.Gift.TRXTYPE;

namespace Synenia.Tests.QuaraNor
{
    /// <summary>
    /// BrateVel's terminal applications: payment with a DCC decision, gift cards and management against
    /// the PosBridge stand-in (stubs/posbridge, in-process), fleet printing against the creek stand-in
    /// (stubs/creek, started by its start.sh on 127.0.0.1:18310, tid C0000001, receipts in /tmp/creek).
    /// </summary>
    [Collection("PosBridge")]
    public class BrateVelPosTests
    {
        /// <summary>
        /// The creek config fragment leaves the port as {0}, so one text serves both the listening
        /// port 18310 and one where nothing listens.
        /// </summary>
        private const string Creek = "<pb_creek_host>127.0.0.1</pb_creek_host><pb_creek_port>{0}</pb_creek_port>";

        /// <summary>
        /// NativeBridge.Load runs first so the native library is already loaded when BrateVel calls
        /// into it; access holds the connection part of the config, and ws turns the web service
        /// off by default.
        /// </summary>
        internal static BrateVel Create(string tid, string access, string ws = "<ws_disable>true</ws_disable>")
        {
            NativeBridge.Load();
            string dir = Path.Combine(Path.GetTempPath(), "bratevel-" + tid);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);   // a new terminal day (and certificate)
            Directory.CreateDirectory(dir);
            string config = $"<config><files_path>{dir}</files_path>{access}{ws}</config>";
            var pb = new BrateVel(new ConfigurationBatch(new MemoryStream(Encoding.UTF8.GetBytes(config))));
            pb.Initialization(tid, 12);
            return pb;
        }

        internal static T Take<T>(BlockingCollection<T> events)
        {
            // Waits up to 30000 ms, so a terminal that never answers fails the test instead of
            // hanging it.
            Assert.True(events.TryTake(out T item, 30000), "no answer from the terminal");
            return item;
        }

        [Fact]
        public void Payment_ForeignCard_CashierAcceptsDcc()
        {
            using (var pb = Create("Q1000001", "<pb_config>interface=ETH comm_port=5010 broadcast_port=5000 dcc_currency=EUR</pb_config>"))
            {
                var app = pb.CreatePaymentApp();
                var events = new BlockingCollection<Tuple<TRX_STATUS, PAYAPP_TRXEND?>>();
                app.TrxEndEvent += (s, d, dialog) =>
                {
                    // Confirm answers the DCC dialog inside the handler, before the event is
                    // queued.
                    if (dialog != null) dialog.Confirm();   // the cashier accepts paying in the card's currency
                    events.Add(Tuple.Create(s, d));
                };
                app.Sell(4300, null, "Paragon 1", APPTRX_FLAGS.NONE);

                // The first event is the question, and the second is the finished sale carrying
                // the DCC data for the card's currency.
                Assert.Equal(TRX_STATUS.OK_WAIT_FOR_OPERATOR_DECISION, Take(events).Item1);
                var sale = Take(events);
                Assert.Equal(TRX_STATUS.OK, sale.Item1);
                var dcc = sale.Item2.Value.dcc_data;
                Assert.True(dcc.is_dcc_transaction);
                Assert.Equal("EUR", dcc.currency_code);
                // The EUR amount is the one the terminal gives back for the sale of 4300.
                Assert.Equal(1035, dcc.currency_amount);
            }
        }

        [Fact]
        public void Gift_RechargeOfActivatedCardCanBeReversed()
        {
            using (var pb = Create("Q2000001", "<pb_config>interface=ETH comm_port=5010 broadcast_port=5000</pb_config>"))
            {
                var app = pb.CreateGiftApp();
                var events = new BlockingCollection<Tuple<TRX_STATUS, GIFTAPP_TRXEND?>>();
                app.TrxEndEvent += (s, d, dialog) => events.Add(Tuple.Create(s, d));
                const string pan = "6299000000000011";

                // A recharge before activation must fail with CARD_ERROR; after that, activation
                // sets 5000, a recharge of 2000 makes 7000, and the reversal brings the balance
                // back to 5000.
                app.Recharge(1000, "R/0", pan, APPTRX_FLAGS.DEAFULT);   // a card not yet activated
                Assert.Equal(TRX_STATUS.CARD_ERROR, Take(events).Item1);

                app.Activation(5000, "R/1", pan, APPTRX_FLAGS.DEAFULT);
                Assert.Equal(5000, Take(events).Item2.Value.card_balance);
                app.Recharge(2000, "R/2", pan, APPTRX_FLAGS.DEAFULT);
                var recharge = Take(events).Item2.Value;
                Assert.Equal(7000, recharge.card_balance);

                // The reversal names the recharge by the STAN and time its answer returned.
                app.Reversal(pan, recharge.STAN, recharge.trx_datetime);
                var reversal = Take(events);
                Assert.Equal(TRX_STATUS.OK, reversal.Item1);
                Assert.Equal(GiftTrx.REVERSAL, reversal.Item2.Value.trx_type);

                app.CardStatus(pan, APPTRX_FLAGS.DEAFULT);
                Assert.Equal(5000, Take(events).Item2.Value.card_balance);
            }
        }

        [Fact]
        public void Gift_Sell_OperatorChoosesTheProduct()
        {
            using (var pb = Create("Q2000002", "<pb_config>interface=ETH comm_port=5010 broadcast_port=5000</pb_config>"))
            {
                var app = pb.CreateGiftApp();
                var events = new BlockingCollection<Tuple<TRX_STATUS, GIFTAPP_TRXEND?, ProductInfoDialog>>();
                app.TrxEndEvent += (s, d, dialog) => events.Add(Tuple.Create(s, d, dialog));
                app.Sell(10000, "R/5", "6299000000000029", APPTRX_FLAGS.DEAFULT);

                // The third tuple item carries the product dialog; the sale finishes only after
                // ChooseProduct, and the card then shows a balance of 10000.
                var question = Take(events);
                Assert.Equal(TRX_STATUS.OK_WAIT_FOR_OPERATOR_DECISION, question.Item1);
                Assert.Equal(DLGTYPE.PRODUCT_SELECT, question.Item3.dlg_type);
                Assert.Equal(2, question.Item3.product_names.Length);
                question.Item3.ChooseProduct(0);

                var sale = Take(events);
                Assert.Equal(TRX_STATUS.OK, sale.Item1);
                Assert.Equal(GiftTrx.SELL, sale.Item2.Value.trx_type);
                Assert.Equal(10000, sale.Item2.Value.card_balance);
                app.PrintReceiptCopy();
            }
        }

        [Fact]
        public void Management_MacDependsOnTheData()
        {
            using (var pb = BrateVelWsTests.Create("Q4000001"))
            {
                var mgr = pb.CreateManagementApp();
                Assert.Equal("Q4000001", mgr.ConnectionTest());
                // The MAC must be 8 bytes long, equal for equal input and different when the data
                // change, checked over three calls with the same first argument 1.
                byte[] mac = mgr.ComputeMAC(1, Encoding.ASCII.GetBytes("DANE0001"));
                Assert.Equal(8, mac.Length);
                Assert.Equal(mac, mgr.ComputeMAC(1, Encoding.ASCII.GetBytes("DANE0001")));
                Assert.NotEqual(mac, mgr.ComputeMAC(1, Encoding.ASCII.GetBytes("DANE0002")));
            }
        }

        [Fact]
        public void Fleet_OverCreek_PrintsReceiptWithLoadedLogo()
        {
            using (var pb = Create("C0000001", string.Format(Creek, 18310)))
            {
                // Synchronize is called with the creek server before the fleet application is
                // created; ConnectionTest must then answer with this terminal's ID.
                pb.Synchronize();
                var fleet = pb.CreateFleetApp();
                Assert.Equal("C0000001", fleet.ConnectionTest());
                using (var logo = new Bitmap(500, 300))
                    fleet.LoadGraphics(logo, true);   // fitted to the printer: 384x230
                string text = "Paragon UTA " + Guid.NewGuid();
                fleet.PrintReceipt(text);

                // The receipt text must follow, on the next line, the logo marker carrying the
                // fitted size.
                string printed = File.ReadAllText("/tmp/creek/C0000001_receipts.txt");
                Assert.Contains("[logo 384x230]\n" + text, printed);
            }
        }

        [Fact]
        public void Fleet_UnreachableCreekServer_InitializationFails()
        {
            // Nothing listens on port 18399, so the connection fails while Create runs, throwing a
            // SocketException or a type derived from it.
            Assert.ThrowsAny<SocketException>(() => Create("C0000002", string.Format(Creek, 18399)));
        }
    }
}
