/*
 * Holds one YapNET data payload as a plain container: a checksum, an identifier, action and
 * data-type values, a configuration record, an untyped report object and one list per kind of
 * item. The constructor gives every member a defined starting value, so a fresh instance has empty
 * lists rather than null ones and Unknown for its action, type and clear-data type. Each property
 * reads or replaces its backing field directly, with no checks, copying or locking, and no member
 * is kept in step with another.
 */
using System;
using System.Collections.Generic;
using ConfigParamsModels;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;

namespace YapNetFiles
{
    /// <summary>
    /// No member is implemented explicitly, so code holding this object through either interface
    /// reads and writes the same backing fields.
    /// </summary>
    internal class YapNetFile : IYapDataObjectFile, IYapNET_File
    {
        string _CheckSum;
        IYapNETConfigParams _ConfigParams;
        YapDataFileTypes _DaneInterface;
        List<IYapNETDevice> _DeviceList;
        string _GUID;
        List<IYapNETImageItem> _ImageList;
        List<IYapNETLabel> _LabelList;
        List<IYapNETPlu> _PluList;
        YapDataActionTypes _Polecenie;
        List<IYapNETPresetKey> _PresetKeyList;
        /// <summary>
        /// Typed as object, so readers must cast it to whatever type was stored; it starts null and
        /// nothing here gives it a default.
        /// </summary>
        object _ReportData;
        List<IYapNETTraceabilityItem> _TraceabilityList;
        YapDataTypes _Type;
        List<IYapNETPlayList> _PlayList;
        List<IYapNETPluTexts> _PluTextsList;
        List<IYapNETAiCode> _AiCodeList;
        List<IYapNETBarcode> _BarCodeList;
        /// <summary>
        /// Kept apart from _Type; both start as Unknown and neither is ever set from the other.
        /// </summary>
        YapDataTypes _ClearDataType;
        List<IYapNETFlexiBarcode> _FlexiBarcodeList;
        List<IYapNETAdvertisement> _AdvertisementList;
        List<IYapNETSecondName> _SecondNameList;
        List<IYapNETShopName> _ShopNameList;

        /// <summary>
        /// Puts the instance in a known empty state so readers can enumerate any list or read
        /// ConfigParams without a null check, as long as no setter has since stored null.
        /// </summary>
        public YapNetFile()
        {
            // CheckSum and GUID both start as empty strings rather than null, so string operations
            // on them work before any value is assigned.
            _CheckSum = "";
            _Polecenie = YapDataActionTypes.Unknown;
            _ReportData = null;
            // DaneInterface is preset to YapNET, while Polecenie, Type and ClearDataType start at
            // Unknown and must be set by the caller.
            _DaneInterface = YapDataFileTypes.YapNET;
            _GUID = string.Empty;
            _Type = YapDataTypes.Unknown;
            // Every list gets its own new instance, so two YapNetFile objects share a list only if
            // a caller assigns the same one to both.
            _DeviceList = new List<IYapNETDevice>();
            _PluList = new List<IYapNETPlu>();
            _LabelList = new List<IYapNETLabel>();
            _PresetKeyList = new List<IYapNETPresetKey>();
            // ConfigParamsRecord is the concrete type used by default; the setter accepts any
            // other IYapNETConfigParams implementation, or null.
            _ConfigParams = new ConfigParamsRecord();
            _TraceabilityList = new List<IYapNETTraceabilityItem>();
            _ImageList = new List<IYapNETImageItem>();
            _PlayList = new List<IYapNETPlayList>();
            _PluTextsList = new List<IYapNETPluTexts>();
            _AiCodeList = new List<IYapNETAiCode>();
            _BarCodeList = new List<IYapNETBarcode>();
            _ClearDataType = YapDataTypes.Unknown;
            _FlexiBarcodeList = new List<IYapNETFlexiBarcode>();
            _AdvertisementList = new List<IYapNETAdvertisement>();
            _SecondNameList = new List<IYapNETSecondName>();
            _ShopNameList = new List<IYapNETShopName>();
        }

        public string CheckSum
        {
            get
            {
                return _CheckSum;
            }
            set
            {
                _CheckSum = value;
            }
        }

