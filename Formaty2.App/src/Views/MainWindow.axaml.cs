/*
 * Drives the main window: it validates the device IP address, detects the device type, sends the
 * selected data files to the device, edits and saves the reports schedule, controls the reports
 * service and loads and stores the licence. Event handlers check the input on the UI thread and
 * read and write state only through the view model taken from DataContext. Long steps such as
 * detection and sync run on a worker task, and their results are posted back through the UI
 * dispatcher. The licence manager is shared by the startup check, the file chooser and the save
 * step, so whichever loads a key last sets what IsLicenseValid reports. Reports settings are saved
 * first, and the Windows reports service is then started, restarted or stopped through batch
 * scripts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using Formaty2.App.Services;
using Formaty2.App.ViewModels;
using NLog;
using Synenia.Driver.Api.Executor;
using Synenia.Net.Core.Licensing;
using Synenia.SoftwareManager.Licensing;

namespace Formaty2.App.Views
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Taken from the running App instance when the window is built, so Application.Current
        /// must be the App type by then.
        /// </summary>
        private readonly ILicenceManager<IFormaty2Licence> _licenceManager = ((App)Application.Current).Licences;
        private static readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A direct cast of DataContext, so it is null until a context is set; the handlers that
        /// check for null return early in that case.
        /// </summary>
        public MainWindowViewModel ViewModel => (MainWindowViewModel)DataContext;
        public MainWindow()
        {
            InitializeComponent();
            // Loads the saved settings so the stored licence key can be checked at once; the check
            // is async void and is not awaited, so the constructor returns before it finishes.
            Settings x = new GetSettingsService().GetSettings("");
            CheckLicenceOnStart(x.Key);

        }

        private void InitializeComponent()
        {
            PopulateLayout(null, this);
        }
        /// <summary>
        /// Refuses to start detection for a malformed address and otherwise clears the previous
        /// detection error before the background work starts.
        /// </summary>
        public void detectButton_OnClick(object? sender, RoutedEventArgs args)
        {
            if (ViewModel == null) return;
            if (!IpAdressIsValid(ViewModel.Hostname))
            {
                ViewModel.IpAdressError = true;
                return;
            }
            ViewModel.IpAdressError = false;
            Console.Out.WriteLine("Detecting...");
            ViewModel.IsDetecting = true;
            ViewModel.ShowDetectDeviceTypeError = false;
            ViewModel.DetectDeviceTypeError = "";

            // The hostname is copied on the UI thread so the worker task does not read the view
            // model while the user edits it.
            var hostname = ViewModel.Hostname;
            string? deviceType = null;
            // Fire-and-forget: the task is not awaited, so any result or error has to come back
            // through DetectDeviceTypeAsync itself.
            Task.Run(async () =>
            {
                await DetectDeviceTypeAsync(hostname);
            });
        }

        private bool IpAdressIsValid(string ipAdress)
        {
            Regex regex = new Regex(@"^(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");
            if (!regex.IsMatch(ipAdress))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only the first newly selected item is used. If nothing was added, the type stays as an
        /// empty string and the backfeed option is turned off.
        /// </summary>
        public void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            string? backfeed = "";
            if (args.AddedItems.Count > 0)
            {
                if (args.AddedItems[0] is DeviceTypeViewModel n)
                {
                    backfeed = n.Type;
                }
            }

            // Only the RM5800 and SM120 types turn on the backfeed flag; every other type,
            // including an empty one, turns it off.
            if(backfeed == "RM5800" || backfeed == "SM120")
            {
                ViewModel.Backfeed = true;
            }
            else
            {
                    ViewModel.Backfeed = false;
            }

            // Rebuilds the list of files to send for the new type, passing the backfeed flag that
            // was just worked out.
            if(backfeed != null)
            {
                RefreshDataToSendOptions(backfeed, ViewModel.Backfeed);
            }


        }

        /// <summary>
        /// When the backfeed box is checked, the file list is reloaded for the current type with
        /// backfeed included.
        /// </summary>
        private void HandleCheck(object sender, RoutedEventArgs e)
        {

            if(ViewModel.SelectedDeviceType != null)
            {
                string? val = ViewModel.SelectedDeviceType.Type;
                RefreshDataToSendOptions(val, true);
            }


        }


        /// <summary>
        /// When it is unchecked, the reload uses the default of false, so backfeed files are
        /// dropped.
        /// </summary>
        private void HandleUnchecked(object sender, RoutedEventArgs e)
        {

            if (ViewModel.SelectedDeviceType != null)
            {
                string? val = ViewModel.SelectedDeviceType.Type;
                RefreshDataToSendOptions(val);
            }


        }

        /// <summary>
        /// Checks the address, resets every result banner and clears the old results, so the log
        /// button does nothing while the sync runs.
        /// </summary>
        public void syncButton_OnClick(object sender, RoutedEventArgs args)
        {
            if (ViewModel == null) return;
            if (!IpAdressIsValid(ViewModel.Hostname))
            {
                ViewModel.IpAdressError = true;
                return;
            }
            ViewModel.IpAdressError = false;
            Console.Out.WriteLine("Syning...");
            ViewModel.IsSyncInProgress = true;
            ViewModel.ShowSyncSuccessText = false;
            ViewModel.ShowSyncErrorText = false;
            ViewModel.ShowNoDataToSendText = false;
            ViewModel.ShowDetectDeviceTypeError = false;
            ViewModel.SyncResults = null;

            // The parameters are built on the UI thread from the checked options only.
            // SelectedDeviceType must be set, since its Type and Dpi are read, and ToDictionary
            // throws if one option repeats a parameter key.
            var tasks = ViewModel.DataToSendOptions.Where(m => m.IsChecked)
                .Select(m => new SyncParameters() {File = m.Path, Hostname = ViewModel.Hostname, Type = ViewModel.SelectedDeviceType!.Type, Dpi = ViewModel.SelectedDeviceType.Dpi, Parameters = m.Parameters.ToDictionary(e => e.Key, v => v.Value)})
                .ToList();

            Task.Run(async () =>
            {
                var service = new DataUpdateService();
                // Starts as Success, so an empty task list ends with Success and no attempts made.
                var syncResults = new SyncResults(){ExitCode = SyncResult.Success, Logs = ""};
                try
                {
                    // Files are sent one by one. The logs build up with a newline before each
                    // entry, and the loop stops at the first exit code other than Success, so the
                    // last code stored is the one reported.
                    foreach (var row in tasks)
                    {
                        var currentResult = service.DataUpdate(row, "Formaty2", "");
                        syncResults.Logs += "\n" + currentResult.Logs;
                        syncResults.ExitCode = currentResult.ExitCode;
                        if (syncResults.ExitCode != SyncResult.Success)
                        {
                            break;
                        }
                    }
                }
                catch (Exception x)
                {
                    _log.Error(x, "Data update failed");
                    ErrorReporter.Notify(x);
                    syncResults.Logs += "\n" + x.ToString();
                    syncResults.ExitCode = SyncResult.UnhandledException;
                }
                
                // call back on the UI thread
                await Dispatcher.UIThread.InvokeAsync(() =>
                {
                    ViewModel.IsSyncInProgress = false;
                    // Success with at least one checked option shows the success text. Success
                    // with none checked means nothing was sent: the results are dropped and the
                    // log window cannot be opened. Any other code shows the mapped error message.
                    if (syncResults.ExitCode == SyncResult.Success &&
                        ViewModel.DataToSendOptions.Any(m => m.IsChecked))
                    {
                        ViewModel.ShowSyncSuccessText = true;
                        ViewModel.SyncErrorMessage = "";
                    }
                    else if (syncResults.ExitCode == SyncResult.Success)
                    {
                        ViewModel.ShowNoDataToSendText = true;
                        ViewModel.SyncErrorMessage = "";
                        syncResults = null;
                    }
                    else
                    {
                        ViewModel.ShowSyncErrorText = true;

                        ViewModel.SyncErrorMessage = GetErrorMessage(syncResults.ExitCode);
                    }

                    ViewModel.SyncResults = syncResults;
                });
            });
        }

        /// <summary>
        /// Maps each sync exit code to the Polish text shown to the user. Success gives an empty
        /// string, and any value not listed gives the unknown-error text.
        /// </summary>
        private string GetErrorMessage(SyncResult exitCode)
        {
            switch (exitCode)
            {
                case SyncResult.Success:
                    return "";
                case SyncResult.UnhandledException:
                    return "Nieobsłużony wyjątek";
                case SyncResult.WrongArguments:
                    return "Niepoprawne argumenty sterownika";
                case SyncResult.WrongInputFile:
                    return "Niepoprawny plik wejściowy";
                case SyncResult.ConnectionError:
                    return "Błąd połączenia";
                case SyncResult.AuthorizationError:
                    return "Błąd uwierzytelniania";
                case SyncResult.NoData:
                    return "Brak danych";
                case SyncResult.NoMemory:
                    return "Brak pamięci na urządzeniu";
                case SyncResult.ReadRecordData:
                    return "Błąd odczytu";
                case SyncResult.WriteRecordData:
                    return "Błąd zapisu";
                case SyncResult.DeleteRecord:
                    return "Błąd usuwania";
                case SyncResult.TransmissionInProgress:
                    return "Inna transmisja w trakcie";
                default:
                    return "Nieznany błąd";
            }
        }

        public void OpenLogWindow(object sender, RoutedEventArgs args)
        {

            // There is nothing to show before the first sync, while a sync is running, or after a
            // run in which nothing was sent.
            if (ViewModel.SyncResults == null) return;
            var logWindow  = new LogWindow()
            {
                DataContext = new LogWindowViewModel() {Result = ViewModel.SyncResults.ExitCode, Logs = ViewModel.SyncResults.Logs}
            };
            logWindow.Show();
        }
        
        /// <summary>
        /// Replaces the whole option list with one TaskViewModel per data file found for the type
        /// and backfeed setting. Each file parameter's key becomes the parameter key and its value
        /// becomes the label.
        /// </summary>
        private void RefreshDataToSendOptions(string deviceType, bool backfeed = false)
        {
            if (deviceType != null && ViewModel != null)
            {
            var files = new GetDataFilesService().GetFiles(deviceType, backfeed);
            ViewModel.DataToSendOptions =
                files.Select(m => new TaskViewModel(m.Name, m.Path,
                    m.Params.Select(e => new TaskParameterViewModel() { Key = e.Key, Label = e.Value }).ToList())).ToList();
            }
        }
 

        /// <summary>
        /// Validation runs in a fixed order and returns at the first failure: the output folder
        /// must exist, non-empty IP addresses must be unique, and each device with an address must
        /// have a known type.
        /// </summary>
        public void SaveReportsSettings_OnClick(object sender, RoutedEventArgs args)
        {
            if(!System.IO.Directory.Exists(ViewModel.OutputDirectory))
            {
                ViewModel.SaveReportsSettingsError = true;
                ViewModel.SaveReportsSettingsErrorText = "BŁĄD: podana ścieżka nie istnieje!";
                return;
            }
            else
            {
                ViewModel.SaveReportsSettingsErrorText = "błąd";
                ViewModel.SaveReportsSettingsError = false;
            }

            List<string> list = ViewModel.Devices.Where(n => n.IpAddress != "").Select(m => m.IpAddress).ToList();
            List<Device> devices = ViewModel.Devices.Where(n => n.IpAddress != "").ToList();
            if (list.Distinct().Count() != list.Count())
            {
                ViewModel.SaveReportsSettingsError = true;
                ViewModel.SaveReportsSettingsErrorText = "BŁĄD: Duplikat adresu IP!";
                return;
            }
            else {
                ViewModel.SaveReportsSettingsErrorText = "błąd";
                ViewModel.SaveReportsSettingsError = false;
            }

            foreach (Device d in devices)
            {
                if (!ViewModel.DeviceTypes.Contains(d.Type))
                {
                    ViewModel.SaveReportsSettingsErrorText = "Błędny typ urządzenia";
                    ViewModel.SaveReportsSettingsError = true;
                    return;
                }
                else
                {
                    ViewModel.SaveReportsSettingsErrorText = "błąd";
                    ViewModel.SaveReportsSettingsError = false;
                }
            }


            // The reports flag is set before saving so the stored settings record that reports are
            // on.
            ViewModel.GetReports = true;

            ViewModel.SaveReportsSettingsSucces  = new GetSettingsService().SetReportsSettings(ViewModel.ReportsTime, ViewModel.OutputDirectory, ViewModel.Devices, ViewModel.GetReports);
            // If the save fails, the function returns before the service is touched, so the
            // service never runs with settings that were not stored.
            if (!ViewModel.SaveReportsSettingsSucces)
            {
                ViewModel.SaveReportsSettingsError = true;
                ViewModel.SaveReportsSettingsErrorText = "BŁĄD: błąd zapisu ustawień!";
                return;
            }
            else
            {
                ViewModel.SaveReportsSettingsErrorText = "BŁĄD";
                ViewModel.SaveReportsSettingsError = false;
            }

            // Starts or restarts the service so it picks up the settings just saved.
            RestartReportsService();
        }


        public void CheckLicence_OnClick(object sender, RoutedEventArgs args)
        {
            string finalTxt = String.Empty;
            string finalTxt2 = String.Empty;
           // The chooser is started without being awaited, and its task is only turned into a
           // string and discarded.
           ChooseFiles().ToString();
        }

        /// <summary>
        /// Reads the whole chosen file as the licence key and checks it with the licence manager.
        /// Only when that load succeeds does it store the text and call SaveLicence, which
        /// validates it again and writes it to the settings. The return value is the chosen path,
        /// or null when the dialog is cancelled.
        /// </summary>
        private async Task<string> ChooseFiles()
        {
            var licenceManager = _licenceManager;
            ViewModel.ShowLicenceLoadError = false;
            string? fileNames = null;
            var dialog = new OpenFileDialog();
            dialog.Title = "Wybierz plik licencji";
            dialog.AllowMultiple = false;
            dialog.Filters.Add(new FileDialogFilter() { Name = "*.*", Extensions = { "*" } });
            dialog.Filters.Add(new FileDialogFilter() { Name = "licence Files", Extensions = { "licence" } });
            dialog.Filters.Add(new FileDialogFilter() { Name = "txt Files", Extensions = { "txt" } });
            // A result of null means the dialog was cancelled, and the function then returns null.
            var result = await dialog.ShowAsync(new MainWindow());
            if (result is not null)
            {
                fileNames = result.FirstOrDefault();


                if (File.Exists(fileNames))
                {
                    
                    // The reader is closed after the try/catch, so both a loaded key and a
                    // LicenceException release the file. Other exception types are not caught
                    // here.
                    StreamReader writer = new StreamReader(fileNames);
                    String licenceKeyToCheck = writer.ReadToEnd();
                    try
                    {
                        await licenceManager.LoadAsync(licenceKeyToCheck);
                        ViewModel.LicenceInfo = licenceKeyToCheck;
                        
                        
                        await SaveLicence();

                    }
                    catch (LicenceException x)
                    {
                        _log.Error(x.Message);
                        ViewModel.ShowLicenceLoadError = true;
                        ViewModel.LicenceLoadError = x.Message;
                    }
                    writer.Close();
                }
            }


            return fileNames;
        }

        /// <summary>
        /// async void so it can be bound as an event handler. Exceptions other than
        /// LicenceException leave the handler.
        /// </summary>
        public async void SaveLicence_OnClick(object sender, RoutedEventArgs args)
        {
            await SaveLicence();
        }


        public void OutputDirectory_OnClick(object sender, RoutedEventArgs args)
        {
            string finalTxt = String.Empty;
            // Starts the folder picker without awaiting it; the picker writes its own result to
            // the view model.
            ChooseOutputDirectory().ToString();
        }


        /// <summary>
        /// Appends entries with the currently selected device type, so SelectedDeviceType must be
        /// set, and then points the grid at the device collection.
        /// </summary>
        public void AddNewDevice_OnClick(object sender, RoutedEventArgs args)
        {
            var dataGrid = this.Find<DataGrid>("MyDataGrid");
            ViewModel.Devices.Add(new Device { IpAddress = "0.0.0.0", Dpi = "200", Type = ViewModel.SelectedDeviceType.Type });
            ObservableCollection<Device> list = ViewModel.Devices;
            list.Add(new Device { IpAddress = "2.3.4.5", Dpi = "200", Type = ViewModel.SelectedDeviceType.Type });
            dataGrid.ItemsSource = list;
        }

        /// <summary>
        /// OutputDirectory changes only when a folder was picked; on cancel the old value stays and
        /// null is returned.
        /// </summary>
        private async Task<string> ChooseOutputDirectory()
        {
            var dialog = new OpenFolderDialog();
            dialog.Title = "Wybierz folder docelowy";
            var result = await dialog.ShowAsync(new MainWindow());
            if (result is not null)
            {
                ViewModel.OutputDirectory = result;
            }

            return result;
        }
        /// <summary>
        /// Validates the key held in LicenceInfo and stores it only if the manager reports it
        /// valid. An invalid key shows the error flag but leaves LicenceLoadError unchanged, while
        /// a LicenceException also sets the message text.
        /// </summary>
        private async Task SaveLicence()
        {
            var licenceManager = _licenceManager;
            ViewModel.ShowLicenceLoadError = false;
            ViewModel.DetectDeviceTypeError = "";
            try
            {
                await licenceManager.LoadAsync(ViewModel.LicenceInfo);
                if (!licenceManager.IsLicenseValid)
                {
                    ViewModel.LicenceIsValid = false;
                    _log.Error("InvalidLicenceFile_Message");
                    ViewModel.ShowLicenceLoadError = true;
                    return;
                }
                new GetSettingsService().SetLicenceKey(ViewModel.LicenceInfo);
                ViewModel.LicenceIsValid = true;
                ViewModel.ShowLicenceLoadError = false;
            }
            catch (LicenceException x)
            {
                _log.Error(x.Message);
                ViewModel.ShowLicenceLoadError = true;
                ViewModel.LicenceLoadError = x.Message;
            }
        }

        /// <summary>
        /// The startup check. It quietly marks the licence invalid on a bad key or a
        /// LicenceException and shows no error message.
        /// </summary>
        public async void CheckLicenceOnStart(string key)
        {
            ILicenceManager<IFormaty2Licence> licenceManager = _licenceManager;

            try
            {
                await licenceManager.LoadAsync(key);
                // Checked after the await because the constructor calls this method, possibly
                // before a DataContext is set; if there is still no view model, the result is not
                // shown.
                if (ViewModel == null) return;
                if (!licenceManager.IsLicenseValid)
                {
                    ViewModel.LicenceIsValid = false;
                    
                    return;
                }
                ViewModel.LicenceIsValid = true;
                ViewModel.LicenceInfo = key;
                


            }
            catch (LicenceException)
            {
                if (ViewModel == null) return;
                ViewModel.LicenceIsValid = false;
            }
        }
        /// <summary>
        /// A service that is not running, in any state, is started; a running one is restarted.
        /// ReportsServiceStatus gives the state.
        /// </summary>
        private void RestartReportsService()
        {
            if (ReportsServiceStatus() != ServiceControllerStatus.Running)
            {
                startBatFile("StartService.bat");
            }
            else
            {
                startBatFile("RestartService.bat");
            }
            ViewModel.GetReports = true;
        }
        /// <summary>
        /// Toggles the reports service. A running service is stopped and the flag saved as off;
        /// otherwise it is started or restarted and the flag saved as on. Unlike the settings
        /// button, this saves without checking the folder or the device list.
        /// </summary>
        public void HandleGetReports_OnClick(object sender, RoutedEventArgs args)
        {
            if (ReportsServiceStatus() == ServiceControllerStatus.Running)
            {
                startBatFile("StopService.bat");
                ViewModel.GetReports = false;
                new GetSettingsService().SetReportsSettings(ViewModel.ReportsTime, ViewModel.OutputDirectory, ViewModel.Devices, ViewModel.GetReports);
            }
            else
            {
                RestartReportsService();
                ViewModel.GetReports = true;
                new GetSettingsService().SetReportsSettings(ViewModel.ReportsTime, ViewModel.OutputDirectory, ViewModel.Devices, ViewModel.GetReports);
            }
        }
        /// <summary>
        /// Runs a script from the Reports/Scripts folder next to the executing assembly.
        /// Process.Start does not wait, so the script's result is never checked.
        /// </summary>
        private static void startBatFile(string fileName)
        {
            ProcessStartInfo psi;
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Reports", "Scripts", fileName);
            // When a debugger is attached, the path is replaced with a fixed absolute development
            // location.
            if (Debugger.IsAttached)
           {
                path = "C:\\vs\\formaty2\\Src\\Reports\\bin\\Debug\\net461\\Scripts\\" + fileName;
                Console.WriteLine("W DebuggerMode zmieniam ścieżkę do settings na: C:\\vs\\formaty2\\Src\\Reports\\Scripts\\" + fileName);
            }

            psi = new ProcessStartInfo();
            psi.CreateNoWindow = true;
            psi.FileName = path;
            psi.Verb = "runas";
            // The runas verb takes effect only through the Windows shell; elsewhere the script is started
            // directly.
            psi.UseShellExecute = OperatingSystem.IsWindows();
            // The process is started without being awaited, and its exit code is never read.
            Process.Start(psi);

        }
    }
}
