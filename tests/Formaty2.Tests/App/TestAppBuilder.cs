using System;
using System.IO;
using System.Reflection;
using Avalonia;
using Avalonia.Headless;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.ReactiveUI;
using Formaty2.App.Services.Persistance;
using Formaty2.App.ViewModels;

[assembly: AvaloniaTestApplication(typeof(Formaty2.Tests.App.TestAppBuilder))]
[assembly: AvaloniaTestIsolation(AvaloniaTestIsolationLevel.PerAssembly)]
// Tests share the program's data folder (settings) and the UI thread: one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Formaty2.Tests.App
{
    /// <summary>
    /// Runs Formaty2.App's own Application headless (once for all tests), started as the desktop program starts
    /// (classic desktop lifetime). Its data folder (%PROGRAMDATA%) is a fresh temporary folder
    /// holding only the state saved by an earlier run (hostname 127.0.0.1): no settings, no
    /// licence key.
    /// </summary>
    public class TestAppBuilder
    {
        public static readonly string ProgramData = Path.Combine(Path.GetTempPath(), "formaty2-tests-" + Guid.NewGuid().ToString("N"));

        public static AppBuilder BuildAvaloniaApp()
        {
            Directory.CreateDirectory(ProgramData);
            Environment.SetEnvironmentVariable("PROGRAMDATA", ProgramData);
            var stateFile = Path.Combine(ProgramData, "Synenia", "Formaty2", "appstate.json");
            Directory.CreateDirectory(Path.GetDirectoryName(stateFile));
            new JsonSuspensionDriver(stateFile).SaveState(new MainWindowViewModel { Hostname = "127.0.0.1" });
            var builder = AppBuilder.Configure<Formaty2.App.App>()
                .UseReactiveUI()
                .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = true });
            // As SetupWithLifetime does; the headless session sets the application up itself.
            typeof(AppBuilder).GetField("_lifetime", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(builder, new ClassicDesktopStyleApplicationLifetime());
            return builder;
        }
    }
}
