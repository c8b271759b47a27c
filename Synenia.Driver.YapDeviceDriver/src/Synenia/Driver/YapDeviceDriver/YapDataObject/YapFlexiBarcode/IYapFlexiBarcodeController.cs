/*
 * Declares two void methods: Read takes a Hashtable and an IYapDataObjectFile, and Write takes a
 * YapDigiAbstractFile list and an IYapDataObjectFile.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapFlexiBarcode
{
    public interface IYapFlexiBarcodeController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        /// <summary>
        /// Write returns nothing, so its result reaches the caller only through DataListOut.
        /// </summary>
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
