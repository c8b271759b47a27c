/*
 * Sets up main windows the way the tests need them. It fills a MainWindowViewModel from the device
 * types service, shows the window headlessly and pumps the dispatcher. It also offers a polling
 * wait that keeps the UI thread running and a typed search of the window's logical tree.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Threading;
using Formaty2.App.Services;
using Formaty2.App.ViewModels;
using Formaty2.App.Views;

namespace Formaty2.Tests.App
{
    static class WindowHelper
    {
        /// <summary>
        /// The main window shown with a view model filled as the program fills it at start.
        /// </summary>
        public static MainWindow ShowMainWindow()
        {
            // The list is built once, so both projections below come from a single call to the
            // service.
            var types = new GetDeviceTypesService().GetDevices().ToList();
            // Devices starts as an empty collection, so each window begins with no devices.
            var vm = new MainWindowViewModel
            {
                DeviceTypesOptions = types.Select(m => new DeviceTypeViewModel(m.Name, m.Type, m.Dpi)).ToList(),
                DeviceTypes = types.Select(m => m.Type).ToList(),
                Devices = new ObservableCollection<Device>()
            };
            // DataContext is set before Show, so bindings resolve against this view model from the
            // first layout.
            var window = new MainWindow { DataContext = vm };
            window.Show();
            Dispatcher.UIThread.RunJobs();
            return window;
        }

        /// <summary>
        /// Runs the UI thread's jobs until the condition holds (or the time is up).
        /// </summary>
        public static void WaitFor(System.Func<bool> condition, int seconds = 20)
        {
            // The deadline uses DateTime.Now. With the default of 20 seconds and 20 ms sleeps,
            // that is at most about a thousand rounds, plus the time spent running jobs.
            var until = System.DateTime.Now.AddSeconds(seconds);
            // The condition is tested before each pump, so a condition that already holds returns
            // at once. A timeout returns quietly and leaves the failure to the caller's asserts.
            while (!condition() && System.DateTime.Now < until)
            {
                Dispatcher.UIThread.RunJobs();
                // A blocking wait gives background work time to progress between pumps, without
                // spinning the CPU.
                System.Threading.Tasks.Task.Delay(20).Wait();
            }
        }

        public static T Find<T>(this Control root, System.Func<T, bool> match) where T : Control
        {
            // First throws InvalidOperationException when no control matches. Only the logical
            // tree is searched, so parts created by control templates are not found.
            return root.GetLogicalDescendantsOfType<T>().First(match);
        }

        static System.Collections.Generic.IEnumerable<T> GetLogicalDescendantsOfType<T>(this Control root) where T : Control
        {
            return Avalonia.LogicalTree.LogicalExtensions.GetLogicalDescendants(root).OfType<T>();
        }
    }
}
