using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;

namespace DataTransfer
{
    /// <summary>
    /// Reads and writes device data files by data type (DataFileProcessor).
    /// </summary>
    internal interface DataTransferBase
    {
        void ReadByDataType(YapDataTypes typ, Hashtable file, IYapDataObjectFile retvar);

        int WriteByDataType(YapDataTypes typ, List<YapDigiAbstractFile> files, IYapDataObjectFile file, Synenia.Driver.YapDeviceDriver.IYapDeviceTmp lastDev);
    }
}
