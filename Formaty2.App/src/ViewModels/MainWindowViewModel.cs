/*
 * Holds the main window's state. This includes fixed Polish display strings, reactive inputs such
 * as hostname and selected device type, and flags for detection, sync, reports and licence
 * messages. The constructor derives the Detect button, Sync button and form-input enabled flags
 * from those inputs through WhenAnyValue streams held in ObservableAsPropertyHelper fields. A
 * device list with an add command and a delete command also lives here, as do licence detail
 * fields.
 */
using Formaty2.App.Services;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Prism.Commands;
using ReactiveUI;
using ReactiveUI.SourceGenerators;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Formaty2.App.ViewModels
{
    [DataContract]
    public partial class MainWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Runs AddDevice when executed.
        /// </summary>
        public ReactiveCommand<Unit, Unit> AddNewDevice_OnClickBeta { get; }

        /// <summary>
        /// Wires the button and form states to the values their rules read.
        /// </summary>
        public MainWindowViewModel()
        {
            // Detect needs a non-blank hostname while no detection or sync is running.
            _detectButtonEnabled = this.WhenAnyValue(x => x.Hostname, x => x.IsDetecting, x => x.IsSyncInProgress)
                .Select(IsDetectButtonEnabled).ToProperty(this, x => x.DetectButtonEnabled);
            // Sync adds one more requirement: a selected device type.
            _syncButtonEnabled = this.WhenAnyValue(x => x.Hostname, x => x.IsDetecting, x => x.IsSyncInProgress, x => x.SelectedDeviceType)
                .Select(IsSyncButtonEnabled).ToProperty(this, x => x.SyncButtonEnabled);
            // Form inputs are disabled while detection or sync runs.
            _formInputEnabled = this.WhenAnyValue(x => x.IsDetecting, x => x.IsSyncInProgress)
                .Select(IsFormInputActive).ToProperty(this, x => x.FormInputEnabled);
            AddNewDevice_OnClickBeta = ReactiveCommand.Create(AddDevice);
        }

        /// <summary>
        /// Fixed display texts for headers, tabs and labels.
        /// </summary>
        public string HeaderText => "FENTETOR Formaty";
        public string SyncTabLabel => "Wysyłanie danych";
        public string AboutTabLabel => "O programie";
        public string HostnameLabel => "Adres IP urządzenia:";
        public string PrintFormatTabLabel => "Podgląd etykiet";
        public string ReportsSettingsTabLabel => "Raporty";

        /// <summary>
        /// Hostname is the only member marked for data-contract serialization.
        /// </summary>
        [DataMember]
        [Reactive]
        public partial string Hostname { get; set; }

        public string DeviceTypeLabel => "Model urządzenia:";

        [Reactive]
        public partial DeviceTypeViewModel SelectedDeviceType { get; set; }

        public List<DeviceTypeViewModel> DeviceTypesOptions { get; set; }

        public string DetectButtonLabel => "Wykryj model urządzenia";

        /// <summary>
        /// Assigned once in the constructor, and the property reads its latest computed value.
        /// </summary>
        readonly ObservableAsPropertyHelper<bool> _detectButtonEnabled;
        public bool DetectButtonEnabled => _detectButtonEnabled.Value;

        readonly ObservableAsPropertyHelper<bool> _formInputEnabled;
        public bool FormInputEnabled => _formInputEnabled.Value;

        [Reactive]
        public partial bool IsDetecting { get; set; }

        [Reactive]
        public partial bool ShowDetectDeviceTypeError { get; set; }

        [Reactive]
        public partial string DetectDeviceTypeError { get; set; }

        public string DetectDeviceTypeErrorText => "Nie udało się wykryć modelu urządzenia.";
        public string DetectingInProgressText => "Wykrywanie...";
        public string IpAdressErrorText => "Błędny adres IP";

        [Reactive]
        public partial bool IpAdressError { get; set; }

        [Reactive]
        public partial bool IsSyncInProgress { get; set; }

        readonly ObservableAsPropertyHelper<bool> _syncButtonEnabled;
        public bool SyncButtonEnabled => _syncButtonEnabled.Value;

        public string SendButtonText => "Wyślij dane";
        public string DataToSendLabel => "Dane do wysłania:";

        [Reactive]
        public partial List<TaskViewModel> DataToSendOptions { get; set; }

        [Reactive]
        public partial bool ShowSyncSuccessText { get; set; }

        [Reactive]
        public partial bool ShowSyncErrorText { get; set; }

        [Reactive]
        public partial bool ShowNoDataToSendText { get; set; }

        public string SyncSuccessText => "Transmisja zakończona sukcesem.";
        public string SyncErrorText => "Transmisja zakończona błędem.";
        public string SyncInProgressText => "Wysyłanie danych...";

        public string ProductVersionText => "Wersja:";
        public string ProductVersion { get; set; }
        public string DriverVersionText => "Wersja sterownika:";
        public string DriverVersion { get; set; }
        public string LicenceIsValidText => "Posiadasz ważną licencję.";

        [Reactive]
        public partial SyncResults SyncResults { get; set; }

        [Reactive]
        public partial string SyncErrorMessage { get; set; }

        [Reactive]
        public partial bool Backfeed { get; set; }

        [Reactive]
        public partial TimeSpan ReportsTime { get; set; }

        [Reactive]
        public partial string OutputDirectory { get; set; }

        [Reactive]
        public partial bool OutputDirectoryError { get; set; }

        [Reactive]
        public partial bool SaveReportsSettingsSucces { get; set; }

        [Reactive]
        public partial bool SaveReportsSettingsError { get; set; }

        [Reactive]
        public partial string SaveReportsSettingsErrorText { get; set; }

        /// <summary>
        /// Removed from by DeleteCommand and appended to by AddDevice.
        /// </summary>
        public ObservableCollection<Device> Devices { get; set; }

        [Reactive]
        public partial bool DevicesIpAdressIsValid { get; set; }

        public List<string> LicenceErrors { get; set; }

        [Reactive]
        public partial string Hid { get; set; }

        [Reactive]
        public partial string LicenceInfo { get; set; }

        [Reactive]
        public partial bool LicenceIsValid { get; set; }

        [Reactive]
        public partial bool GetReports { get; set; }

        public string Owner { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime Issued { get; set; }
        public IFormFile LicenceFile { get; set; }
        public int MaxNumberOfDevices { get; set; }
        public int ActiveDeviceCount { get; set; }
        public DateTime? SoftwareMaintananceTo { get; set; }
        public string LicenceCode { get; set; }

        [Reactive]
        public partial string LicenceLoadError { get; set; }

        public string LicenceLoadErrorText => "Nieprawidłowy klucz licencji";

        [Reactive]
        public partial bool ShowLicenceLoadError { get; set; }

        [Reactive]
        public partial List<string> DeviceTypes { get; set; }

        private DelegateCommand<Device> _deleteCommand;
        public DelegateCommand<Device> DeleteCommand
        {
            get
            {
                // Created on first access and reused afterwards.
                return _deleteCommand ?? (_deleteCommand = new DelegateCommand<Device>(ExecuteDeleteCommand));
            }
        }

        void ExecuteDeleteCommand(Device parameter)
        {
            // Removing a device that is not in the collection changes nothing.
            Devices.Remove(parameter);
        }

        /// <summary>
        /// Serves as the indexed Select selector, so arg2 is the emission index. The body reads the
        /// view model's current properties instead of the tuple. A hostname of spaces alone gives
        /// false.
        /// </summary>
        private bool IsDetectButtonEnabled((string Hostname, bool IsDetecting, bool IsSyncInProgress) arg1, int arg2)
        {
            return !(string.IsNullOrWhiteSpace(Hostname) || IsDetecting || IsSyncInProgress);
        }

        private bool IsSyncButtonEnabled((string Hostname, bool IsDetecting, bool IsSyncInProgress, DeviceTypeViewModel SelectedDevice) arg1, int arg2)
        {
            return !(string.IsNullOrWhiteSpace(Hostname) || IsDetecting || IsSyncInProgress || SelectedDeviceType == null);
        }

        /// <summary>
        /// Returns true only when neither detection nor sync is running.
        /// </summary>
        private bool IsFormInputActive((bool IsDetecting, bool IsSyncInProgress) args, int number)
        {
            return !(IsDetecting || IsSyncInProgress);
        }

        /// <summary>
        /// Appends a device with fixed IP address and type values.
        /// </summary>
        private void AddDevice()
        {
            Devices.Add(new Device { IpAddress = "0.1.2.3", Type = "SM120" });
        }
    }
}
