/*
 * Root container for one Brarito data set. It gathers device, PLU, group, preset key and label
 * lists, a playlist and its lookup table, config parameters and report data. Preset keys, labels
 * and config come from the YapNET types. Two PLU shapes are held side by side: DigiScalesPluList
 * and InScalesPluList.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    public interface IYapLanvovo_File
    {
        List<IYapLanvovo_Device> DeviceList { get; set; }
        List<IYapLanvovo_DigiScales_Plu> DigiScalesPluList { get; set; }
        List<IYapLanvovo_InScales> InScalesPluList { get; set; }
        List<IYapLanvovo_Group> GroupsList { get; set; }
        YapDataFileTypes DaneInterface { get; set; }

        List<IYapNETPresetKey> PresetKeyList { get; set; }
        List<IYapNETLabel> LabelList { get; set; }
        IYapLanvovo_PlayList PlayList { get; set; }
        /// <summary>
        /// A non-generic Hashtable, so its keys and values are untyped and must be cast when read.
        /// </summary>
        Hashtable PlayListForPlu { get; set; }

        IYapNETConfigParams ConfigParams { get; set; }

        /// <summary>
        /// Typed as object, so readers must cast it to whatever the producer stored.
        /// </summary>
        object ReportData { get; set; }
        YapDataTypes Type { get; set; }
        YapDataTypes ClearDataType { get; set; }
    }
}
