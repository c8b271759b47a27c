using System;
using System.IO;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Formaty2.App.Services;
using Xunit;

namespace Formaty2.Tests.App
{
    public class ReportsTests
    {
        // F7: the reports tab is open only with a valid licence (none can be had here), so this runs the
        // code behind it: saving the reports settings stores them and starts the reports service (its
        // stand-in scripts in Reports/Scripts record the state beside the program).
        [AvaloniaFact]
        public void SaveReportsSettings_StoresThemAndStartsTheReportsService()
        {
            var reports = Path.Combine(AppContext.BaseDirectory, "Reports");
            File.Delete(Path.Combine(reports, "yreportsserver.state"));
            var window = WindowHelper.ShowMainWindow();
            window.ViewModel.OutputDirectory = TestAppBuilder.ProgramData;
            window.ViewModel.Devices.Add(new Device { IpAddress = "127.0.0.12", Dpi = "200", Type = "SM5500" });
            try
            {
                window.SaveReportsSettings_OnClick(null, new RoutedEventArgs());
                WindowHelper.WaitFor(() => File.Exists(Path.Combine(reports, "yreportsserver.state")));

                Assert.False(window.ViewModel.SaveReportsSettingsError, window.ViewModel.SaveReportsSettingsErrorText);
                var settings = new GetSettingsService().GetSettings("");
                Assert.True(settings.GetReports);
                Assert.Equal("127.0.0.12", Assert.Single(settings.Devices).IpAddress);
                Assert.Equal("Running", File.ReadAllText(Path.Combine(reports, "yreportsserver.state")).Trim());
                Assert.Contains("StartService -> Running", File.ReadAllText(Path.Combine(reports, "yreportsserver.log")));
                window.Close();
            }
            finally
            {
                File.Delete(Path.Combine(TestAppBuilder.ProgramData, "Synenia", "Formaty2", "settings.xml"));
            }
        }
    }
}
