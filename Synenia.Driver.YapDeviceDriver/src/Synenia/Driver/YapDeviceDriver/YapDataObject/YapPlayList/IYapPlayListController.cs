/*
 * Declares a void Read from a Hashtable and a void Write into a YapDigiAbstractFile list.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlayList
{
    public interface IYapPlayListController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// Unlike the other controllers, Write also receives an IYapDeviceTmp, so the device's
        /// settings are available while writing.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, IYapDeviceTmp Device);
    }
}
