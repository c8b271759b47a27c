/*
 * Creates the licence manager when the application object is built. On desktop startup, it
 * restores the main window's view model from a JSON state file under ProgramData. It then
 * refreshes that model with device types, assembly versions, licence key, hardware id and saved
 * settings, and opens the main window with the model as its data context. The suspension host is
 * wired up before the state is read, so a missing or unreadable state file yields a fresh
 * MainWindowViewModel. Closing the main window shuts the application down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Avalonia.Collections;
using Avalonia.Controls.Templates;
using Avalonia.ReactiveUI;
using Formaty2.App.Services;
using ReactiveUI;
using Formaty2.App.Services.Persistance;
using Formaty2.App.ViewModels;
using Formaty2.App.Views;
using Synenia.Net.Core.Licensing;
using Synenia.SoftwareManager.Licensing;
using Synenia.Driver.Api.ModelDetector;
using System.Reactive.Subjects;

namespace Formaty2.App
{
    public partial class App : Avalonia.Application
    {
        private readonly ILicenceManager<IFormaty2Licence> _licenceManager;

        public const string ProductName = "formaty2";
        public const string PublicKey = "PFJTQUtleVZhbHVlPjxNb2R1bHVzPms1S2FwYzRCNmd2Sm9WUE9wcGdtTVRWdThtRkd4L0hKa1R4RGtuMi9ZaHVXUSt4bXVFTG95Uk9yenN4bG1sMFNTeTBqVjVZNG0waVZRT2t6SjR6Q2RleENIYXJwT3pvTUQyT0Zvc0ZSUzM3OENpNXZIQytQSXYvVTR0Vk52NTlwa0JiUUFMRjMvYTdFS0cySlRnVGFNYWVDM1NLdjF6VllpdDlaYThJT09OMD08L01vZHVsdXM+PEV4cG9uZW50PkFRQUI8L0V4cG9uZW50PjwvUlNBS2V5VmFsdWU+";

        public App()
        {                        
            // The licence server address comes from the saved settings, read here in the
            // constructor before any window exists.
            _licenceManager = LicenceManager.Create<IFormaty2Licence, Formaty2Licence>(ProductName, PublicKey, new GetSettingsService().GetSettings("").LicenceServerUrl);            
        }

        /// <summary>
        /// The licence manager the windows check the licence with.
        /// </summary>
        internal ILicenceManager<IFormaty2Licence> Licences => _licenceManager;

        public override void Initialize()
        {            
            AvaloniaXamlLoader.Load(this);
        }

        public override void OnFrameworkInitializationCompleted()
        {
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                var appdata = Path.GetFullPath(Environment.ExpandEnvironmentVariables("%PROGRAMDATA%/Synenia/Formaty2"));
                var stateFile = Path.Combine(appdata, "appstate.json");
                // Creates the folder if it is absent, so the suspension driver can write
                // appstate.json on first run.
                Directory.CreateDirectory(appdata);

                var autoSuspendHelper = new AutoSuspendHelper(ApplicationLifetime);
                // Must be set before the state is requested, because it supplies a new view model
                // whenever no saved state can be loaded.
                RxApp.SuspensionHost.CreateNewAppState = () => new MainWindowViewModel();

                RxApp.SuspensionHost.SetupDefaultSuspendResume(new JsonSuspensionDriver(stateFile));
                autoSuspendHelper.OnFrameworkInitializationCompleted();

                // The fields assigned below overwrite whatever the restored state held, so they
                // reflect current services and settings rather than the saved values.
                var appState = RxApp.SuspensionHost.GetAppState<MainWindowViewModel>();

                IEnumerable<DeviceType> list = new GetDeviceTypesService().GetDevices();
                appState.DeviceTypesOptions = list.Select(m => new DeviceTypeViewModel(m.Name, m.Type, m.Dpi)).ToList();
                appState.DeviceTypes = list.Select(m => m.Type).ToList();
                new GetDataFilesService().GetFiles("", false);
                Settings mfsettings = new GetSettingsService().GetSettings("");

                appState.ProductVersion = GetAssemblyVersion(this.GetType().Assembly);
                appState.DriverVersion = GetAssemblyVersion(typeof(DeviceModelInfo).Assembly);
                appState.LicenceInfo = mfsettings.Key;
                appState.Hid = _licenceManager.GetHid();
                appState.OutputDirectory = mfsettings.OutputDirectory;
                appState.Devices = mfsettings.Devices;
                appState.GetReports = mfsettings.GetReports;
                // Null when no device types are available.
                appState.SelectedDeviceType = appState.DeviceTypesOptions.FirstOrDefault();
                // Pads the grid to ten rows with blank entries: three saved devices give 10 - 3 =
                // 7 added rows, and ten or more add none.
                if (appState.Devices.Count() < 10)      // 10 rows for window
                {
                    for (int i = 10 - appState.Devices.Count(); i > 0; --i)
                    {
                        appState.Devices.Add(new Device { IpAddress = "", Dpi = "200", Type = "SM120" });
                    }
                }
                TimeSpan reportsTime;
                // If the stored time string does not parse, ReportsTime keeps the value from the
                // restored state.
                if (TimeSpan.TryParse(mfsettings.ReportsTime, out reportsTime))
                {
                    appState.ReportsTime = reportsTime;
                }

                desktop.ShutdownMode = ShutdownMode.OnMainWindowClose;
                desktop.MainWindow = new MainWindow
                {
                    DataContext = appState
                };
                desktop.MainWindow.Closed += (e, v) =>
                {
                    desktop.Shutdown();
                };
            }

            base.OnFrameworkInitializationCompleted();
        }


        /// <summary>
        /// Reads the product version from the file-version resource of the assembly's file on disk,
        /// not from the assembly version.
        /// </summary>
        static string GetAssemblyVersion(System.Reflection.Assembly assembly)
        {
            var info = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
            return info.ProductVersion;
        }
    }
}
