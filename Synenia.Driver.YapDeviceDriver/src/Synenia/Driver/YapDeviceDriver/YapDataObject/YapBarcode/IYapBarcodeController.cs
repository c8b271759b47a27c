/*
 * Declares the same two void methods: Read takes a Hashtable and an IYapDataObjectFile, and Write
 * takes a YapDigiAbstractFile list and an IYapDataObjectFile.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapBarcode
{
    public interface IYapBarcodeController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
