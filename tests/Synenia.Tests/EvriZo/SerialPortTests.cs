using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace Synenia.Tests.EvriZo
{
    /// <summary>E11: the serial-port watcher calls the host's native callback with the inserted ports.</summary>
    [Collection("EvriZo")]
    public class SerialPortTests
    {
        [Fact]
        public void InsertedPort_IsReportedToTheHostCallback_UntilStopped()
        {
            // The host hands over a native function pointer; here it is one made from a delegate.
            string reported = null;
            ManualResetEventSlim called = new ManualResetEventSlim();
            global::EvriZo.SerialPortService.USBInEvent callback = porty => { reported = porty; called.Set(); };
            long pointer = Marshal.GetFunctionPointerForDelegate(callback).ToInt64();
            // A new port appears as a new /dev/ttyUSB* entry (a link to /dev/null, removed afterwards).
            string port = "/dev/ttyUSB97";
            _COMSeldeTec.EvriZo evrizo = new _COMSeldeTec.EvriZo();
            try
            {
                Assert.Equal(0, evrizo.COMPortObslugaDF(pointer));
                Thread.Sleep(200);
                Assert.Equal(0, RunLn(port));
                Assert.True(called.Wait(5000), "no callback");
                Assert.Equal(port, reported);
            }
            finally
            {
                Assert.Equal(0, evrizo.COMPortServiceStop());
                File.Delete(port);
            }
            GC.KeepAlive(callback);
        }

        private static int RunLn(string port)
        {
            using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ln", "-s /dev/null " + port) { UseShellExecute = false }))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}
