/*
 * Declares a write-only contract: there is no Read, only a void Write from an IYapDataObjectFile
 * into a YapDigiAbstractFile list.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapDateTime
{
    public interface IYapDateTimeController
    {
        void Write(List<YapDigiAbstractFile> DataOut, IYapDataObjectFile DataIn);
    }
}
