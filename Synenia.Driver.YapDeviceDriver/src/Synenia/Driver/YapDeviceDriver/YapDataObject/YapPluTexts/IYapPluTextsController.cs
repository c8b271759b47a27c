/*
 * Declares a void Read that takes a Hashtable and an IYapDataObjectFile, and a void Write that
 * takes a YapDigiAbstractFile list and an IYapDataObjectFile.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPluTexts
{
    public interface IYapPluTextsController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
