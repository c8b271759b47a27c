/*
 * Root container for one SM_ETH data set. It holds devices, PLUs, a playlist with an untyped
 * Hashtable lookup, flexi barcodes, a flag, and three integer parameters.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;

using YapNET = Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    public interface IYapSmEth_File
    {
        List<IYapSmEth_Device> DeviceList { get; set; }
        /// <summary>
        /// Get-only, so the implementation fixes the file type and callers cannot change it.
        /// </summary>
        YapDataFileTypes DaneInterface { get; }
        
        int ParametrI { get; set; }
        int ParametrT { get; set; }
        int ParametrW { get; set; }

        List<IYapSmEth_Plu> PluList { get; set; }
        IYapSmEth_PlayList PlayList { get; set; }
        Hashtable PlayListForPlu { get; set; }
        bool OdczytObrazkaDlaPLU { get; set; }
        List<YapNET.IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }

    }
}
