/*
 * Declares a void Read from a Hashtable into an IYapDataObjectFile and a void Write from an
 * IYapDataObjectFile into a YapDigiAbstractFile list.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapAiCode
{
    public interface IYapAICodeController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);

        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);
    }
}
