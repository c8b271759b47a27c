/*
 * Checks that SynchronizujCzas against the NTP server at StandIns.Ntp gives a time within 5
 * seconds of the local clock. It also checks that SynchronizujCzas2 against an address with no
 * server returns -1 with an error text and an inner text holding a stack trace.
 */
using System;
using Xunit;

namespace Synenia.Tests.EvriZo
{
    /// <summary>E2: time from the NTP stand-in (stubs/evrizo-ntp, which serves this machine's clock).</summary>
    [Collection("EvriZo")]
    public class NtpTests
    {
        [Fact]
        public void SynchronizeTime_ReturnsTheServerTime()
        {
            DateTime czas;
            Assert.Equal(0, new _COMSeldeTec.EvriZo().SynchronizujCzas(StandIns.Ntp, out czas));
            Assert.InRange((czas - DateTime.Now).TotalSeconds, -5, 5);
        }

        [Fact]
        public void SynchronizeTime2_WithNoServerThere_EndsInMinusOneWithTheError()
        {
            DateTime czas;
            string err, inner;
            Assert.Equal(-1, new _COMSeldeTec.EvriZo().SynchronizujCzas2("127.0.0.1:18124", out czas, out err, out inner));
            Assert.NotEqual("", err);
            Assert.Contains("=== Stack Trace ===", inner);
        }
    }
}
