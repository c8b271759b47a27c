using System.Linq;
using System.Net.Sockets;
using System.Text;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Formaty2.App.Views;
using Synenia.Driver.Api.Executor;
using Xunit;

namespace Formaty2.Tests.App
{
    /// <summary>
    /// Detection and sending run the driver program (022, through Driver/ beside the tests) against the
    /// TCP scale emulator (stubs/scale-tcp, started by its start.sh): 127.0.0.10 for detection (it reports
    /// model SM500_MK4, type SM500MK4), 127.0.0.11 for sending; nothing listens on 127.0.0.99.
    /// </summary>
    public class SendTests
    {
        // F3: Detect selects the model the scale reports (and lists its jobs).
        [AvaloniaFact]
        public void Detect_SelectsTheModelTheScaleReports()
        {
            var window = WindowHelper.ShowMainWindow();
            window.ViewModel.Hostname = "127.0.0.10";

            window.detectButton_OnClick(null, new RoutedEventArgs());
            WindowHelper.WaitFor(() => !window.ViewModel.IsDetecting, 90);

            Assert.False(window.ViewModel.ShowDetectDeviceTypeError, window.ViewModel.DetectDeviceTypeError);
            Assert.Equal("SM500MK4", window.ViewModel.SelectedDeviceType.Type);
            Assert.Contains(window.ViewModel.DataToSendOptions, m => m.Path.EndsWith("texts_smtcp.xml"));
            window.Close();
        }

        // F4: the checked job with its parameter filled in (an ampersand kept as it is) reaches the scale, and success is shown.
        [AvaloniaFact]
        public void Send_WithParameter_PutsTheDataOnTheScale()
        {
            var window = Prepare("127.0.0.11", "Sklep & syn 42");

            window.syncButton_OnClick(null, new RoutedEventArgs());
            WindowHelper.WaitFor(() => !window.ViewModel.IsSyncInProgress, 90);

            Assert.True(window.ViewModel.ShowSyncSuccessText, window.ViewModel.SyncResults?.Logs);
            Assert.Equal(SyncResult.Success, window.ViewModel.SyncResults.ExitCode);
            // text record 2 (file code 0x38) as the scale keeps it
            Assert.Contains("Sklep & syn 42", Encoding.ASCII.GetString(ReadRecord("127.0.0.11", 0x38, 2)));
            window.Close();
        }

        // F4 + F5: an unreachable scale shows the driver's error, and the log window shows the driver's output.
        [AvaloniaFact]
        public void Send_ToUnreachableAddress_ShowsTheErrorAndTheLogWindowShowsTheDriverOutput()
        {
            var window = Prepare("127.0.0.99", "x");

            window.syncButton_OnClick(null, new RoutedEventArgs());
            WindowHelper.WaitFor(() => !window.ViewModel.IsSyncInProgress, 90);

            Assert.True(window.ViewModel.ShowSyncErrorText);
            Assert.Equal("Błąd połączenia", window.ViewModel.SyncErrorMessage);
            window.OpenLogWindow(null, new RoutedEventArgs());
            Dispatcher.UIThread.RunJobs();
            var logWindow = ((IClassicDesktopStyleApplicationLifetime)Application.Current.ApplicationLifetime).Windows.OfType<LogWindow>().Last();
            var logs = ((Formaty2.App.ViewModels.LogWindowViewModel)logWindow.DataContext).Logs;
            Assert.Contains("Device IP         : 127.0.0.99", logs);
            Assert.Contains("ERROR Connection failed", logs);
            logWindow.Close();
            window.Close();
        }

        /// <summary>
        /// The window with an SM-90 scale at the address and the text job checked, its text parameter filled in.
        /// </summary>
        static MainWindow Prepare(string hostname, string text)
        {
            var window = WindowHelper.ShowMainWindow();
            window.ViewModel.Hostname = hostname;
            window.ViewModel.SelectedDeviceType = window.ViewModel.DeviceTypesOptions.First(m => m.Type == "SM90");
            Dispatcher.UIThread.RunJobs();
            var job = window.ViewModel.DataToSendOptions.Single(m => m.Path.EndsWith("texts_smtcp.xml"));
            job.IsChecked = true;
            job.Parameters.Single(m => m.Key == "text").Value = text;
            return window;
        }

        /// <summary>
        /// Reads one record from the scale emulator (read command F0, record number in packed BCD).
        /// </summary>
        static byte[] ReadRecord(string ip, byte fileCode, int number)
        {
            using (var client = new TcpClient(ip, 2000 + int.Parse(ip.Split('.')[3])))
            {
                var bcd = System.Convert.FromHexString(number.ToString("D8"));
                client.GetStream().Write(new byte[] { 0xF0, fileCode }.Concat(bcd).ToArray());
                var buffer = new byte[4096];
                return buffer.Take(client.GetStream().Read(buffer)).ToArray();
            }
        }
    }
}
