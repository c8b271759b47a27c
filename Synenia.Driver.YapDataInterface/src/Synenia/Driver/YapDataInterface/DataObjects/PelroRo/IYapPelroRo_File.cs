/*
 * Groups PelroRo devices and PLUs with three file path strings and a list of YapNET flexi barcode
 * definitions. The device and PLU lists are typed as IList, while the barcode list is a concrete
 * List.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    public interface IYapPelroRo_File
    {
        string FileArticle { get; set; }
        string FileDevices { get; set; }
        string FileReferences { get; set; }

        IList<IYapPelroRo_Device> DeviceList { get; set; }
        IList<IYapPelroRo_PLU> PLUList { get; set; }
        List<YapDataInterface.DataObjects.YapNET.IYapNETFlexiBarcode> FlexiBarcodeList { get; set; }
    }
}