        public IYapNETConfigParams ConfigParams
        {
            get
            {
                return _ConfigParams;
            }
            set
            {
                _ConfigParams = value;
            }
        }

        public YapDataFileTypes DaneInterface
        {
            get
            {
                return _DaneInterface;
            }
            set
            {
                _DaneInterface = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, so Add or Clear on the result changes this
        /// object; the setter replaces the reference and accepts null, after which reads return
        /// null.
        /// </summary>
        public List<IYapNETDevice> DeviceList
        {
            get
            {
                return _DeviceList;
            }
            set
            {
                _DeviceList = value;
            }
        }

        /// <summary>
        /// Stored as a plain string with no format check; an empty string means no value has been
        /// set.
        /// </summary>
        public string GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                _GUID = value;
            }
        }

        public List<IYapNETImageItem> ImageList
        {
            get
            {
                return _ImageList;
            }
            set
            {
                _ImageList = value;
            }
        }

        public List<IYapNETLabel> LabelList
        {
            get
            {
                return _LabelList;
            }
            set
            {
                _LabelList = value;
            }
        }

        public List<IYapNETPlu> PluList
        {
            get
            {
                return _PluList;
            }
            set
            {
                _PluList = value;
            }
        }

        /// <summary>
        /// The setter stores any YapDataActionTypes value, including integers cast to the enum that
        /// match no declared member, since C# enums allow that.
        /// </summary>
        public YapDataActionTypes Polecenie
        {
            get
            {
                return _Polecenie;
            }
            set
            {
                _Polecenie = value;
            }
        }

        public List<IYapNETPresetKey> PresetKeyList
        {
            get
            {
                return _PresetKeyList;
            }
            set
            {
                _PresetKeyList = value;
            }
        }

        /// <summary>
        /// Whatever object is assigned is kept by reference, so later changes to that object show
        /// through this property.
        /// </summary>
        public object ReportData
        {
            get
            {
                return _ReportData;
            }
            set
            {
                _ReportData = value;
            }
        }

        public List<IYapNETTraceabilityItem> TraceabilityList
        {
            get
            {
                return _TraceabilityList;
            }
            set
            {
                _TraceabilityList = value;
            }
        }

        /// <summary>
        /// Holds the payload's data type separately from ClearDataType; setting one leaves the
        /// other unchanged.
        /// </summary>
        public YapDataTypes Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        public List<IYapNETPlayList> PlayList
        {
            get
            {
                return _PlayList;
            }
            set
            {
                _PlayList = value;
            }
        }

        public List<IYapNETPluTexts> PluTextsList
        {
            get
            {
                return _PluTextsList;
            }
            set
            {
                _PluTextsList = value;
            }
        }

        public List<IYapNETAiCode> AiCodeList
        {
            get
            {
                return _AiCodeList;
            }
            set
            {
                _AiCodeList = value;
            }
        }

        public List<IYapNETBarcode> BarCodeList
        {
            get
            {
                return _BarCodeList;
            }
            set
            {
                _BarCodeList = value;
            }
        }

        public YapDataTypes ClearDataType
        {
            get
            {
                return _ClearDataType;
            }
            set
            {
                _ClearDataType = value;
            }
        }

        public List<IYapNETFlexiBarcode> FlexiBarcodeList
        {
            get
            {
                return _FlexiBarcodeList;
            }
            set
            {
                _FlexiBarcodeList = value;
            }
        }

        public List<IYapNETAdvertisement> AdvertisementList
        {
            get
            {
                return _AdvertisementList;
            }
            set
            {
                _AdvertisementList = value;
            }
        }

        public List<IYapNETSecondName> SecondNameList
        {
            get
            {
                return _SecondNameList;
            }
            set
            {
                _SecondNameList = value;
            }
        }

        /// <summary>
        /// Behaves like the other list properties: the getter hands out the stored list itself, and
        /// the setter swaps the reference, null included.
        /// </summary>
        public List<IYapNETShopName> ShopNameList
        {
            get
            {
                return _ShopNameList;
            }
            set
            {
                _ShopNameList = value;
            }
        }
    }
}
