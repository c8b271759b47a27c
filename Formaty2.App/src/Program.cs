using System;
using System.IO;
using System.Threading;
using Avalonia;
using Avalonia.ReactiveUI;
using Formaty2.App.ViewModels;
using Formaty2.App.Services;
using Newtonsoft.Json;
using ReactiveUI;
using NLog;
using NLog.Layouts;

namespace Formaty2.App
{
    class Program
    {
        // Initialization code. Don't use any Avalonia, third-party APIs or any
        // SynchronizationContext-reliant code before AppMain is called: things aren't initialized
        // yet and stuff might break.        
        [STAThread]
        public static void Main(string[] args)
        {
            // Setup log directory

            var appdata = Environment.ExpandEnvironmentVariables("%PROGRAMDATA%/Synenia/Formaty2");
            // This is the same ProgramData folder the app state uses. It is created here so the
            // log directory can sit beneath it.
            appdata = Path.GetFullPath(appdata);
            Directory.CreateDirectory(appdata);

            var config = LogManager
                .LoadConfiguration("NLog.config")
                .Configuration;
            // The variable is set before the configuration is assigned, so file targets resolve
            // under ProgramData\Synenia\Formaty2\Logs.
            config.Variables["logDirectory"] = new SimpleLayout(Path.Combine(appdata, "Logs"));

            LogManager.Configuration = config;
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Info("Starting...");
            try
            {                
                // Any exception escaping the UI loop ends here. It is logged first, so it is
                // recorded even if reporting fails.
                BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
            }
            catch (Exception ex)
            {
                logger.Fatal(ex, "Application crashed");
                ErrorReporter.Notify(ex);
            }
        }

        

        // Avalonia configuration, don't remove; also used by visual designer.
        public static AppBuilder BuildAvaloniaApp()
            => AppBuilder.Configure<App>()
                .UsePlatformDetect()
                .LogToTrace()                
                .UseReactiveUI();
    }
}
