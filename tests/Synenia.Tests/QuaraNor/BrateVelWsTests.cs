/*
 * Drives the coupon, loyalty and e-voucher applications of a BrateVel terminal against local SOAP
 * services and checks what each application's TrxEndEvent reports. Create builds every terminal
 * through BrateVelPosTests.Create with a configuration that points each application at a path
 * under one base address, and lets a test change only the coupon address. Results arrive on
 * events, so each test feeds them into a TaskCompletionSource or a BlockingCollection, then blocks
 * on Wait or BrateVelPosTests.Take. Every terminal is disposed by a using block, and the PosBridge
 * collection keeps xUnit from running these tests in parallel with others of that collection.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using QuaraNor;
using Xunit;

namespace Synenia.Tests.QuaraNor
{
    /// <summary>
    /// BrateVel's web-service applications (coupons, loyalty, e-voucher) against the SOAP stand-in
    /// (stubs/quaranor-soap, started by its start.sh on 127.0.0.1:18300). Initialization fetches the
    /// terminal certificate from the certificate-issue service (MAC from the PosBridge stand-in).
    /// </summary>
    [Collection("PosBridge")]
    public class BrateVelWsTests
    {
        /// <summary>
        /// Base address shared by every service; Create appends certissue, coupons, loyalty and
        /// evoucher to it.
        /// </summary>
        private const string Ws = "http://127.0.0.1:18300/";

        /// <summary>
        /// The configuration turns the web services on (ws_disable false) and names one address per
        /// application. The coupons parameter changes only the coupon address, as the
        /// unreachable-server test does with port 18399.
        /// </summary>
        internal static BrateVel Create(string tid, string coupons = Ws + "coupons")
        {
            // the terminal's certificate comes from the certificate-issue service
            return BrateVelPosTests.Create(tid, "<pb_config>interface=ETH comm_port=5010 broadcast_port=5000</pb_config>",
                $@"<ws_disable>false</ws_disable><app_main_ws_address>{Ws}certissue</app_main_ws_address><app_coupon_ws_address>{coupons}</app_coupon_ws_address>
                <app_loyalty_ws_address>{Ws}loyalty</app_loyalty_ws_address><app_evoucher_ws_address>{Ws}evoucher</app_evoucher_ws_address>");
        }

        /// <summary>
        /// Waits at most 30 seconds for the event to complete the task. On timeout the assertion
        /// fails with a message instead of blocking in Result.
        /// </summary>
        private static T Wait<T>(TaskCompletionSource<T> tcs)
        {
            Assert.True(tcs.Task.Wait(30000), "no answer from the service");
            return tcs.Task.Result;
        }

        [Fact]
        public void Coupons_IssuedCouponCanBeUsedOnce()
        {
            using (var pb = Create("Q5000001"))
            {
                var app = pb.CreateCouponsApp();
                var issued = new TaskCompletionSource<Tuple<TRX_STATUS, global::QuaraNor.Coupons.CPNAPP_TRXEND?>>();
                // TrySetResult ignores any later firing of the event instead of throwing.
                app.TrxEndEvent += (s, d) => issued.TrySetResult(Tuple.Create(s, d));
                // The coupon is issued for 1500. The event data must echo that amount and carry
                // the barcode that is redeemed below.
                app.IssueCoupon(1500, null, 1);
                var coupon = Wait(issued);
                Assert.Equal(TRX_STATUS.OK, coupon.Item1);
                // Item2 is a nullable struct, so .Value throws if the event delivered no data.
                Assert.Equal(1500, coupon.Item2.Value.amount);

                // Each transaction gets its own app and its own TaskCompletionSource, so the
                // already-completed issue result cannot satisfy the redemption wait.
                var app2 = pb.CreateCouponsApp();
                var used = new TaskCompletionSource<TRX_STATUS>();
                app2.TrxEndEvent += (s, d) => used.TrySetResult(s);
                app2.UseCoupon(coupon.Item2.Value.barcode, 1);
                Assert.Equal(TRX_STATUS.OK, Wait(used));

                var again = new TaskCompletionSource<TRX_STATUS>();
                var app3 = pb.CreateCouponsApp();
                app3.TrxEndEvent += (s, d) => again.TrySetResult(s);
                app3.UseCoupon(coupon.Item2.Value.barcode, 1);
                // A second redemption of the same barcode must end in GENERAL_ERROR; that is what
                // makes the coupon single-use.
                Assert.Equal(TRX_STATUS.GENERAL_ERROR, Wait(again));
            }
        }

        [Fact]
        public void Coupons_UnreachableServer_ConnectionTestFails()
        {
            // Only the coupon address moves, to port 18399 instead of 18300. ThrowsAny accepts
            // CommunicationException or any subclass.
            using (var pb = Create("Q5000002", "http://127.0.0.1:18399/coupons"))
                Assert.ThrowsAny<System.ServiceModel.CommunicationException>(() => pb.CreateCouponsApp().ConnectionTest());
        }

        [Fact]
        public void Loyalty_AddedPointsShowOnTheCard()
        {
            using (var pb = Create("Q6000001"))
            {
                var app = pb.CreateLoyaltyApp();
                // Prefixing 6001 to Ticks modulo 10^9 gives at most 13 digits; for example, ticks
                // ending in 123456789 give 6001123456789. A fresh card keeps points from earlier
                // runs out of the total.
                string pan = "6001" + DateTime.Now.Ticks % 1000000000;   // a new card on each run
                var added = new TaskCompletionSource<global::QuaraNor.Loyalty.LOYAPP_TRXEND?>();
                app.TrxEndEvent += (s, d) => added.TrySetResult(d);
                app.AddPoints(pan, 4500, "P/1", null);
                // Adding 4500 must credit 45 points (4500 / 100).
                Assert.Equal(45, Wait(added).Value.points_qty);

                // FetchCardData answers synchronously with a status and an out card, and its
                // points must match the event's.
                Assert.Equal(TRX_STATUS.OK, app.FetchCardData(pan, out var card, null));
                Assert.Equal(45, card.points_qty);
            }
        }

        [Fact]
        public void EVoucher_ConfirmedVoucherCarriesDecryptedChargeCode()
        {
            using (var pb = Create("Q7000001"))
            {
                var app = pb.CreateEVoucherApp();
                // A queue rather than a TaskCompletionSource, because each voucher raises two
                // events (wait-for-confirm, then the final one) and the loop runs once per method.
                var events = new BlockingCollection<Tuple<TRX_STATUS, global::QuaraNor.EVoucher.EVAPP_TRXEND?>>();
                app.TrxEndEvent += (s, d) => events.Add(Tuple.Create(s, d));
                foreach (PAYMENT_METHOD method in new[] { PAYMENT_METHOD.CASH, PAYMENT_METHOD.CARD })
                {
                    app.IssueVoucher("5900000000017", method);
                    // Events are taken in order of arrival, so the first must be the pending
                    // issue.
                    Assert.Equal(TRX_STATUS.OK_WAIT_FOR_CONFIRM, BrateVelPosTests.Take(events).Item1);

                    app.ConfirmTransaction();
                    var voucher = BrateVelPosTests.Take(events);
                    Assert.Equal(TRX_STATUS.OK, voucher.Item1);
                    Assert.Equal(method, voucher.Item2.Value.pay_method);
                    Assert.Equal(2000, voucher.Item2.Value.amount);
                    // The charge code must be exactly 14 digits.
                    Assert.Matches("^[0-9]{14}$", voucher.Item2.Value.charge_code);
                }
                // anything but one method alone is refused before the service is asked
                Assert.Throws<Exception>(() => app.IssueVoucher("5900000000017", PAYMENT_METHOD.CARD | (PAYMENT_METHOD)2));
            }
        }
    }
}
