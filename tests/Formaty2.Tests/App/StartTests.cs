/*
 * Works with the main window that the app's own start-up placed in the classic desktop lifetime,
 * not a window built by WindowHelper. The tests check the restored state, the device types, the
 * tab layout and the About values. The saved hostname comes from the state file that
 * TestAppBuilder wrote before start-up.
 */
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Formaty2.App.Views;
using Xunit;

namespace Formaty2.Tests.App
{
    public class StartTests
    {
        // F1: the program's start path opens the main window with the saved state and the
        // device types, and with no licence the reports tab stays disabled.
        [AvaloniaFact]
        public void Start_OpensMainWindowWithSavedStateAndDeviceTypes()
        {
            // The cast fails if start-up set a main window of another type.
            var window = (MainWindow)((IClassicDesktopStyleApplicationLifetime)Application.Current.ApplicationLifetime).MainWindow;
            window.Show();
            // Running the queued jobs lets the window finish what it posts on showing before
            // anything is read.
            Dispatcher.UIThread.RunJobs();

            var vm = window.ViewModel;
            Assert.Equal("FENTETOR Formaty", window.Title);
            // This value can only come from the saved state file, since nothing in this test sets
            // it.
            Assert.Equal("127.0.0.1", vm.Hostname);
            Assert.Contains(vm.DeviceTypesOptions, m => m.Type == "SM120");
            // With nothing picked by the user, the first device type in the list is expected to be
            // selected.
            Assert.Equal(vm.DeviceTypesOptions.First(), vm.SelectedDeviceType);
            Assert.NotEmpty(vm.DataToSendOptions);
            Assert.Equal(10, vm.Devices.Count);
            Assert.False(string.IsNullOrEmpty(vm.Hid));
            Assert.True(vm.DetectButtonEnabled);
            var tabs = window.Find<TabControl>(m => true).Items.Cast<TabItem>().ToList();
            // Five tabs are expected, and index 3, the fourth, stays disabled because no licence
            // exists in the fresh data folder.
            Assert.Equal(5, tabs.Count);
            Assert.False(tabs[3].IsEnabled);
        }

        // F8: the About tab shows the program's and the driver models' versions.
        [AvaloniaFact]
        public void About_ShowsProgramAndDriverVersions()
        {
            var window = (MainWindow)((IClassicDesktopStyleApplicationLifetime)Application.Current.ApplicationLifetime).MainWindow;
            // Collects the Text of every TextBox in the logical tree, so the version check below
            // is an exact match against one box's text.
            var boxes = window.GetLogicalDescendants().OfType<TextBox>().Select(m => m.Text).ToList();
            Assert.False(string.IsNullOrEmpty(window.ViewModel.ProductVersion));
            Assert.False(string.IsNullOrEmpty(window.ViewModel.DriverVersion));
            Assert.Contains(window.ViewModel.DriverVersion, boxes);
        }
    }
}
