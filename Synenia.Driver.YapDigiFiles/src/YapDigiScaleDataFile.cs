/*
 * Holds one record of scale values: network addresses, version strings, PLU and memory figures,
 * thresholds, thermal head counters, and enum-typed mainboard, model, operation and preset
 * settings. Every property except RecordNumber is a plain public get/set with no validation. Any
 * value is stored as given, including null strings and negative counts. Reset puts the record into
 * a known default state: record number 1, empty strings, zero counters and fixed enum choices. The
 * parameterless constructor calls Reset. RecordNumber is left out of XML serialization, so XML
 * output does not carry it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// [Serializable] covers runtime formatter serialization, which copies fields directly.
    /// XmlIgnore on RecordNumber has no effect on that path, so _RecordNumber is still included
    /// there.
    /// </summary>
    [Serializable()]
    public class YapDigiScaleDataFile : YapDigiAbstractFile
    {
        #region Attributes

        /// <summary>
        /// Backs the overridden RecordNumber. Unlike the numbered fields of the scroll and word
        /// record types, nothing here rejects zero or negative values.
        /// </summary>
        private int _RecordNumber;
        private string _ScaleEthernetAddress;
        private string _ScaleIPAddress;
        private int _ScaleThermalHDUsageCtr;
        private string _ScaleVersionNumberMainboard;
        private int _ScaleNumberPLU;
        private int _ScaleRAMSize;
        private YapMainBoardTypes _ScaleMainboardType;
        private int _ScalePLURemain;
        private YapOperationTypes _ScaleOperation;
        private string _ScaleBootDate;
        private string _ScaleBootTime;
        private string _ScaleGateway;
        private string _ScaleSubnet;
        private int _ScaleGapThreshold;
        private int _ScaleGapThresholdW;
        private int _ScalePeelThreshold;
        private int _ScaleMemRemain;
        private YapModelTypes _ScaleModelType;
        private YapPresetTypes _ScalePresetType;
        private int _ScaleTHDStatus;
        private int _ScaleThermalHDCleanCtr;
        private string _ScaleVersionNumberMainboardV2;
        private string _ScaleSerialNumber;

        /// <summary>
        /// The four 64-bit counter fields are hidden from debugger variable windows, so each value
        /// appears once, through its public property, instead of twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _ThermalHeadUsageDistance;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _ThermalHeadUsageCutCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _MainBoardPrintDistance;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _MainBoardPrintCutCount;

        #endregion

        #region Properties

        /// <summary>
        /// These distance and cut counters are long while the other counters are int, so they can
        /// hold values above int.MaxValue (2,147,483,647).
        /// </summary>
        public long ThermalHeadUsageDistance
        {
            get { return _ThermalHeadUsageDistance; }
            set { _ThermalHeadUsageDistance = value; }
        }

        public long ThermalHeadUsageCutCount
        {
            get { return _ThermalHeadUsageCutCount; }
            set { _ThermalHeadUsageCutCount = value; }
        }

        public long MainBoardPrintDistance
        {
            get { return _MainBoardPrintDistance; }
            set { _MainBoardPrintDistance = value; }
        }

        public long MainBoardPrintCutCount
        {
            get { return _MainBoardPrintCutCount; }
            set { _MainBoardPrintCutCount = value; }
        }

        /// <summary>
        /// Left out of XML output. XmlSerializer rebuilds the object through the parameterless
        /// constructor, so Reset leaves RecordNumber at 1 and no stored number comes back.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _RecordNumber; }
            // The setter is protected, so outside code cannot renumber a record; within this class
            // only Reset assigns it.
            protected set { _RecordNumber = value; }
        }

        public string ScaleEthernetAddress
        {
            get { return _ScaleEthernetAddress; }
            set { _ScaleEthernetAddress = value; }
        }

        public string ScaleIPAddress
        {
            get { return _ScaleIPAddress; }
            set { _ScaleIPAddress = value; }
        }

        public int ScaleThermalHDUsageCtr
        {
            get { return _ScaleThermalHDUsageCtr; }
            set { _ScaleThermalHDUsageCtr = value; }
        }

        public string ScaleVersionNumberMainboard
        {
            get { return _ScaleVersionNumberMainboard; }
            set { _ScaleVersionNumberMainboard = value; }
        }

        public int ScaleNumberPLU
        {
            get { return _ScaleNumberPLU; }
            set { _ScaleNumberPLU = value; }
        }

        public int ScaleRAMSize
        {
            get { return _ScaleRAMSize; }
            set { _ScaleRAMSize = value; }
        }

        public YapMainBoardTypes ScaleMainboardType
        {
            get { return _ScaleMainboardType; }
            set { _ScaleMainboardType = value; }
        }

        public int ScalePLURemain
        {
            get { return _ScalePLURemain; }
            set { _ScalePLURemain = value; }
        }

        public YapOperationTypes ScaleOperation
        {
            get { return _ScaleOperation; }
            set { _ScaleOperation = value; }
        }

        /// <summary>
        /// Boot date and time are kept as two separate raw strings; nothing here parses them or
        /// checks their format.
        /// </summary>
        public string ScaleBootDate
        {
            get { return _ScaleBootDate; }
            set { _ScaleBootDate = value; }
        }

        public string ScaleBootTime
        {
            get { return _ScaleBootTime; }
            set { _ScaleBootTime = value; }
        }

        public string ScaleGateway
        {
            get { return _ScaleGateway; }
            set { _ScaleGateway = value; }
        }

        public string ScaleSubnet
        {
            get { return _ScaleSubnet; }
            set { _ScaleSubnet = value; }
        }

        public int ScaleGapThreshold
        {
            get { return _ScaleGapThreshold; }
            set { _ScaleGapThreshold = value; }
        }

        public int ScaleGapThresholdW
        {
            get { return _ScaleGapThresholdW; }
            set { _ScaleGapThresholdW = value; }
        }

        public int ScalePeelThreshold
        {
            get { return _ScalePeelThreshold; }
            set { _ScalePeelThreshold = value; }
        }

        public int ScaleMemRemain
        {
            get { return _ScaleMemRemain; }
            set { _ScaleMemRemain = value; }
        }

        public YapModelTypes ScaleModelType
        {
            get { return _ScaleModelType; }
            set { _ScaleModelType = value; }
        }

        public YapPresetTypes ScalePresetType
        {
            get { return _ScalePresetType; }
            set { _ScalePresetType = value; }
        }

        public int ScaleTHDStatus
        {
            get { return _ScaleTHDStatus; }
            set { _ScaleTHDStatus = value; }
        }

        public int ScaleThermalHDCleanCtr
        {
            get { return _ScaleThermalHDCleanCtr; }
            set { _ScaleThermalHDCleanCtr = value; }
        }

        public string ScaleVersionNumberMainboardV2
        {
            get { return _ScaleVersionNumberMainboardV2; }
            set { _ScaleVersionNumberMainboardV2 = value; }
        }

        public string ScaleSerialNumber
        {
            get { return _ScaleSerialNumber; }
            set { _ScaleSerialNumber = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Calls Reset so a new instance starts with record number 1 and empty, non-null strings.
        /// </summary>
        public YapDigiScaleDataFile()
            : base()
        {
            this.Reset();
        }

        /// <summary>
        /// Passes the number and the delete flag to the base constructor and calls no Reset in its
        /// own body. The other fields therefore start at whatever state the base constructor leaves
        /// them in.
        /// </summary>
        public YapDigiScaleDataFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Same as the previous constructor, with the corrupted flag also handed to the base class.
        /// </summary>
        public YapDigiScaleDataFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        #endregion

        /// <summary>
        /// Restores every field through the public properties. None of these setters validate, so
        /// the order of the assignments does not change the result.
        /// </summary>
        public override void Reset()
        {
            // The record number resets to 1 here, while the scroll and word record types reset
            // theirs to 0.
            this.RecordNumber = 1;
            this.ScaleEthernetAddress = string.Empty;
            this.ScaleIPAddress = string.Empty;
            this.ScaleThermalHDUsageCtr = 0;
            this.ScaleVersionNumberMainboard = string.Empty;
            this.ScaleNumberPLU = 0;
            this.ScaleRAMSize = 0;
            // Mainboard and model default to named enum members. ScaleOperation instead gets the
            // enum's zero value through default(...), which need not be a declared member.
            this.ScaleMainboardType = YapMainBoardTypes.SM90_TWB1600;
            this.ScalePLURemain = 0;
            this.ScaleOperation = default(YapOperationTypes);
            this.ScaleBootDate = string.Empty;
            this.ScaleBootTime = string.Empty;
            this.ScaleGateway = string.Empty;
            this.ScaleSubnet = string.Empty;
            this.ScaleGapThreshold = 0;
            this.ScaleGapThresholdW = 0;
            this.ScalePeelThreshold = 0;
            this.ScaleMemRemain = 0;
            this.ScaleModelType = YapModelTypes.SM90_TWB1600;
            this.ScalePresetType = YapPresetTypes.Normal;
            this.ScaleTHDStatus = 0;
            this.ScaleThermalHDCleanCtr = 0;
            this.ScaleVersionNumberMainboardV2 = string.Empty;
            this.ScaleSerialNumber = string.Empty;

            // The 64-bit counters are cleared as well; leaving any of these lines out would let
            // counts from an earlier use survive a Reset.
            ThermalHeadUsageDistance = 0;
            ThermalHeadUsageCutCount = 0;
            MainBoardPrintDistance = 0;
            MainBoardPrintCutCount = 0;
        }
    }
}
