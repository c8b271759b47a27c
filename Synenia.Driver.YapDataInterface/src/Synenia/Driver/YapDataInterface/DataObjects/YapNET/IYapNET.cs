/*
 * Declares an enum of object kinds and the shape of one complete YapNET data file. The file
 * interface bundles every list a transfer can hold (devices, PLUs, preset keys, labels,
 * traceability items, images, AI codes, barcodes and others) beside file-level settings: the data
 * file type, a GUID, a checksum and the config parameters.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Unknown is the first member, so it is the zero value of this enum.
    /// </summary>
    public enum YapNETObjectTypes { Unknown, File, Device, Label, LabelItem, PLU, PresetKey, TraceabiltyItem, CuttingHallsItem, ImageItem, RTReceiptBufferFile, RTReceiptBufferFileItem, PLUTexts, AICode, AICodeItem, Barcode, BarcodeItem, AdditionalBarcodeFormats, FlexiBarcode };
    public interface IYapNET_File
    {
        List<IYapNETDevice> DeviceList { get; set; }
        YapDataFileTypes DaneInterface { get; set; }
        string GUID { get; set; }
        List<IYapNETPlu> PluList { get; set; }
        List<IYapNETPresetKey> PresetKeyList { get; set; }
        string CheckSum { get; set; }
        List<IYapNETLabel> LabelList { get; set; }
        IYapNETConfigParams ConfigParams { get; set; }
        List<IYapNETTraceabilityItem> TraceabilityList { get; set; }
        /// <summary>
        /// Typed only as Object, so callers must cast it to whatever report object they expect.
        /// </summary>
        Object ReportData { get; set; }
        List<IYapNETPlayList> PlayList { get; set; }
        List<IYapNETImageItem> ImageList { get; set; }
        List<IYapNETPluTexts> PluTextsList { get; set; }
        List<IYapNETAiCode> AiCodeList { get; set; }
        List<IYapNETBarcode> BarCodeList { get; set; }
        /// <summary>
        /// Its type includes a Clear member, which can name the kind of data to clear.
        /// </summary>
        YapDataTypes ClearDataType { get; set; }
        List<IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }
        List<IYapNETAdvertisement> AdvertisementList { get; set; }
        List<IYapNETSecondName> SecondNameList { get; set; }
        List<IYapNETShopName> ShopNameList { get; set; }
    }
}
