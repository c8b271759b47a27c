/*
 * Drives the main window headlessly by setting a device type in the combo box bound to
 * DeviceTypesOptions, then pumping the dispatcher so the view model can react. Each test then
 * checks which job files are listed, their parameters and the Backfeed flag. Every test opens its
 * own window through WindowHelper and closes it at the end.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Xunit;

namespace Formaty2.Tests.App
{
    public class JobListTests
    {
        // F2: picking a device type lists the job files made for it, with their parameters.
        [AvaloniaFact]
        public void PickingDeviceType_ListsItsJobFiles()
        {
            var window = WindowHelper.ShowMainWindow();
            // The combo box is found by its ItemsSource being the view model's own list, so the
            // test does not depend on a control name.
            var combo = window.Find<ComboBox>(m => m.ItemsSource == window.ViewModel.DeviceTypesOptions);

            combo.SelectedItem = window.ViewModel.DeviceTypesOptions.First(m => m.Type == "DPS5600");
            // Runs the queued UI jobs so that any work posted by the selection change has finished
            // before the asserts read the view model.
            Dispatcher.UIThread.RunJobs();

            var jobs = window.ViewModel.DataToSendOptions;
            // Only the file names are compared, sorted, so the job folder and the listing order do
            // not matter.
            Assert.Equal(new[] { "plu_dps5600.xml", "texts_dps5600.xml" }, jobs.Select(m => System.IO.Path.GetFileName(m.Path)).OrderBy(m => m));
            // Single() fails if that job has no parameter or more than one.
            Assert.Equal("price", jobs.Single(m => m.Path.EndsWith("plu_dps5600.xml")).Parameters.Single().Key);
            Assert.False(window.ViewModel.Backfeed);
            window.Close();
        }

        // SM120 and RM5800 switch Backfeed on; a type no job names lists nothing.
        [AvaloniaFact]
        public void PickingBackfeedType_SwitchesBackfeedOn_AndUnknownTypeListsNothing()
        {
            var window = WindowHelper.ShowMainWindow();
            var combo = window.Find<ComboBox>(m => m.ItemsSource == window.ViewModel.DeviceTypesOptions);

            combo.SelectedItem = window.ViewModel.DeviceTypesOptions.First(m => m.Type == "SM120");
            Dispatcher.UIThread.RunJobs();
            Assert.True(window.ViewModel.Backfeed);
            Assert.Equal(2, window.ViewModel.DataToSendOptions.Count);

            // The second pick expects both an empty job list and Backfeed turned back off, so
            // switching types must reset the flag.
            combo.SelectedItem = window.ViewModel.DeviceTypesOptions.First(m => m.Type == "RM5800H");
            Dispatcher.UIThread.RunJobs();
            Assert.False(window.ViewModel.Backfeed);
            Assert.Empty(window.ViewModel.DataToSendOptions);
            window.Close();
        }
    }
}
