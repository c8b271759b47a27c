/*
 * Covers three ways a licence check can fail: a key set on the view model, a key file returned by
 * a replaced file picker, and a key stored in the settings before the window opens. Each case ends
 * with the licence invalid. The file-picker case swaps the storage provider factory in Avalonia's
 * service locator through reflection. That factory hands out DispatchProxy objects that answer
 * only the storage members the picker flow calls. All tests share the temporary program-data
 * folder, so the stored-key test deletes settings.xml when it finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Platform;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using Formaty2.App.Services;
using Xunit;

namespace Formaty2.Tests.App
{
    public class LicenceTests
    {
        // F6: a pasted key that is empty or wrong ends in the licence error; nothing is stored
        // and the reports tab stays disabled.
        [AvaloniaTheory]
        [InlineData("")]
        [InlineData("ABCD-EFGH-1234-5678")]
        public void CheckPastedKey_EmptyOrWrong_ShowsLicenceError(string key)
        {
            var window = WindowHelper.ShowMainWindow();
            // The key goes straight into the view model, bypassing the text box.
            window.ViewModel.LicenceInfo = key;

            // Raising ClickEvent runs the button's handler the way a real click would.
            window.Find<Button>(m => m.Name == "btnSaveLicence").RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            // The check may finish later on the UI thread. WaitFor also returns when time runs
            // out, so the asserts below are what report a failure.
            WindowHelper.WaitFor(() => window.ViewModel.ShowLicenceLoadError);

            Assert.True(window.ViewModel.ShowLicenceLoadError);
            Assert.False(window.ViewModel.LicenceIsValid);
            // Reading the settings back with no key shows that a failed check stored nothing.
            Assert.Null(new GetSettingsService().GetSettings("").Key);
            window.Close();
        }

        // F6: a licence file picked in the file dialog ends in the licence error too.
        [AvaloniaFact]
        public void LoadKeyFile_WrongFile_ShowsLicenceError()
        {
            // The file is written inside the temporary program-data folder, not in a real one.
            var file = Path.Combine(TestAppBuilder.ProgramData, "formaty2.licence");
            File.WriteAllText(file, "4kP9zQ2mX7bN1vL8cR5tY3wS6");
            // Registers the factory before the window is shown, so the window's storage provider
            // is built from it. The binding stays in the shared locator for the rest of the run.
            UseStorageProvider(new PickFile(file));
            var window = WindowHelper.ShowMainWindow();

            window.Find<Button>(m => m.Name == "btnOpenFile").RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            WindowHelper.WaitFor(() => window.ViewModel.ShowLicenceLoadError);

            Assert.True(window.ViewModel.ShowLicenceLoadError);
            // The message text is compared exactly.
            Assert.Equal("Error loading licence", window.ViewModel.LicenceLoadError);
            Assert.False(window.ViewModel.LicenceIsValid);
            window.Close();
        }

        // F6: a wrong key stored in the settings is checked at start and fails closed.
        [AvaloniaFact]
        public void StoredWrongKey_AtStart_LeavesLicenceInvalid()
        {
            // The key is stored before the window is created, so the check run at start sees it.
            new GetSettingsService().SetLicenceKey("ABCD-EFGH-1234-5678");
            try
            {
                var window = WindowHelper.ShowMainWindow();
                Assert.False(window.ViewModel.LicenceIsValid);
                // Index 3 is the fourth tab, which must stay disabled while the licence is
                // invalid.
                Assert.False(window.Find<TabControl>(m => true).Items.Cast<TabItem>().ElementAt(3).IsEnabled);
                window.Close();
            }
            finally
            {
                // Deleting the settings file keeps the stored key from reaching later tests, which
                // share the folder and run one at a time.
                File.Delete(Path.Combine(TestAppBuilder.ProgramData, "Synenia", "Formaty2", "settings.xml"));
            }
        }

        // AvaloniaLocator.CurrentMutable.Bind<IStorageProviderFactory>().ToConstant(factory); the
        // reference assemblies hide that member.
        static void UseStorageProvider(IStorageProviderFactory factory)
        {
            // CurrentMutable is static, so GetValue takes null as its target.
            var locator = typeof(AvaloniaLocator).GetProperty("CurrentMutable").GetValue(null);
            // Bind<IStorageProviderFactory>() takes no arguments and returns the locator's binding
            // helper for that service type.
            var binding = locator.GetType().GetMethod("Bind").MakeGenericMethod(typeof(IStorageProviderFactory)).Invoke(locator, null);
            // ToConstant registers this one factory instance for every later request of the
            // service.
            binding.GetType().GetMethod("ToConstant").MakeGenericMethod(typeof(IStorageProviderFactory)).Invoke(binding, new object[] { factory });
        }

        /// <summary>
        /// The user's part of the file dialog: every file picker returns the given file. (Avalonia
        /// marks its storage interfaces not implementable in code, so they are proxied.)
        /// </summary>
        class PickFile : IStorageProviderFactory
        {
            /// <summary>
            /// The path that every proxy made by this factory reports as the picked file.
            /// </summary>
            readonly string _file;

            public PickFile(string file)
            {
                _file = file;
            }

            public IStorageProvider CreateProvider(TopLevel topLevel)
            {
                // DispatchProxy.Create builds a type at run time that derives from Picker and
                // implements IStorageProvider, so every interface call lands in Picker.Invoke. The
                // cast through object works because the proxy is a Picker, which lets the path be
                // set on it after creation.
                var provider = DispatchProxy.Create<IStorageProvider, Picker>();
                ((Picker)(object)provider).File = _file;
                return provider;
            }
        }

        /// <summary>
        /// One proxy class plays two roles: the storage provider and the picked file. Which role it
        /// plays depends on the interface it was created for.
        /// </summary>
        public class Picker : DispatchProxy
        {
            /// <summary>
            /// A public field, because DispatchProxy.Create passes no constructor arguments and the
            /// path has to be set afterwards.
            /// </summary>
            public string File;

            protected override object Invoke(MethodInfo method, object[] args)
            {
                // Members are dispatched by name, and property reads arrive as their get_
                // accessors.
                switch (method.Name)
                {
                    // Reporting CanOpen as true lets the app go on to open the picker.
                    case "get_CanOpen":
                        return true;
                    case "OpenFilePickerAsync":
                        // The picked file is another Picker proxy, this time implementing
                        // IStorageFile, and it carries the same path.
                        var file = DispatchProxy.Create<IStorageFile, Picker>();
                        ((Picker)(object)file).File = File;
                        // The result is a one-element list, as a single-selection picker would
                        // return.
                        return Task.FromResult<IReadOnlyList<IStorageFile>>(new[] { file });
                    case "get_Path":
                        // An absolute local path turns into a file URI.
                        return new Uri(File);
                    case "get_Name":
                        return System.IO.Path.GetFileName(File);
                    case "OpenReadAsync":
                        // Opens the real file on disk; the stream belongs to the caller, who
                        // disposes it.
                        return Task.FromResult<Stream>(System.IO.File.OpenRead(File));
                    case "Dispose":
                        // Dispose returns void, so null is the only possible result.
                        return null;
                    default:
                        // Any other member throws with its name, so an unexpected call shows up in
                        // the test failure.
                        throw new NotSupportedException(method.Name);
                }
            }
        }
    }
}
