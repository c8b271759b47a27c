namespace Synenia.Driver.YapDigiFiles
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// Represents a single diagnostic data file downloaded from a TaldaTroTM device.
    /// </summary>
    [Serializable]
    public class YapDigiDiagnosticFile : YapDigiAbstractFile
    {
        /// <summary>
        /// Record number field
        /// </summary>
        private int _recordNumber;

        /// <summary>
        /// Scale model field
        /// </summary>
        private string _scaleModel;

        /// <summary>
        /// Scale type field
        /// </summary>
        private string _scaleType;

        /// <summary>
        /// Display elements field
        /// </summary>
        private int _display;

        /// <summary>
        /// Software version field
        /// </summary>
        private string _softwareVersion;

        /// <summary>
        /// Sub CPU1 version field
        /// </summary>
        private string _subCpu1Version;

        /// <summary>
        /// Sub CPU1 devices field
        /// </summary>
        private string _subCpu1Devices;

        /// <summary>
        /// Sub CPU2 version field
        /// </summary>
        private string _subCpu2Version;

        /// <summary>
        /// Sub CPU2 devices field
        /// </summary>
        private string _subCpu2Devices;

        /// <summary>
        /// Sub CPU3 version field
        /// </summary>
        private string _subCpu3Version;

        /// <summary>
        /// Sub CPU3 devices field
        /// </summary>
        private string _subCpu3Devices;

        /// <summary>
        /// Boot flash version field
        /// </summary>
        private string _bootFlashVersion;

        /// <summary>
        /// Boot loader version field
        /// </summary>
        private string _bootloaderVersion;

        /// <summary>
        /// OS version field
        /// </summary>
        private string _osVersion;

        /// <summary>
        /// Total RAM field
        /// </summary>
        private long _totalRam;

        /// <summary>
        /// Free RAM field
        /// </summary>
        private long _freeRam;

        /// <summary>
        /// Disk space used field
        /// </summary>
        private long _diskSpaceUsed;

        /// <summary>
        /// Disk space used percentage field
        /// </summary>
        private long _diskSpaceUsedPercentage;

        /// <summary>
        /// Disk space available field
        /// </summary>
        private long _diskSpaceAvailable;

        /// <summary>
        /// Date field
        /// </summary>
        private string _date;

        /// <summary>
        /// Time field
        /// </summary>
        private string _time;

        /// <summary>
        /// Boot date field
        /// </summary>
        private string _bootDate;

        /// <summary>
        /// Boot time field
        /// </summary>
        private string _bootTime;

        /// <summary>
        /// Software update date field
        /// </summary>
        private string _swUpdateDate;

        /// <summary>
        /// Software update time field
        /// </summary>
        private string _swUpdateTime;

        /// <summary>
        /// NumberOfPlu field
        /// </summary>
        private long _numberOfPlu;

        /// <summary>
        /// IR Count field
        /// </summary>
        private long _irCount;

        /// <summary>
        /// AD Count field
        /// </summary>
        private long _adCount;

        /// <summary>
        /// Span switch status field
        /// </summary>
        private int _spanSwitchStatus;

        /// <summary>
        /// Mac address field
        /// </summary>
        private string _macAddress;

        /// <summary>
        /// Ip address field
        /// </summary>
        private string _ipAddress;

        /// <summary>
        /// Gateway field
        /// </summary>
        private string _gateway;

        /// <summary>
        /// Subnet field
        /// </summary>
        private string _subnet;

        /// <summary>
        /// Dns field
        /// </summary>
        private string _dns;

        /// <summary>
        /// Printer firmware version field
        /// </summary>
        private string _printerFirmwareVersion;

        /// <summary>
        /// Has second printer field
        /// </summary>
        /// <remarks>
        /// 1 for true, 0 for false.
        /// </remarks>
        private int _hasSecondPrintet;

        /// <summary>
        /// Printer 1 thermal header type field
        /// </summary>
        private string _printer1ThermalHeaderType;

        /// <summary>
        /// Printer 1 thermal usage count field
        /// </summary>
        private long _printer1ThermalUsageCount;

        /// <summary>
        /// Printer 1 GAP min value field
        /// </summary>
        private long _printer1GapMinValue;

        /// <summary>
        /// Printer 1 GAP max value field
        /// </summary>
        private long _printer1GapMaxValue;

        /// <summary>
        /// Printer 1 GAP thresHold value field
        /// </summary>
        private long _printer1GapThresHoldValue;

        /// <summary>
        /// Printer 1 GAP sensor value field
        /// </summary>
        private long _printer1GapSensorValue;

        /// <summary>
        /// Printer 1 peel min value field
        /// </summary>
        private long _printer1PeelMinValue;

        /// <summary>
        /// Printer 1 peel max value field
        /// </summary>
        private long _printer1PeelMaxValue;

        /// <summary>
        /// Printer 1 peel thresHold value field
        /// </summary>
        private long _printer1PeelThresHoldValue;

        /// <summary>
        /// Printer 1 peel sensor value field
        /// </summary>
        private long _printer1PeelSensorValue;

        /// <summary>
        /// Printer 1 paper end min value field
        /// </summary>
        private long _printer1PaperEndMinValue;

        /// <summary>
        /// Printer 1 paper end max value field
        /// </summary>
        private long _printer1PaperEndMaxValue;

        /// <summary>
        /// Printer 1 paper end thresHold value field
        /// </summary>
        private long _printer1PaperEndThresHoldValue;

        /// <summary>
        /// Printer 1 paper end sensor value field
        /// </summary>
        private long _printer1PaperEndSensorValue;

        /// <summary>
        /// Printer 1 status field
        /// </summary>
        private long _printer1Status;

        /// <summary>
        /// Printer 2 thermal header type field
        /// </summary>
        private string _printer2ThermalHeaderType;

        /// <summary>
        /// Printer 2 thermal usage count field
        /// </summary>
        private long _printer2ThermalUsageCount;

        /// <summary>
        /// Printer 2 status field
        /// </summary>
        private long _printer2Status;

        /// <summary>
        /// Base station firmware version field
        /// </summary>
        private string _baseStationFirmwareVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiDiagnosticFile"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDiagnosticFile()
        {
            // Reset gives every string field an empty value and every number zero, with record
            // number 1. XmlSerializer creates instances through this public parameterless
            // constructor before filling properties from XML, so any element absent from the file
            // stays at these defaults instead of null. The two constructors below pass straight to
            // the base and contain no Reset call of their own.
            this.Reset();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiDiagnosticFile"/> class.
        /// </summary>
        /// <param name="recordNumber">Record number</param>
        /// <param name="flagForDeleting">Flag this record for deletion</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDiagnosticFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiDiagnosticFile"/> class.
        /// </summary>
        /// <param name="recordNumber">Record number</param>
        /// <param name="flagForDeleting">Flag this record for deletion</param>
        /// <param name="isCorrupted">Flag this record as is corrupted</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiDiagnosticFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Gets or sets record number property
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            // RecordNumber is marked XmlIgnore, so XML serialization never writes or reads it. A
            // record rebuilt from XML through the parameterless constructor keeps the 1 that Reset
            // set here unless code assigns it afterwards.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This override reads its own private field rather than any storage in the base
                // class. The value seen through this property is whatever was last written to
                // _recordNumber, either by Reset or by the protected setter.
                return this._recordNumber;
            }

            // The setter is protected, so only this class and types derived from it can change the
            // record number. Outside code can read it but must go through a constructor or Reset
            // to influence it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                // No range check is made here; zero or negative record numbers are stored as
                // given.
                this._recordNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets Scale model property
        /// </summary>
        public string ScaleModel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._scaleModel;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._scaleModel = value;
            }
        }

        /// <summary>
        /// Gets or sets Scale type property
        /// </summary>
        public string ScaleType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._scaleType;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._scaleType = value;
            }
        }

        /// <summary>
        /// Gets or sets Display elements property
        /// </summary>
        public int ElDisplay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._display;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._display = value;
            }
        }

        /// <summary>
        /// Gets or sets Software version property
        /// </summary>
        public string SoftareVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._softwareVersion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._softwareVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets Sub CPU1 version property
        /// </summary>
        public string SubCPU1Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._subCpu1Version;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._subCpu1Version = value;
            }
        }

        /// <summary>
        /// Gets or sets Sub CPU1 devices property
        /// </summary>
        public string SubCPU1Devices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._subCpu1Devices;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._subCpu1Devices = value;
            }
        }

        /// <summary>
        /// Gets or sets Sub CPU2 version property
        /// </summary>
        public string SubCPU2Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._subCpu2Version;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._subCpu2Version = value;
            }
        }

        /// <summary>
        /// Gets or sets Sub CPU2 devices property
        /// </summary>
        public string SubCPU2Devices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._subCpu2Devices;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._subCpu2Devices = value;
            }
        }

        /// <summary>
        /// Gets or sets Sub CPU3 version property
        /// </summary>
        public string SubCPU3Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._subCpu3Version;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._subCpu3Version = value;
            }
        }

        /// <summary>
        /// Gets or sets Sub CPU3 devices property
        /// </summary>
        public string SubCPU3Devices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._subCpu3Devices;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._subCpu3Devices = value;
            }
        }

        /// <summary>
        /// Gets or sets Boot flash version property
        /// </summary>
        public string BootFlashVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._bootFlashVersion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._bootFlashVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets Boot loader version property
        /// </summary>
        public string BootLoaderVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._bootloaderVersion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._bootloaderVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets Os version property
        /// </summary>
        public string OsVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._osVersion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._osVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets Total ram property
        /// </summary>
        public long TotalRam
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._totalRam;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._totalRam = value;
            }
        }

        /// <summary>
        /// Gets or sets Free ram property
        /// </summary>
        public long FreeRam
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._freeRam;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._freeRam = value;
            }
        }

        /// <summary>
        /// Gets or sets Disk space used property
        /// </summary>
        public long DiskSpaceUsed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._diskSpaceUsed;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._diskSpaceUsed = value;
            }
        }

        /// <summary>
        /// Gets or sets Disk space used percentage property
        /// </summary>
        public long DiskSpaceUsedPercentage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._diskSpaceUsedPercentage;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._diskSpaceUsedPercentage = value;
            }
        }

        /// <summary>
        /// Gets or sets Disk space available property
        /// </summary>
        public long DiskSpaceAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._diskSpaceAvailable;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._diskSpaceAvailable = value;
            }
        }

        /// <summary>
        /// Gets or sets Date property.
        /// </summary>
        public string Date
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._date;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._date = value;
            }
        }

        /// <summary>
        /// Gets or sets Time value property
        /// </summary>
        public string Time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._time;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._time = value;
            }
        }

        /// <summary>
        /// Gets or sets Boot date property
        /// </summary>
        public string BootDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._bootDate;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._bootDate = value;
            }
        }

        /// <summary>
        /// Gets or sets Boot time property
        /// </summary>
        public string BootTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._bootTime;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._bootTime = value;
            }
        }

        /// <summary>
        /// Gets or sets Software update date property
        /// </summary>
        public string SoftareUpdateDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._swUpdateDate;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._swUpdateDate = value;
            }
        }

        /// <summary>
        /// Gets or sets Software update time property
        /// </summary>
        public string SoftareUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._swUpdateTime;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._swUpdateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets NumberOfPlu property
        /// </summary>
        public long NumberOfPLU
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._numberOfPlu;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._numberOfPlu = value;
            }
        }

        /// <summary>
        /// Gets or sets IR count property
        /// </summary>
        public long IrCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._irCount;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._irCount = value;
            }
        }

        /// <summary>
        /// Gets or sets AD count property
        /// </summary>
        public long AdCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._adCount;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._adCount = value;
            }
        }

        /// <summary>
        /// Gets or sets Span switch status property
        /// </summary>
        public int SpanSwitchStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._spanSwitchStatus;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._spanSwitchStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets Mac address property
        /// </summary>
        public string MacAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._macAddress;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._macAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets Ip address property
        /// </summary>
        public string IpAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ipAddress;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ipAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets Gateway property
        /// </summary>
        public string Gateway
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gateway;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gateway = value;
            }
        }

        /// <summary>
        /// Gets or sets Subnet property
        /// </summary>
        public string Subnet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._subnet;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._subnet = value;
            }
        }

        /// <summary>
        /// Gets or sets Dns property
        /// </summary>
        public string Dns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._dns;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._dns = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer firmware version property
        /// </summary>
        public string PrinterFirmwareVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printerFirmwareVersion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printerFirmwareVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets Has second printer property
        /// </summary>
        /// <remarks>
        /// 1 for true, 0 for false.
        /// </remarks>
        public int HasSecondPrintet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._hasSecondPrintet;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._hasSecondPrintet = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 thermal header type property
        /// </summary>
        public string Printer1ThermalHeaderType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1ThermalHeaderType;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1ThermalHeaderType = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 thermal usage count property
        /// </summary>
        public long Printer1ThermalUsageCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1ThermalUsageCount;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1ThermalUsageCount = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 GAP min value property
        /// </summary>
        public long Printer1GAPMinValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1GapMinValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1GapMinValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 GAP max value property
        /// </summary>
        public long Printer1GAPMaxValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1GapMaxValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1GapMaxValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 GAP threshHold value property
        /// </summary>
        public long Printer1GAPThresHoldValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1GapThresHoldValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1GapThresHoldValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 GAP sensor value property
        /// </summary>
        public long Printer1GAPSensorValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1GapSensorValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1GapSensorValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 peel min value property
        /// </summary>
        public long Printer1PeelMinValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1PeelMinValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1PeelMinValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 peel max value property
        /// </summary>
        public long Printer1PeelMaxValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1PeelMaxValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1PeelMaxValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 peel threshHold value property
        /// </summary>
        public long Printer1PeelThresHoldValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1PeelThresHoldValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1PeelThresHoldValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 peel sensor value property
        /// </summary>
        public long Printer1PeelSensorValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1PeelSensorValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1PeelSensorValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 paper end min value property
        /// </summary>
        public long Printer1PaperEndMinValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1PaperEndMinValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1PaperEndMinValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 paper end max value property
        /// </summary>
        public long Printer1PaperEndMaxValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1PaperEndMaxValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1PaperEndMaxValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 paper end threshHold value property
        /// </summary>
        public long Printer1PaperEndThresHoldValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1PaperEndThresHoldValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1PaperEndThresHoldValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 paper end sensor value property
        /// </summary>
        public long Printer1PaperEndSensorValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1PaperEndSensorValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1PaperEndSensorValue = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 1 status property
        /// </summary>
        public long Printer1Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer1Status;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer1Status = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 2 thermal header type property
        /// </summary>
        public string Printer2ThermalHeaderType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer2ThermalHeaderType;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer2ThermalHeaderType = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 2 thermal usage count property
        /// </summary>
        public long Printer2ThermalUsageCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer2ThermalUsageCount;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer2ThermalUsageCount = value;
            }
        }

        /// <summary>
        /// Gets or sets Printer 2 status property
        /// </summary>
        public long Printer2Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._printer2Status;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._printer2Status = value;
            }
        }

        /// <summary>
        /// Gets or sets Base station firmware version property
        /// </summary>
        public string BaseStationFirmwareVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._baseStationFirmwareVersion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._baseStationFirmwareVersion = value;
            }
        }

        public long CutterOilCount { get; set; }

        public long CutterOilPlacementCount { get; set; }

        public string ScaleSerialNumber { get; set; }

        /// <summary>
        /// Resets the data file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            // Reset restarts numbering at 1, not 0. Any caller that reuses an instance by calling
            // Reset gets record number 1 back, whatever number it held before.
            this._recordNumber = 1;
            // Strings are reset to string.Empty rather than null. XmlSerializer omits null string
            // properties from its output but writes an empty element for an empty string, so after
            // Reset every text property appears in the XML.
            this._scaleModel = string.Empty;
            this._scaleType = string.Empty;
            // ElDisplay reads and writes this field. Its property name, like every public property
            // name in this class, becomes the XML element name by default, so renaming ElDisplay,
            // SoftareVersion, SoftareUpdateDate, SoftareUpdateTime, NumberOfPLU or
            // HasSecondPrintet changes the element names and stops existing XML files from filling
            // those values.
            this._display = 0;
            this._softwareVersion = string.Empty;
            this._subCpu1Version = string.Empty;
            this._subCpu1Devices = string.Empty;
            this._subCpu2Version = string.Empty;
            this._subCpu2Devices = string.Empty;
            this._subCpu3Version = string.Empty;
            this._subCpu3Devices = string.Empty;
            this._bootFlashVersion = string.Empty;
            this._bootloaderVersion = string.Empty;
            this._osVersion = string.Empty;
            // Memory and disk figures are held as long, so values above about two thousand million
            // fit without overflow. The class places no checks on them: a free RAM figure larger
            // than total RAM, or a negative size, is stored as given.
            this._totalRam = 0;
            this._freeRam = 0;
            this._diskSpaceUsed = 0;
            // The used percentage is stored, not derived from the other two disk values. For
            // example, used 300 and available 700 would make 30 percent if it were computed, but
            // this property returns only what was last assigned, and after Reset it returns 0
            // regardless of the others.
            this._diskSpaceUsedPercentage = 0;
            this._diskSpaceAvailable = 0;
            // Date, time, boot and software update moments are kept as plain text exactly as set.
            // Nothing here parses them or checks their format, so an empty string after Reset
            // means no value was read rather than a particular moment.
            this._date = string.Empty;
            this._time = string.Empty;
            this._bootDate = string.Empty;
            this._bootTime = string.Empty;
            this._swUpdateDate = string.Empty;
            this._swUpdateTime = string.Empty;
            // Counts start at zero after Reset. A zero in a deserialized record can therefore mean
            // either a real zero reading or an element that was missing from the XML; the class
            // cannot tell these apart.
            this._numberOfPlu = 0;
            this._irCount = 0;
            this._adCount = 0;
            // Span switch status is an int with no set of allowed values enforced here; any
            // integer assigned is kept.
            this._spanSwitchStatus = 0;
            // Network settings are stored as text and are not validated as addresses. An empty
            // string after Reset stands for no setting read.
            this._macAddress = string.Empty;
            this._ipAddress = string.Empty;
            this._gateway = string.Empty;
            this._subnet = string.Empty;
            this._dns = string.Empty;
            this._printerFirmwareVersion = string.Empty;
            // HasSecondPrintet uses 1 for true and 0 for false, but the field is an int and the
            // setter accepts any integer. Reset sets it to 0, so a fresh or reset record reports
            // no second printer until a value is assigned.
            this._hasSecondPrintet = 0;
            // Printer 1 carries the full set of gap, peel and paper end readings, each with
            // minimum, maximum, threshold and sensor values. None of these are compared with each
            // other here, so a sensor value outside its own minimum and maximum is stored
            // unchanged.
            this._printer1ThermalHeaderType = string.Empty;
            this._printer1ThermalUsageCount = 0;
            this._printer1GapMinValue = 0;
            this._printer1GapMaxValue = 0;
            this._printer1GapThresHoldValue = 0;
            this._printer1GapSensorValue = 0;
            this._printer1PeelMinValue = 0;
            this._printer1PeelMaxValue = 0;
            this._printer1PeelThresHoldValue = 0;
            this._printer1PeelSensorValue = 0;
            this._printer1PaperEndMinValue = 0;
            this._printer1PaperEndMaxValue = 0;
            this._printer1PaperEndThresHoldValue = 0;
            this._printer1PaperEndSensorValue = 0;
            this._printer1Status = 0;
            // Printer 2 has only a head type, usage count and status. Reset clears them to empty
            // and zero even when HasSecondPrintet is 0, so these fields are always present in
            // serialized output.
            this._printer2ThermalHeaderType = string.Empty;
            this._printer2ThermalUsageCount = 0;
            this._printer2Status = 0;
            // The class is marked Serializable, so runtime serialization stores these private
            // fields by their field names. Renaming a field, such as _hasSecondPrintet or
            // _display, changes what that form of saved data maps to.
            this._baseStationFirmwareVersion = string.Empty;
        }
    }
}
