/*
 * Declares two void methods: Read takes a Hashtable and an IYapDataObjectFile, and Write takes a
 * YapDigiAbstractFile list and an IYapDataObjectFile.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapAdvertisement
{
    public interface IYapAdvertisementController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// By parameter name, the list is Write's output and the data object is its input.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
