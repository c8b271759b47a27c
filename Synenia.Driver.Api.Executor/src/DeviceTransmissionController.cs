/*
 * Connects to a scale device and then either pushes data to it or reads data from it. Both Execute
 * overloads first call InitializeConnection, which builds an IDevice through DeviceFactory,
 * applies the optional settings from DeviceConfig and the shared Config, and may download the
 * device specification. For an update, MakeJobs turns each populated section of the DataUpdate
 * into send jobs in a fixed order, and UpdateData runs them one after another on the same device.
 * For a read, DownloadData picks receive jobs from the DataRead flags and runs them all into one
 * DataUpdate answer, which it returns. Both paths set Context.MaxProgress to the sum of the queued
 * jobs' MaxProgress before any job runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Synenia.Driver.Api.Executor.Jobs;
using Synenia.Driver.Api.Executor.Jobs.Configuration;
using Synenia.Driver.Api.Executor.Jobs.Receive;
using Synenia.Driver.Api.Executor.Jobs.Receive.Configuration;
using Synenia.Driver.Api.Executor.Jobs.Receive.Traceability;
using Synenia.Driver.Api.Executor.Jobs.Recive.Configuration;
using Synenia.Driver.Api.Executor.Jobs.Reports;
using Synenia.Driver.Api.Executor.Jobs.Send;
using Synenia.Driver.Api.Executor.Jobs.Send.PluRelated;
using Synenia.Driver.Api.Executor.Jobs.Send.Traceability;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.Models.DataRead;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiDevicesController;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.Api.Executor
{
    /// <summary>
    /// Every job it creates gets this controller as its context, so jobs share its Context and
    /// Config. Config and Context are not declared here, so they come from the DriverContext base.
    /// </summary>
    public class DeviceTransmissionController : DriverContext, IDeviceTransmissionController
    {
        /// <summary>
        /// Turns the DeviceConfig type and connection strings into a device type, a linerless flag
        /// and a connection type; each controller has its own instance.
        /// </summary>
        private readonly DefaultConnectionTypeProvider _connectionTypeProvider = new DefaultConnectionTypeProvider();


        /// <summary>
        /// Hands the given context to the DriverContext base; the only state the controller adds is
        /// the type provider.
        /// </summary>
        public DeviceTransmissionController(DriverContext context) : base(context)
        {
        }

        /// <summary>
        /// Send path: connection setup, including any specification download, finishes before the
        /// first job runs, and exceptions from either step reach the caller.
        /// </summary>
        public void Execute(Models.DataUpdate.DataUpdate data, string currentIpAddress)
        {
            // The request Id is passed on so saved communication data can go into a subfolder for
            // this request.
            var device = InitializeConnection(data.Device, currentIpAddress, data.Id);
            UpdateData(device, data);
        }

        /// <summary>
        /// Read path: the result is a new DataUpdate built by DownloadData, not the incoming
        /// request.
        /// </summary>
        public Models.DataUpdate.DataUpdate Execute(Models.DataRead.DataRead data, string currentIpAddress)
        {
            var device = InitializeConnection(data.Device, currentIpAddress, data.Id);
            return DownloadData(device, data);
        }

        /// <summary>
        /// Builds the device object and copies settings onto it. Most settings are applied only
        /// when a value is given; a null or blank value leaves the device's own default in place.
        /// </summary>
        private IDevice InitializeConnection(DeviceConfig deviceConfig, string currentIpAddress, string id)
        {
            Context.StartStep("Initialization");
            

            // This is a static flag, so it turns off automatic logging for every
            // YapDeviceException, not just for this device.
            YapDeviceException.AutoWriteToLog = false;
            // A missing port becomes -1 and goes to the factory unchanged. For example, TcpPort
            // null and FtpPort 21 call GetDevice with -1 and 21.
            var tcpPort = deviceConfig.TcpPort ?? -1;
            var ftpPort = deviceConfig.FtpPort ?? -1;
            // The linerless flag and the device type both come from the same Type string. The
            // connection type depends on the resolved device type, so it must be resolved after
            // it.
            var isLinerless = _connectionTypeProvider.ResolveLinerless(deviceConfig.Type);
            var deviceType = _connectionTypeProvider.ResolveDeviceType(deviceConfig.Type);
            var connectionType = _connectionTypeProvider.GetConnectionType(deviceConfig.ConnectionType, deviceType);

            // Each connection creates a new factory, which loads device implementations from this
            // assembly before it looks one up.
            var factory = new DeviceFactory();
            factory.LoadDevicesFrom(GetType().Assembly);
            // GetDevice only builds the object. In this file the only Connect call is the one in
            // DownloadSpecification.
            var device = factory.GetDevice(deviceType, connectionType, currentIpAddress, tcpPort, ftpPort);

            Context.Info("Device IP         : {0}", currentIpAddress);
            Context.Info("Device Type       : {0} ({1})", deviceType, deviceConfig.Type);
            Context.Info("Device Conn. Type : {0}", connectionType);

            // Timeouts and the FTP active-mode port range are set only when DeviceConfig provides
            // them.
            if (deviceConfig.ConnectionTimeout != null)
            {
                device.ConnectionTimeOut = deviceConfig.ConnectionTimeout.Value;    
            }
            if (deviceConfig.WriteTimeout != null)
            {
                device.WriteTimeOut = deviceConfig.WriteTimeout.Value;
            }
            if (deviceConfig.ReadTimeout != null)
            {
                device.ReadTimeOut = deviceConfig.ReadTimeout.Value;
            }
            if (deviceConfig.FtpActiveModeMinPort != null)
            {
                device.FtpActiveModeMinPort = deviceConfig.FtpActiveModeMinPort.Value;
            }
            if (deviceConfig.FtpActiveModeMaxPort != null)
            {
                device.FtpActiveModeMaxPort = deviceConfig.FtpActiveModeMaxPort.Value;
            }
            
            // Credentials come from the shared Config, not from DeviceConfig. Empty or
            // whitespace-only values are skipped, and each of the two FTP pairs and the SSH pair
            // is applied field by field.
            if (!string.IsNullOrWhiteSpace(Config.FtpUsername))
            {
                device.FtpUsername = Config.FtpUsername;
            }
            if (!string.IsNullOrWhiteSpace(Config.FtpPassword))
            {
                device.FtpPassword = Config.FtpPassword;
            }

            if (!string.IsNullOrWhiteSpace(Config.FtpUsername2))
            {
                device.FtpUsername2 = Config.FtpUsername2;
            }
            if (!string.IsNullOrWhiteSpace(Config.FtpPassword2))
            {
                device.FtpPassword2 = Config.FtpPassword2;
            }
            if (!string.IsNullOrWhiteSpace(Config.SshUsername))
            {
                device.SshUsername = Config.SshUsername;
            }
            if (!string.IsNullOrWhiteSpace(Config.SshPassword))
            {
                device.SshPassword = Config.SshPassword;
            }
            
            // The PQI, zero-fill and save-communication flags are only ever set to true here. When
            // they are false the device keeps whatever value it already has, and PQI and zero-fill
            // are logged only when on.
            if (Config.PqiMode)
            {
                Context.Info("Device PQI mode   : {0}", Config.PqiMode);
                device.PqiMode = Config.PqiMode;
            }
            if (Config.ZeroFill)
            {
                Context.Info("Device Zero-fill mode   : {0}", Config.ZeroFill);
                device.ZeroFillMode = Config.ZeroFill;
            }
            if (Config.SaveCommunicationData)
            {
                device.SaveCommunicationData = Config.SaveCommunicationData;    
            }
            // The directory is set whenever one is configured, even if SaveCommunicationData is
            // off. For example, directory "C:\logs" with id "42" gives "C:\logs\42", while a null
            // or blank id uses "C:\logs" itself.
            if (Config.SaveCommunicationDataDirectory != null)
            {
                var directory = string.IsNullOrWhiteSpace(id)
                    ? Config.SaveCommunicationDataDirectory
                    : Path.Combine(Config.SaveCommunicationDataDirectory, id);
                Context.Info("Save Communication Data Directory   : {0}", directory);
                device.SaveCommunicationDirectory = directory;
            }

            // The device log is routed to Context before DownloadSpecification runs, so device
            // messages during the specification download reach the same log.
            device.Log.OnInfo = Context.Info;
            device.Log.OnError = Context.Error;
            device.Log.OnDebug = Context.Debug;

            // Firmware is applied only when it is not blank, and DPI only when it has a value.
            if (!string.IsNullOrWhiteSpace(deviceConfig.Firmware))
            {
                device.Firmware = deviceConfig.Firmware;    
            }

            if (deviceConfig.Dpi != null)
            {
                device.DPI = deviceConfig.Dpi.Value;    
            }
            // Linerless is always assigned, unlike the optional settings above.
            device.Linerless = isLinerless;
            // Runs last, after timeouts, ports and credentials are on the device, because it may
            // open a connection.
            DownloadSpecification(device);

            return device;
        }

        /// <summary>
        /// Loads device specification if the device scales supports configuration
        /// </summary>
        protected internal void DownloadSpecification(IDevice device)
        {
            // Only devices that implement IDeviceWithSpecifications are asked for their specification,
            // and only when Config enables it. In a dry run the step is logged but no connection
            // is made.
            var deviceWithSpecifications = device as IDeviceWithSpecifications;
            if (deviceWithSpecifications != null)
            {
                if (Config.DownloadSpecifications)
                {
                    Context.Info("Downloading device configuration");
                    if (!Config.DryRun)
                    {
                        // Connect sits outside the try block, so Disconnect runs only once the
                        // connection has been made. From then on, the finally block leaves the
                        // device disconnected even if LoadSpecifications throws.
                        device.Connect();
                        try
                        {
                            deviceWithSpecifications.LoadSpecifications();
                        }
                        finally
                        {
                            device.Disconnect();
                        }
                    }
                    // Logged in a dry run too, although nothing was fetched then.
                    Context.Info("Configuration downloaded");
                }
            }
        }

        /// <summary>
        /// The progress total is set before the first job runs. For example, jobs with MaxProgress
        /// 10, 5 and 1 give 16, and an empty job list gives 0 and runs nothing. There is no catch
        /// here, so the first job that throws stops all later jobs.
        /// </summary>
        private void UpdateData(IDevice device, Models.DataUpdate.DataUpdate data)
        {
            var jobs = MakeJobs(device, data);
            Context.MaxProgress = jobs.Select(m =>
            {
                return m.MaxProgress;
            }).Sum();

            foreach (var job in jobs)
            {
                job.Execute(device);
            }
        }

        /// <summary>
        /// The order of the list is the order in which jobs run: configuration setup first, then
        /// master data, files, reports, and a reboot last. A section is skipped without notice when
        /// it is null or, for most sections, when IsNotEmpty is false.
        /// </summary>
        private List<ITransmissionSendJob> MakeJobs(IDevice device, Models.DataUpdate.DataUpdate data)
        {
            var jobs = new List<ITransmissionSendJob>();

            // Only a null check gates these configuration jobs. The reboot check at the end also
            // needs IsNotEmpty.
            if (data.Configuration != null)
            {
                var configurationData = data.Configuration;
                if (configurationData.ClearMemory != null)
                {
                    // As the first job, memory clearing runs before any data is sent.
                    jobs.Add(new ClearMemoryJob(this, configurationData.ClearMemory));
                }

                if (configurationData.MultipleLanguage != null)
                {
                    jobs.Add(new ConfigureMultiLaguageJob(this, configurationData.MultipleLanguage));
                }
                if (configurationData.CharSizes != null)
                {
                    jobs.Add(new ConfigureCharSizeJob(this, configurationData.CharSizes));
                }
            }

            if (data.Departments != null && data.Departments.IsNotEmpty)
            {
                jobs.Add(new SendDepartmentsJob(this, data.Departments));
            }

            if (data.MainGroups != null && data.MainGroups.IsNotEmpty)
            {
                jobs.Add(new SendMainGroupsJob(this, data.MainGroups));
            }

            // RM5800 devices get their keyboard preset groups early, through their own job and
            // before PLUs. Other devices get them later, in the keyboard branch.
            if (device is YapDigiRM5800Device.YapDigiRM5800Device && data.KeyboardPresetGroups != null && data.KeyboardPresetGroups.IsNotEmpty)
            {
                jobs.Add(new SendKeyboardsPresetGroupsJobRm5800(this, data.KeyboardPresetGroups));
            }

            if (data.Plus != null && data.Plus.IsNotEmpty)
            {
                jobs.Add(new SendPlusJob(this, data.Plus));

                // SM5500 devices also get SendPlus3Job with the same PLU data, queued right after
                // SendPlusJob.
                if (device is YapDigiSM5500Device.YapDigiSM5500Device)
                {
                    jobs.Add(new SendPlus3Job(this, data.Plus));
                }
            }

            // Plus2 data is queued only for SM5500 and RM5800 devices; for any other device it is
            // dropped.
            if (data.Plus2 != null && data.Plus2.IsNotEmpty)
            {
                if (device is YapDigiSM5500Device.YapDigiSM5500Device)
                {
                    jobs.Add(new SendPlus2Job(this, data.Plus2));
                }

                if (device is YapDigiRM5800Device.YapDigiRM5800Device)
                {
                    jobs.Add(new SendPlus2Job(this, data.Plus2));
                }
            }

            // Containers are sent only to SM5500 devices.
            if (data.Containers != null && data.Containers.IsNotEmpty && device is YapDigiSM5500Device.YapDigiSM5500Device)
            {
                jobs.Add(new SendContainersJob(this, data.Containers));
            }

            if (data.Texts != null && data.Texts.IsNotEmpty)
            {
                jobs.Add(new SendTextsJob(this, data.Texts));
            }

            if (data.Images != null && data.Images.IsNotEmpty)
            {
                jobs.Add(new SendImagesJob(this, data.Images));

                // DPS5600 devices also get an image-info job, queued right after the images.
                if (device is YapDigiDPS5600Device.YapDigiDPS5600Device)
                {
                    jobs.Add(new SendImageInfosJob(this, data.Images));
                }
            }

            if (data.Labels != null && data.Labels.IsNotEmpty)
            {
                jobs.Add(new SendLabelsJob(this, data.Labels));
            }

            // Devices other than RM5800 get preset groups followed by keyboards. RM5800 gets only
            // keyboards here, through its own job, because its preset groups were queued earlier.
            if (!(device is YapDigiRM5800Device.YapDigiRM5800Device))
            {
                if (data.KeyboardPresetGroups != null && data.KeyboardPresetGroups.IsNotEmpty)
                {
                    jobs.Add(new SendKeyboardPresetGroupsJob(this, data.KeyboardPresetGroups));
                }

                if (data.Keyboards != null && data.Keyboards.IsNotEmpty)
                {
                    jobs.Add(new SendKeyboardsJob(this, data.Keyboards));
                }
            }
            else if(data.Keyboards != null && data.Keyboards.IsNotEmpty)
            {
                jobs.Add(new SendKeyboardsJobRm5800(this, data.Keyboards));
            }

            if (data.Playlists != null && data.Playlists.IsNotEmpty)
            {
                jobs.Add(new SendPlaylistsJob(this, data.Playlists));
            }

            if (data.Shops != null && data.Shops.IsNotEmpty)
            {
                jobs.Add(new SendShopsJob(this, data.Shops));
            }

            if (data.SystemTime != null && data.SystemTime.IsNotEmpty)
            {
                // Only the presence of SystemTime data matters; its contents are not passed to the
                // job.
                jobs.Add(new SendSystemTimeJob(this));
            }

            if (data.Clerks != null && data.Clerks.IsNotEmpty)
            {
                jobs.Add(new SendClerksJob(this, data.Clerks));
            }

            if (data.ProductionPlaces != null && data.ProductionPlaces.IsNotEmpty)
            {
                jobs.Add(new SendProductionPlacesJob(this, data.ProductionPlaces));
            }

            if (data.StorageTemperatures != null && data.StorageTemperatures.IsNotEmpty)
            {
                jobs.Add(new SendStorageTemperatures(this, data.StorageTemperatures));
            }

            if (data.Passwords != null && data.Passwords.IsNotEmpty)
            {
                jobs.Add(new SendPasswordsJob(this, data.Passwords));
            }

            // The outer IsNotEmpty gates all traceability jobs. Inside, each subset gets its own
            // job in a fixed order, and an empty subset is skipped.
            if (data.Traceability != null && data.Traceability.IsNotEmpty)
            {
                var traceability = data.Traceability;
                if (traceability.Items != null && traceability.Items.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityJob(this, traceability.Items));
                }

                if (traceability.GearTypes != null && traceability.GearTypes.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityGearTypesJob(this, traceability.GearTypes));
                }

                if (traceability.Categories != null && traceability.Categories.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityCategoriesJob(this, traceability.Categories));
                }

                if (traceability.Countries != null && traceability.Countries.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityCountriesJob(this, traceability.Countries));
                }

                if (traceability.CuttingPlaces != null && traceability.CuttingPlaces.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityCuttingPlacesJob(this, traceability.CuttingPlaces));
                }

                if (traceability.SlaughterPlaces != null && traceability.SlaughterPlaces.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilitySlaughterPlacesJob(this, traceability.SlaughterPlaces));
                }

                if (traceability.FishingAreas != null && traceability.FishingAreas.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityFishingAreasJob(this, traceability.FishingAreas));
                }

                if (traceability.Kinds != null && traceability.Kinds.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityKindsJob(this, traceability.Kinds));
                }

                if (traceability.ProductionMethods != null && traceability.ProductionMethods.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityProductionMethodsJob(this, traceability.ProductionMethods));
                }

                if (traceability.Races != null && traceability.Races.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityRacesJob(this, traceability.Races));
                }

                if (traceability.Species != null && traceability.Species.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilitySpeciesJob(this, traceability.Species));
                }

                if (traceability.Types != null && traceability.Types.IsNotEmpty)
                {
                    jobs.Add(new SendTraceabilityTypesJob(this, traceability.Types));
                }
            }

            if (data.BarcodesAndApplicationIdentifiers != null && data.BarcodesAndApplicationIdentifiers.IsNotEmpty)
            {
                jobs.Add(new SendBarcodesAndApplicationIdentifiersJob(this,
                    data.BarcodesAndApplicationIdentifiers));
            }

            if (data.ScrollSequences != null && data.ScrollSequences.IsNotEmpty)
            {
                jobs.Add(new SendScrollSequencesAndScrollingMessagesJob(this, data.ScrollSequences));
            }

            if (data.ThemeFiles != null && data.ThemeFiles.IsNotEmpty)
            {
                jobs.Add(new SendThemeFilesJob(this, data.ThemeFiles));
            }

            if (data.TagInfoFiles != null && data.TagInfoFiles.IsNotEmpty)
            {
                jobs.Add(new SendTagFilesJob(this, data.TagInfoFiles));
            }

            if (data.TrayFiles != null && data.TrayFiles.IsNotEmpty)
            {
                jobs.Add(new SendTraysJob(this, data.TrayFiles));
            }

            if (data.TaxRates != null && data.TaxRates.IsNotEmpty)
            {
                jobs.Add(new SendTaxRateJob(this, data.TaxRates));
            }

            if (data.JobBatchSchedules != null && data.JobBatchSchedules.IsNotEmpty)
            {
                jobs.Add(new SendJobBatchScheduleJob(this, data.JobBatchSchedules));
            }

            if (data.OperatorMessages != null && data.OperatorMessages.IsNotEmpty)
            {
                jobs.Add(new SendOperatorMessagesJob(this, data.OperatorMessages));
            }

            // Keyboard keys and their elements are queued before the preset layouts and button
            // templates.
            if (data.Keyboards2 != null && data.Keyboards2.IsNotEmpty)
            {
                var keyboards2 = data.Keyboards2;
                if (keyboards2.KeyboardKeys2 != null && keyboards2.KeyboardKeys2.IsNotEmpty)
                {
                    jobs.Add(new SendKeyboardKeys2Job(this, keyboards2.KeyboardKeys2));
                }
                if (keyboards2.KeyboardKey2Elements != null && keyboards2.KeyboardKey2Elements.IsNotEmpty)
                {
                    jobs.Add(new SendKeyboardKey2ElementsJob(this, keyboards2.KeyboardKey2Elements));
                }

                if (keyboards2.KeyboardPresetLayouts != null && keyboards2.KeyboardPresetLayouts.IsNotEmpty)
                {
                    jobs.Add(new SendKeyboardPresetLayoutsJob(this, keyboards2.KeyboardPresetLayouts));
                }

                // The two template sets are checked with Items.Count greater than zero instead of
                // IsNotEmpty, so an empty Items list skips the job.
                if (keyboards2.KeyboardPresetButtonTemplates != null &&
                    keyboards2.KeyboardPresetButtonTemplates.Items.Count > 0)
                {
                    jobs.Add(new SendKeyboardPresetButtonTemplatesJob(this, keyboards2.KeyboardPresetButtonTemplates));
                }

                if (keyboards2.KeyboardPresetButtonTemplateElements != null &&
                    keyboards2.KeyboardPresetButtonTemplateElements.Items.Count > 0)
                {
                    jobs.Add(new SendKeyboardPresetButtonTemplateElementsJob(this, keyboards2.KeyboardPresetButtonTemplateElements));
                }
            }

            // Each requested report becomes a Get job that is queued and run with the send jobs.
            // Within the section, each report is checked only for null.
            if (data.Reports != null && data.Reports.IsNotEmpty)
            {
                var reports = data.Reports;
                if (reports.ClerkTotal != null)
                {
                    jobs.Add(new GetClerkTotalReportJob(this, reports.ClerkTotal));
                }

                if (reports.Multimedia != null)
                {
                    jobs.Add(new GetMultimediaReportJob(this, reports.Multimedia));
                }

                if (reports.Diagnostics != null)
                {
                    jobs.Add(new GetDiagnosticsReportJob(this, reports.Diagnostics));
                }
                if (reports.RealTimeReceiptBuffer != null)
                {
                    jobs.Add(new GetRealTimeReceiptBufferReportJob(this, reports.RealTimeReceiptBuffer));
                }

                if (reports.PluTotal != null)
                {
                    jobs.Add(new GetPluTotalReportJob(this, reports.PluTotal));
                }

                if (reports.PluTransaction != null)
                {
                    jobs.Add(new GetPluTransactionReportJob(this, reports.PluTransaction));
                }

                if (reports.TotalReport != null)
                {
                    jobs.Add(new GetTotalReportJob(this, reports.TotalReport));
                }

                if (reports.TotalItemReport != null)
                {
                    jobs.Add(new GetTotalItemReportJob(this, reports.TotalItemReport));
                }

                if (reports.TotalPackReport != null)
                {
                    jobs.Add(new GetTotalPackReportJob(this, reports.TotalPackReport));
                }
            }


            // Queued last, so a reboot runs after all data and reports.
            if (data.Configuration != null && data.Configuration.IsNotEmpty)
            {
                var configurationData = data.Configuration;

                if (configurationData.Reboot != null)
                {
                    jobs.Add(new RebootJob(this, configurationData.Reboot));
                }
            }

            return jobs;
        }


        /// <summary>
        /// Queues a receive job for each section whose GetAll flag is true, then runs every job
        /// against the same answer object.
        /// </summary>
        private Models.DataUpdate.DataUpdate DownloadData(IDevice device, Models.DataRead.DataRead data)
        {
            var jobs = new List<ITransmissionReceiveJob<Models.DataUpdate.DataUpdate>>();


            if (data.Plus != null && data.Plus.GetAll)
            {
                jobs.Add(new ReceivePlusJob(this));
            }

            if (data.Texts != null && data.Texts.GetAll)
            {
                jobs.Add(new ReceiveTextsJob(this));
            }

            if (data.Images != null && data.Images.GetAll)
            {
                // The request's SaveAll flag is passed to the images job.
                jobs.Add(new ReceiveImagesJob(this, data.Images.SaveAll));

                // DPS5600 devices also read image info after the images.
                if (device is YapDigiDPS5600Device.YapDigiDPS5600Device)
                {
                    jobs.Add(new ReceiveImagesInfoJob(this));
                }
            }

            if (data.Labels != null && data.Labels.GetAll)
            {
                jobs.Add(new ReceiveLabelsJob(this));
            }

            if (data.Keyboards != null && data.Keyboards.GetAll)
            {
                jobs.Add(new ReceiveKeyboardsJob(this));
            }

            if (data.Playlists != null && data.Playlists.GetAll)
            {
                jobs.Add(new ReceivePlaylistsJob(this));
            }

            // Traceability items are read when their Items entry asks for all data; the other
            // traceability sets are read when the Traceability entry itself asks for all data.
            if (data.Traceability != null && data.Traceability.Items != null && data.Traceability.Items.GetAll)
            {
                jobs.Add(new ReceiveTraceabilityJob(this));
            }

            // This one flag queues all eleven traceability list jobs, independently of the Items
            // flag above.
            if (data.Traceability != null && data.Traceability.GetAll)
            {
                jobs.Add(new ReceiveTraceabilityCategoriesJob(this));
                jobs.Add(new ReceiveTraceabilityCountriesJob(this));
                jobs.Add(new ReceiveTraceabilityCuttingPlacesJob(this));
                jobs.Add(new ReceiveTraceabilityFishingAreasJob(this));
                jobs.Add(new ReceiveTraceabilityGearTypesJob(this));
                jobs.Add(new ReceiveTraceabilityKindsJob(this));
                jobs.Add(new ReceiveTraceabilityProductionMethodsJob(this));
                jobs.Add(new ReceiveTraceabilityRacesJob(this));
                jobs.Add(new ReceiveTraceabilitySlaughterPlacesJob(this));
                jobs.Add(new ReceiveTraceabilitySpeciesJob(this));
                jobs.Add(new ReceiveTraceabilityTypesJob(this));
            }

            if (data.Barcodes != null && data.Barcodes.GetAll)
            {
                jobs.Add(new ReceiveBarcodesAndApplicationIdentifiersJob(this));
            }

            if (data.Clerks != null && data.Clerks.GetAll)
            {
                jobs.Add(new ReceiveClerksJob(this));
            }

            if (data.ProductionPlaces != null && data.ProductionPlaces.GetAll)
            {
                jobs.Add(new ReceiveProductionPlacesJob(this));
            }

            if (data.CharSize != null && data.CharSize.GetAll)
            {
                jobs.Add(new ReceiveConfigureCharSizeJob(this));
            }

            if (data.MultipleLanguages != null && data.MultipleLanguages.GetAll)
            {
                jobs.Add(new ReceiveConfigureMultiLanguageJob(this));
            }

            // The total progress is computed as in UpdateData, before any job runs.
            Context.MaxProgress = jobs.Select(m =>
            {
                return m.MaxProgress;
            }).Sum();

            // The answer keeps the request Id. The traceability and barcode containers are created
            // whenever the request includes those sections, even when no job for them was queued.
            // Every other section starts as null.
            var answer = new Models.DataUpdate.DataUpdate
            {
                Id = data.Id,
                Traceability = data.Traceability != null ? new Models.DataUpdate.Traceability.DataUpdateTraceability() : null,
                BarcodesAndApplicationIdentifiers = data.Barcodes != null ? new Models.DataUpdate.Barcodes.DataUpdateBarcodesAndApplicationIdentifiers() : null
            };

            foreach (var job in jobs)
            {
                // An unsupported data kind only logs an error, and the loop moves on to the next
                // job. Any other exception stops the remaining jobs and propagates, so no answer
                // is returned.
                try
                {
                    job.Execute(device, answer);
                }
                catch(YapDeviceFileNotSupportedException)
                {
                    Context.Error("Nie udało się pobrać zbioru. Urządzenie nie wspiera tego rodzaju danych.");
                }
            }

            // The answer lacks the data of any job that was skipped for an unsupported data kind.
            return answer;
        }
    }
}
